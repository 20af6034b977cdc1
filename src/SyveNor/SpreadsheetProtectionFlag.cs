using System;

namespace SyveNor
{
    [Flags()]
    public enum SpreadsheetProtectionFlag : long
    {
        NotSelected = 0,
        SelectLockedCells = 1,
        SelectUnlockedCells = 2,
        FormatCells = 4,
        FormatColumns = 8,
        FormatRows = 16,
        InsertColumns = 32,
        InsertRows = 64,
        InsertHyperlinks = 128,
        DeleteColumns = 256,
        DeleteRows = 512,
        Sort = 1024,
        AutoFilter = 2048,
        PivotTables = 4096,
        Objects = 8192,
        Scenarios = 16384,
        Sheet = 32768,
        NoProtection = 65536,
        ChangePassword = 131072,
        RemovePassword = 262144,
        RemoveExistingPassword = 0x20000,
        KeepExistingPassword = 0x40000
    }
}
