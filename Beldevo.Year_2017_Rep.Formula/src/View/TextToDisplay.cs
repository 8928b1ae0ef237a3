/*
 * Loads formula help entries from the first worksheet of setting_formula.xlsx in the current
 * year's config folder, building one FormulaText per data row. Columns 0, 1 and 2 fill the shown
 * text, the formula item text and the tooltip text. The list is read once, in the constructor, and
 * callers can only read it.
 */
using Beldevo.Configuration;
using Beldevo.Year_2017_Rep.FormulaService.FormulaModel;
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace Beldevo.Year_2017_Rep.Formula.View
{
    public class TextToDisplay
    {
        public TextToDisplay()
        {

            FormulaTexts = new List<FormulaText>();

            string formulaXlsx = Path.Combine(UserContext.Instance.CurrentYearConfigPath, "Formula", "setting_formula.xlsx");

            GemBoxExcelHelper.Initial();
            GemBox.Spreadsheet.ExcelFile ef = GemBox.Spreadsheet.ExcelFile.Load(formulaXlsx);
            IEnumerator<ExcelRow> rows = ef.Worksheets[0].Rows.GetEnumerator();
            // 第一行为标题行，跳过
            if (rows.MoveNext())
            {
                // Runs only after the header row has been consumed, so the header never becomes an
                // entry and an empty sheet yields an empty list.
                while (rows.MoveNext())
                {
                    var row = rows.Current;
                    FormulaText t = new FormulaText();

                    // An empty cell leaves the matching property unset instead of storing text for
                    // it.
                    if (row.Cells[0].Value != null) t.ShowText = row.Cells[0].Value.ToString();
                    if (row.Cells[1].Value != null) t.FormulaItemText = row.Cells[1].Value.ToString();
                    if (row.Cells[2].Value != null) t.TooltipText = row.Cells[2].Value.ToString();

                    FormulaTexts.Add(t);
                }
            }
        }

        public List<FormulaText> FormulaTexts { get; private set; }


    }
}
