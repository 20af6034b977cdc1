namespace SyveNor
{
    public enum Office2007DocumenType : int
    {
        Unknown,
        Excel2007,
        Word2007,
        PowerPoint2007,
        NotOffice2007Document
    }
}
