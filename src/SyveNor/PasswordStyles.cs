namespace SyveNor
{
    public enum PasswordStyles
    {
        NoPassword,
        Hashed,
        PlainText
    }

    public enum ByteOrder : int
    {
        LittleEndian = 0,
        BigEndian = 1
    }
}
