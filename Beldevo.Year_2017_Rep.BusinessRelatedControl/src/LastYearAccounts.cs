using System.Collections.ObjectModel;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.BusinessRelatedControl
{
    /// <summary>
    /// The list of ComboBoxSelectLastYearAccountNoDb: the prompt, 无上年账套 (LastAccountID 2147483646,
    /// which the check, the receive and the dispatch handle) and the account sets of the year before
    /// the current one. Key3 is the database of the choice (LastDataBase); on SQLite, which keeps no
    /// account sets, only the first two.
    /// </summary>
    public static class LastYearAccounts
    {
        public static ObservableCollection<GenericKV<int, string, string>> Select(int currentYear)
        {
            var accounts = new ObservableCollection<GenericKV<int, string, string>>
            {
                new GenericKV<int, string, string>(int.MaxValue, "请选择上年账套！", null),
                new GenericKV<int, string, string>(2147483646, "无上年账套", "无上年账套")
            };
            if (SqlHelper.DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.Sqlite)
            {
                return accounts;
            }
            int year = currentYear - 1;
            foreach (var account in DALResolver.Instance.Resolve<IAccountDAL>().Select(year))
            {
                accounts.Add(new GenericKV<int, string, string>(account.AccountID, account.Name, string.Format("jyjf2_{0}_{1}_{2}", account.AccountID, account.DQDM, year)));
            }
            return accounts;
        }
    }
}
