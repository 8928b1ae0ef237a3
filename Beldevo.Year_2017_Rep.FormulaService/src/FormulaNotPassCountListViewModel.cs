/*
 * Builds the list of formulas that failed the last check. LoadData reads the shared tip list of
 * ValidateTempCheckDatas.Instance, keeps the failed tips and groups them by FormulaID. It writes
 * one row per group into a new DataTable and assigns it to ItemsSource, which raises
 * PropertyChanged. LoadData must run after the check has filled that list; an empty list gives an
 * empty table that still has its four columns.
 */
using System.ComponentModel;
using System.Data;
using System.Linq;
using Beldevo.Year_2017_Rep.FormulaService.FormulaService;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.FormulaService
{
    /// <summary>
    /// The window of formulas that did not pass (WinFormulaNotPassCountList, 043): one row per
    /// formula with the number of its failed tips in the last check (ValidateTempCheckDatas),
    /// most failures first.
    /// </summary>
    public class FormulaNotPassCountListViewModel : INotifyPropertyChanged
    {
        private DataTable _ItemsSource;
        public DataTable ItemsSource
        {
            get { return _ItemsSource; }
            set { _ItemsSource = value; Notify("ItemsSource"); }
        }

        public void LoadData()
        {
            DataTable table = new DataTable("不通过公式检查");
            table.Columns.Add("FormulaID", typeof(string));
            table.Columns.Add("Formula", typeof(string));
            table.Columns.Add("ERRORINFO", typeof(string));
            table.Columns.Add("NotPassCount", typeof(int));
            // Only tips with Check false are kept, and groups are ordered by their size, so a
            // formula with 5 failed tips comes before one with 2.
            var failed = ValidateTempCheckDatas.Instance.ModelModelValidtipList.Where(t => !t.Check)
                .GroupBy(t => t.FormulaID).OrderByDescending(g => g.Count());
            foreach (IGrouping<string, ModelValidtip> g in failed)
            {
                // The formula text and error text come from the group's first tip, so another tip
                // of the same formula with a different ERRORINFO is not shown.
                ModelValidtip tip = g.First();
                table.Rows.Add(tip.FormulaID, tip.Formula, tip.ERRORINFO, g.Count());
            }
            // A new table is assigned instead of the old one being refilled, so the setter's
            // notification tells bound views to reload.
            ItemsSource = table;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void Notify(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
