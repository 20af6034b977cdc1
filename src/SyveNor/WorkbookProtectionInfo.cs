namespace SyveNor
{
    public struct workbookProtectionInfo
    {
        public bool isCurrentlyPwdProtected;
        public WorksheetPasswordAction worksheetPasswordAction;
        public string NewPassword;
        public bool wkbStructureProtection;
        public bool wkbWindowsProtection;
    }
}
