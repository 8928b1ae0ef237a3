/*
 * Fills the shared list of temporary check tips, loads the not-pass count view model and checks
 * the table it builds: one row per failed formula with its failure count.
 */
using System.Data;
using Beldevo.Year_2017_Rep.FormulaService;
using Beldevo.Year_2017_Rep.FormulaService.FormulaService;
using IxvoLia.Model;
using Xunit;

namespace AnnualReport.Tests.Year2017Formula
{
    public class NotPassCountTests
    {
        /// <summary>
        /// The window of formulas that did not pass (043) counts the failed tips of the last check per
        /// formula, most failures first; passed tips are not counted.
        /// </summary>
        [Fact]
        public void FailedTipsOfTheLastCheckAreCountedPerFormula()
        {
            // The list is a process-wide singleton, so the test adds tips to it directly and must
            // empty it afterwards.
            var tips = ValidateTempCheckDatas.Instance.ModelModelValidtipList;
            try
            {
                tips.Add(new ModelValidtip { FormulaID = "3", Formula = "j1_01_01>0", Check = false });
                tips.Add(new ModelValidtip { FormulaID = "1", Formula = "j1_01_01>=j1_01_02", ERRORINFO = "e1", Check = false });
                tips.Add(new ModelValidtip { FormulaID = "2", Formula = "j1_01_02>0", Check = true });
                // Formula 1 fails twice, so it is expected first with count 2, ahead of formula 3
                // with 1; passed formula 2 gets no row.
                tips.Add(new ModelValidtip { FormulaID = "1", Formula = "j1_01_01>=j1_01_02", ERRORINFO = "e1", Check = false });

                var viewModel = new FormulaNotPassCountListViewModel();
                viewModel.LoadData();

                DataTable rows = viewModel.ItemsSource;
                Assert.Equal(2, rows.Rows.Count);
                // The row's column order is id, formula, error text, count.
                Assert.Equal(new object[] { "1", "j1_01_01>=j1_01_02", "e1", 2 }, rows.Rows[0].ItemArray);
                Assert.Equal("3", rows.Rows[1]["FormulaID"]);
                Assert.Equal(1, rows.Rows[1]["NotPassCount"]);
            }
            finally
            {
                // Emptying the list in finally hides these tips from later tests even when an
                // assertion fails.
                tips.Clear();
            }
        }
    }
}
