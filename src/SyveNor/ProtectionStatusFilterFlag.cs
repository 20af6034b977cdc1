using System;

namespace SyveNor
{
    [Flags()]
    public enum ProtectionStatusFilterFlag : int
    {
        ShowAll = 0,
        VBAProtected = 2,
        VBAObstructed = 4,
        ShowExcelProtected = 8
    }
}
