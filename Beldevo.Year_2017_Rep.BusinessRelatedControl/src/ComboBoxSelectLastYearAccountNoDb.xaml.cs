namespace Beldevo.Year_2017_Rep.BusinessRelatedControl
{
    /// <summary>
    /// The last-year account set of the 2017 edition, with 无上年账套 among the choices (the list:
    /// LastYearAccounts): ComboBoxSelectLastYearAccount with that choice.
    /// </summary>
    public class ComboBoxSelectLastYearAccountNoDb : ComboBoxSelectLastYearAccount
    {
        protected override bool NoAccount
        {
            get { return true; }
        }
    }
}
