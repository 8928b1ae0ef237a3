/*
 * A spreadsheet grid that turns clicks on data cells into mapping-item events and shows each data
 * cell's OrgPos instead of its value. The constructor wires the grid's click and double-click
 * events to handlers that look up the ModelJTableMappingItem at the clicked row and column in
 * Mapping.Items. Each handler raises its matching event only for data cells. ReanderFormat
 * rewrites those cells as locked red markers, and ValueChaged is left empty so edits trigger no
 * processing in this class.
 */
using System;
using GrapeCity.Windows.SpreadSheet.UI;
using IxvoLia.JTableLibUnity.Model;
using GrapeCity.Windows.SpreadSheet.Data;
using System.Windows.Media;

namespace IxvoLia.JTableLib.Common
{
   public class JTable4Rules : JTable
    {
        public event Action<object, ModelJTableMappingItem> OnCellClickSelectedHandler;
        public event Action<object, ModelJTableMappingItem> OnCellDoubleClickSelectedHandler;

        public JTable4Rules()
        {
            this.CellDoubleClick += new EventHandler<CellDoubleClickEventArgs>(JTable4Rules_CellDoubleClick);
            this.CellClick += new EventHandler<CellClickEventArgs>(JTable4Rules_CellClick);
        }

        void JTable4Rules_CellClick(object sender, CellClickEventArgs e)
        {
            // Find returns the first item whose ExcelPosition is this row and column, or null;
            // items without a position are skipped before any indexing.
            var item=Mapping.Items.Find(itor =>
                itor.ExcelPosition != null && itor.ExcelPosition[0] == e.Row && itor.ExcelPosition[1] == e.Column);
            // Clicks on empty or non-data cells, or with no subscriber attached, raise nothing.
            if (item != null && item.IsDataCell && OnCellClickSelectedHandler != null)
            {
                OnCellClickSelectedHandler(this, item);
            }
        }

        void JTable4Rules_CellDoubleClick(object sender, CellDoubleClickEventArgs e)
        {
            // This is the same lookup as the single-click handler, but it raises the double-click
            // event.
            var item=Mapping.Items.Find(itor =>
                itor.ExcelPosition != null && itor.ExcelPosition[0] == e.Row && itor.ExcelPosition[1] == e.Column);
            if (item != null && item.IsDataCell && OnCellDoubleClickSelectedHandler != null)
            {
                OnCellDoubleClickSelectedHandler(this, item);
            }
        }

        protected override void ValueChaged(int row, int column)
        {
            //基类默认不写逻辑
        }
        
        public override void ReanderFormat()
        {
            var items = Mapping.Items;
            ModelJTableMappingItem item = null;
            for (int i = 0; i < items.Count; i++)
            {
                item = items[i];
                //是数据列，使用OrgPos作为显示值
                if (item.IsDataCell && item.ExcelPosition != null)
                {
                    // ExcelPosition holds the row at index 0 and the column at index 1, matching
                    // the lookup in the click handlers.
                    var cell=this.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]];
                    if (cell != null)
                    {
                        // The formula is cleared first so no formula recomputes over the marker
                        // written below; with OrgPos 12 the cell reads [12].
                        cell.Formula = string.Empty;
                        cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                        cell.Locked = true;
                        cell.Value= string.Format("[{0}]", item.OrgPos);
                        cell.Foreground = new SolidColorBrush(Colors.Red);
                    }
                }
            }
        }
    }
}
