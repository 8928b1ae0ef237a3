namespace IxvoLia.Model.Enums
{
    /// <summary>
    /// The account types as ModelAccountInfo.Type stores them (an sbyte), for comparing with it directly.
    /// </summary>
    public static class AccountEnum
    {
        /// <summary>
        /// A unit (school) account, AccountTypeOptions.School: the data receive (ZipFileModel) takes only its own
        /// school's package for it, as the 2015 twin does with Type 0.
        /// </summary>
        public const sbyte gov = (sbyte)AccountTypeOptions.School;
    }
}
