/*
 * Sums child tables back into their target table when ZXXCFMode is 2. Spliter groups the input
 * with Prepare, which in that mode returns the input tables themselves as targets, so SumChild
 * writes straight into the caller's DataTables. Each group's mapping is found by table name,
 * ignoring case, and its Sign picks the rule. For sign j2_1, four aggregate columns also fill
 * per-child detail columns and j_sl_jgs takes the largest child value. For any other sign, each
 * data cell is the sum of the children.
 */
using IxvoLia.Unity;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace IxvoLia.JTableLibCollection
{
    public class JTableZXXCFManual : JTableZXXCFBase
    {
        /// <summary>
        /// Throws ArgumentException unless ZXXCFMode is 2, the only mode in which Prepare returns
        /// the original tables as targets instead of copies.
        /// </summary>
        public void Spliter(ModelReporter modelReporter, JTableSetting setting, ModelJTableDataState dataState, List<ModelJTableMapping> mappings, DataTable[] datas)
        {
            if (dataState.ZXXCFMode != 2) throw new ArgumentException("不是手动拆分");
            var collection = Prepare(modelReporter, setting, dataState, datas);
            foreach (var j2_1_item in collection)
            {
                // The mapping lookup compares each mapping's DataTableName with the target's
                // TableName, ignoring case; groups are handled in Prepare's order.
                SumChild(setting, dataState, mappings.Find((itor) => { return string.Compare(itor.DataTableName, j2_1_item.Key1.TableName, true) == 0; }), j2_1_item.Key1, j2_1_item.Key2);
            }
        }
        /// <summary>
        /// Writes only row 0 of targetTable and reads only row 0 of each child. Only mapping items
        /// with IsDataCell are touched, in the mapping's own order.
        /// </summary>
        private void SumChild(JTableSetting setting, ModelJTableDataState dataState, ModelJTableMapping mapping, DataTable targetTable, Dictionary<int, DataTable> childTables)
        {
            string sign = mapping.Sign;
            switch (sign)
            {
                case "j2_1":
                    ModelJTableMappingItem mappingItem = null;
                    for (int index = 0; index < mapping.Items.Count; index++)
                    {
                        mappingItem = mapping.Items[index];
                        if (mappingItem.IsDataCell)
                        {
                            string columnName = mappingItem.DataColumnName;
                            switch (columnName)
                            {
                                // These twelve detail columns do nothing here because the four
                                // aggregate cases below fill them. Falling through to default
                                // would replace those values with the sum of the children's own
                                // detail columns.
                                case "j_sl_ncgz"://原小学学龄儿童接受普通小学（班）教育的年初数
                                    break;
                                case "j_sl_nccz"://原小学学龄儿童接受普通初中（班）教育的年初数
                                    break;
                                case "j_sl_ncxx"://原小学学龄儿童接受小学附设学前班教育的年初数
                                    break;
                                case "j_sl_ncgzsbjd"://原小学学龄儿童接受普通小学（班）教育的年初残疾儿童数
                                    break;
                                case "j_sl_ncczsbjd"://原小学学龄儿童接受普通初中（班）教育的年初残疾儿童数
                                    break;
                                case "j_sl_ncxxsbjd"://原小学学龄儿童接受小学附设学前班教育的年初残疾儿童数
                                    break;
                                case "j_sl_nmgz"://原小学学龄儿童接受普通小学（班）教育的年末数
                                    break;
                                case "j_sl_nmcz"://原小学学龄儿童接受普通初中（班）教育的年末数
                                    break;
                                case "j_sl_nmxx"://原小学学龄儿童接受小学附设学前班教育的年末数
                                    break;
                                case "j_sl_nmgzsbjd"://原小学学龄儿童接受普通小学（班）教育的年末残疾儿童数
                                    break;
                                case "j_sl_nmczsbjd"://原小学学龄儿童接受普通初中（班）教育的年末残疾儿童数
                                    break;
                                case "j_sl_nmxxsbjd"://原小学学龄儿童接受小学附设学前班教育的年末残疾儿童数
                                    break;
                                // Takes the largest child value instead of a sum; with no child
                                // tables, DefaultIfEmpty makes it 0 rather than throwing.
                                case "j_sl_jgs"://结构数
                                    targetTable.SetRow<long>(0, columnName, childTables.Select((itor) => { return itor.Value.Achieve<long>(0, columnName); }).DefaultIfEmpty(0L).Max());
                                    break;
                                // Each child keyed 411, 413 or 61 copies its own aggregate value
                                // into one detail column, and other keys only count toward the
                                // total. Example: 411 has 30, 413 has 12 and there is no 61 child,
                                // giving j_sl_ncgz = 30, j_sl_nccz = 12 and j_sl_ncxss = 42.
                                // j_sl_ncxx keeps whatever it already held.
                                case "j_sl_ncxss"://原小学学龄儿童（含附设学前班）接受小学学校教育的年初数
                                    foreach (var itor in childTables)
                                    {
                                        switch (itor.Key)
                                        {
                                            case 411:
                                                targetTable.SetRow<long>(0, "j_sl_ncgz", itor.Value.Achieve<long>(0, columnName));
                                                break;
                                            case 413:
                                                targetTable.SetRow<long>(0, "j_sl_nccz", itor.Value.Achieve<long>(0, columnName));
                                                break;
                                            case 61:
                                                targetTable.SetRow<long>(0, "j_sl_ncxx", itor.Value.Achieve<long>(0, columnName));
                                                break;
                                        }
                                    }
                                    // The aggregate itself is the sum over all children, including
                                    // keys not mapped to a detail column, and is 0 when there are
                                    // none.
                                    targetTable.SetRow<long>(0, columnName, childTables.Sum((itor) => { return itor.Value.Achieve<long>(0, columnName); }));
                                    break;
                                // Same pattern as the aggregate above: the 411, 413 and 61
                                // children fill the three matching ncsbjd detail columns, then the
                                // total is written.
                                case "j_sl_ncsbjd"://原小学学龄儿童（含附设学前班）接受小学学校教育的年初残疾儿童数
                                    foreach (var itor in childTables)
                                    {
                                        switch (itor.Key)
                                        {
                                            case 411:
                                                targetTable.SetRow<long>(0, "j_sl_ncgzsbjd", itor.Value.Achieve<long>(0, columnName));
                                                break;
                                            case 413:
                                                targetTable.SetRow<long>(0, "j_sl_ncczsbjd", itor.Value.Achieve<long>(0, columnName));
                                                break;
                                            case 61:
                                                targetTable.SetRow<long>(0, "j_sl_ncxxsbjd", itor.Value.Achieve<long>(0, columnName));
                                                break;
                                        }
                                    }
                                    targetTable.SetRow<long>(0, columnName, childTables.Sum((itor) => { return itor.Value.Achieve<long>(0, columnName); }));
                                    break;
                                // Same pattern with the three nm detail columns, followed by the
                                // sum over all children.
                                case "j_sl_nmxss"://原小学学龄儿童（含附设学前班）接受小学学校教育的年末数
                                    foreach (var itor in childTables)
                                    {
                                        switch (itor.Key)
                                        {
                                            case 411:
                                                targetTable.SetRow<long>(0, "j_sl_nmgz", itor.Value.Achieve<long>(0, columnName));
                                                break;
                                            case 413:
                                                targetTable.SetRow<long>(0, "j_sl_nmcz", itor.Value.Achieve<long>(0, columnName));
                                                break;
                                            case 61:
                                                targetTable.SetRow<long>(0, "j_sl_nmxx", itor.Value.Achieve<long>(0, columnName));
                                                break;
                                        }
                                    }
                                    targetTable.SetRow<long>(0, columnName, childTables.Sum((itor) => { return itor.Value.Achieve<long>(0, columnName); }));
                                    break;
                                // Same pattern with the three nmsbjd detail columns, followed by
                                // the sum over all children.
                                case "j_sl_nmsbjd"://原小学学龄儿童（含附设学前班）接受小学学校教育的年末残疾儿童数
                                    foreach (var itor in childTables)
                                    {
                                        switch (itor.Key)
                                        {
                                            case 411:
                                                targetTable.SetRow<long>(0, "j_sl_nmgzsbjd", itor.Value.Achieve<long>(0, columnName));
                                                break;
                                            case 413:
                                                targetTable.SetRow<long>(0, "j_sl_nmczsbjd", itor.Value.Achieve<long>(0, columnName));
                                                break;
                                            case 61:
                                                targetTable.SetRow<long>(0, "j_sl_nmxxsbjd", itor.Value.Achieve<long>(0, columnName));
                                                break;
                                        }
                                    }
                                    targetTable.SetRow<long>(0, columnName, childTables.Sum((itor) => { return itor.Value.Achieve<long>(0, columnName); }));
                                    break;
                                // Any other data column is the plain sum of the children's row-0
                                // values, which is 0 when there are no children.
                                default:
                                    long temp = childTables.Sum((itor) => { return itor.Value.Achieve<long>(0, columnName); });
                                    targetTable.SetRow<long>(0, columnName, temp);
                                    break;
                            }
                        }
                    }
                    break;
                // Other signs get no special columns: every data cell becomes the sum across the
                // child tables, and 0 when there are none.
                default:
                    //j4_1、j2_4
                    {
                        ModelJTableMappingItem item = null;
                        for (int itor = 0; itor < mapping.Items.Count; itor++)
                        {
                            item = mapping.Items[itor];
                            if (item.IsDataCell)
                            {
                                targetTable.SetRow<long>(0, item.DataColumnName, childTables.Sum((inner) => { return inner.Value.Achieve<long>(0, item.DataColumnName); }));
                            }
                        }
                    }
                    break;
            }
        }
    }
}
