/*
 * A spreadsheet table for rule editing. It turns clicks and double-clicks on mapped data cells
 * into events that carry the matching mapping item. It also shows each mapped data cell as a
 * locked red placeholder. Both click handlers search Mapping.Items for the item whose
 * ExcelPosition holds the clicked row and column, and they raise their event only when that item
 * is a data cell and someone has subscribed. ValueChaged is overridden with an empty body, so the
 * base table's value-change handling does not run for this table.
 */
using System;
using System.Collections.Generic;
using IxvoLia.JTableLibUnity.Model;
using GrapeCity.Windows.SpreadSheet.UI;
using System.Windows.Media;
using GrapeCity.Windows.SpreadSheet.Data;

namespace Beldevo.JTableLib.Common
{
    /// <summary>
    /// 规则专用表
    /// </summary>
    public class JTable4Rules : JTable
    {
        /// <summary>
        /// Backing delegate for OnCellClickSelectedHandler. The explicit add and remove accessors
        /// combine into this field, so the class can null-check it and invoke it directly.
        /// </summary>
        Action<object, ModelJTableMappingItem> _OnCellClickSelectedHandler;
        public event Action<object, ModelJTableMappingItem> OnCellClickSelectedHandler
        {
            add
            {
                this._OnCellClickSelectedHandler += value;
            }
            remove
            {
                this._OnCellClickSelectedHandler -= value;
            }
        }

        Action<object, ModelJTableMappingItem> _OnCellDoubleClickSelectedHandler;
        public event Action<object, ModelJTableMappingItem> OnCellDoubleClickSelectedHandler
        {
            add
            {
                this._OnCellDoubleClickSelectedHandler += value;
            }
            remove
            {
                this._OnCellDoubleClickSelectedHandler -= value;
            }
        }

        public JTable4Rules()
            : base()
        {
            // Both handlers are attached in the constructor, so every instance routes grid clicks
            // through the mapping lookup.
            this.CellDoubleClick += new EventHandler<CellDoubleClickEventArgs>(JTable4Rules_CellDoubleClick);
            this.CellClick += new EventHandler<CellClickEventArgs>(JTable4Rules_CellClick);
        }

        private void JTable4Rules_CellClick(object sender, CellClickEventArgs e)
        {
            // Find returns the first item whose ExcelPosition[0] equals the row and
            // ExcelPosition[1] equals the column. If two items share a cell, only the first is
            // reported. Items with a null ExcelPosition are skipped before any indexing.
            ModelJTableMappingItem item = this.Mapping.Items.Find(
               itor =>
               {
                   return (itor.ExcelPosition != null)
                          && (itor.ExcelPosition[0] == e.Row)
                          && (itor.ExcelPosition[1] == e.Column);
               }
           );

            // Clicks on unmapped cells, or on mapped cells that are not data cells, are ignored
            // without raising anything.
            if ((item != null) && (item.IsDataCell) && ((this._OnCellClickSelectedHandler != null)))
            {
                this._OnCellClickSelectedHandler(this, item);
            }
        }

        private void JTable4Rules_CellDoubleClick(object sender, CellDoubleClickEventArgs e)
        {
            // The lookup is the same as for a single click, so a double-click on a cell raises the
            // double-click event with the same item a single click would report.
            ModelJTableMappingItem item = this.Mapping.Items.Find(
                itor =>
                {
                    return (itor.ExcelPosition != null)
                           && (itor.ExcelPosition[0] == e.Row)
                           && (itor.ExcelPosition[1] == e.Column);
                }
            );

            if ((item != null) && (item.IsDataCell) && ((this._OnCellDoubleClickSelectedHandler != null)))
            {
                this._OnCellDoubleClickSelectedHandler(this, item);
            }
        }

        /// <summary>
        /// The empty body replaces the base implementation, so edited cells in this rules table are
        /// not processed as data changes.
        /// </summary>
        protected override void ValueChaged(int row, int column)
        {
        }

        /// <summary>
        /// 模板渲染(为有数据配置关系的单元格设置上NAME格式)
        /// </summary>
        public override void ReanderFormat()
        {
            List<ModelJTableMappingItem> items = this.Mapping.Items;
            ModelJTableMappingItem item = null;

            for (int i = 0; i < items.Count; i++)
            {
                item = items[i];
                // Only data cells that have a position get a placeholder; all other cells keep
                // their template content.
                if (item.IsDataCell
                    && item.ExcelPosition != null)
                {
                    Cell cell = this.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]];
                    if (cell != null)
                    {
                        // The formula is cleared first so no calculation replaces the placeholder
                        // text. For example, an item with OrgPos 12 shows "[12]" in red.
                        cell.Formula = string.Empty;
                        cell.Locked = true;
                        cell.Value = string.Format("[{0}]", item.OrgPos);
                        cell.Foreground = new SolidColorBrush(Colors.Red);
                    }
                }
            }
        }
    }
}
