using System.Collections.ObjectModel;
using System.Data;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.BusinessRelatedControl
{
    /// <summary>
    /// The list of ComboBoxSelectLastYearAccountNoDb: the prompt, 无上年账套 (LastAccountID 2147483646,
    /// which the check, the receive and the dispatch handle) and the account sets with a 2016 database
    /// (IAccountDAL.SelectLastYearAccounts). Key3 is the database of the choice (LastDataBase); on SQLite,
    /// which keeps no account sets, only the first two. Without noAccount (ComboBoxSelectLastYearAccount)
    /// the list holds no 无上年账套.
    /// </summary>
    public static class LastYearAccounts
    {
        public static ObservableCollection<GenericKV<int, string, string>> Select(bool noAccount)
        {
            var accounts = new ObservableCollection<GenericKV<int, string, string>>
            {
                new GenericKV<int, string, string>(int.MaxValue, "请选择上年账套！", null)
            };
            if (noAccount)
            {
                accounts.Add(new GenericKV<int, string, string>(2147483646, "无上年账套", "无上年账套"));
            }
            if (SqlHelper.DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.Sqlite)
            {
                return accounts;
            }
            DataTable data = DALResolver.Instance.Resolve<IAccountDAL>().SelectLastYearAccounts();
            for (int i = 0; data != null && i < data.Rows.Count; i++)
            {
                accounts.Add(new GenericKV<int, string, string>(data.Achieve<int>(i, "AccountID"), data.Achieve<string>(i, "Name"), string.Format("jyjf2_{0}_{1}_2016", data.Achieve<int>(i, "AccountID"), data.Achieve<string>(i, "DQDM"))));
            }
            return accounts;
        }
    }
}
