/*
 * Loads a workbook into the GrapeCity spreadsheet control, fills its header cells from the view
 * model, and then writes the values returned by JTableDataCompar2014.ComparTable into the cells
 * they name. Each written cell keeps its source column in its Tag. A double-click on a tagged cell
 * reports that cell's position through the gotoJTable delegate. LoadedSheet must run after
 * construction, because the double-click handler only acts on cells whose Tag it has set.
 */
using IxvoLia.View.jblr;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using GrapeCity.Windows.SpreadSheet.UI;
using GrapeCity.Windows.SpreadSheet.Data;
using IxvoLia.JTableLibUnity;
using IxvoLia.ExcelSpliter;
using System.Data;
using IxvoLia.Model;
using IxvoLia.BusinessRelatedControl;

namespace IxvoLia.View.jbcx
{
    /// <summary>
    /// SpreadSheet.xaml 的交互逻辑
    /// </summary>
    public partial class SpreadSheet : UserControl
    {
        public GoToJTable gotoJTable;
        private JBViewModel viewModel;
        public  SpreadSheet(JBViewModel vm)
        {
            InitializeComponent();
            this.viewModel = vm;
        }

        /// <summary>
        /// Maps a label read from column 0 to the matching view-model value. Any other text,
        /// including the empty string used for blank cells, returns empty, so the caller leaves
        /// that row alone.
        /// </summary>
        private string AddTableHeader(string text)
        {
            switch (text)
            {
                case "单位代码：":
                    return viewModel.SchoolCode;
                case "单位名称：":
                    return viewModel.SchoolName;
                case "地区代码：":
                    return viewModel.RegionCode;
                case "地区名称：":
                    return viewModel.RegionName;
                case "隶属关系：":
                    return viewModel.AffiliationName;
                case "学校类别：":
                    return viewModel.SchoolTypeName;
                default:
                    return string.Empty;
            }
        }

        public void LoadedSheet()
        {
               gcSpreadSheet.OpenXml(JTableDataCompar2014.Instance.path);
                gcSpreadSheet.TabStripVisibility = System.Windows.Visibility.Collapsed;
                //添加表头


                for (int dd = 1; dd < 10; dd ++)
                {
                    // Scans rows 1 to 9 of column 0 for known labels. A null cell is passed as an
                    // empty string, and a match writes the value into column 1 of the same row.
                    var concreteText = AddTableHeader(gcSpreadSheet.ActiveSheet.GetValue(dd, 0) == null ? string.Empty : gcSpreadSheet.ActiveSheet.GetValue(dd, 0).ToString());
                    if (!string.IsNullOrEmpty(concreteText))
                    {
                        gcSpreadSheet.ActiveSheet.Cells[dd, 1].Text = concreteText;
                    }
                }

                gcSpreadSheet.ActiveSheet.Protect = true;
                // Each entry gives a row, a column, the text to show, and a currentColumn. The
                // text is right-aligned with the "#,##0.00" formatter, and currentColumn is kept
                // in Tag for later navigation.
                List<SetValueModel> listValue = JTableDataCompar2014.Instance.ComparTable();
                for (int ii = 0; ii < listValue.Count; ii++)
                {
                    gcSpreadSheet.ActiveSheet.Cells[listValue[ii].row, listValue[ii].column].Formatter = new GeneralFormatter("#,##0.00");
                    gcSpreadSheet.ActiveSheet.Cells[listValue[ii].row, listValue[ii].column].HorizontalAlignment = CellHorizontalAlignment.Right;
                    gcSpreadSheet.ActiveSheet.Cells[listValue[ii].row, listValue[ii].column].Text = listValue[ii].value;
                    gcSpreadSheet.ActiveSheet.Cells[listValue[ii].row, listValue[ii].column].Tag = listValue[ii].currentColumn;
                }
          }

        private void gcSpreadSheet_CellDoubleClick(object sender, CellDoubleClickEventArgs e)
        {

            // Only cells written by LoadedSheet have a Tag, so header and blank cells ignore
            // double-clicks.
            if (gotoJTable != null && e != null && gcSpreadSheet.ActiveSheet.Cells[e.Row, e.Column].Tag != null)
            {
                                // Both indices are shifted down by one. For example, a
                                // double-click on row 5 whose Tag is "3" calls gotoJTable(4, 2).
                                // The Tag text must parse as an integer.
                                gotoJTable(e.Row - 1, int.Parse(gcSpreadSheet.ActiveSheet.Cells[e.Row, e.Column].Tag.ToString()) - 1);

                                   }
        }


    }
}
