namespace Common_CompoundDocumentParser
{
    public enum SpreadseetProtectionStyle : int
    {
        NoProtection,
        ProtectedButNoPassword,
        ProtectedWithPassword
    }
}
