namespace IxvoLia.Configuration
{
    /// <summary>
    /// The account types that ModelAccountInfo.Type (sbyte) holds: 0 a school account (1 a region account).
    /// </summary>
    public static class EnumUserRoleType
    {
        public const sbyte 학교 = 0;
    }
}
