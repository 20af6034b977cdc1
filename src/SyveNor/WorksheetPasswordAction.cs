namespace SyveNor
{
    public enum WorksheetPasswordAction
    {
        KeepExistingPassword = 0,
        RemovePassword = 1,
        ChangePassword = 2
    }
}
