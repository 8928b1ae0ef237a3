/*
 * Rolls the child tables of each manual row-split result up into its summary table, writing every
 * figure into row 0. Spliter rejects any data state whose ZXXCFMode is not 2 and passes the inputs
 * to Prepare from the base class. For each pair Prepare returns, it finds the mapping whose
 * DataTableName matches the summary table's name, ignoring case. Add then fills each data-cell
 * column of that mapping. For the "j2_1" sign, some columns get a maximum or a breakdown by child
 * key; for every other sign, each column is the sum over all child tables.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using IxvoLia.Unity;

namespace Beldevo.JTableLibCollection
{
    /// <summary>
    /// 智能行拆分手动模式
    /// </summary>
    public class JTableZXXCFManual : JTableZXXCFBase
    {
        /// <summary>
        /// Runs only in manual mode, and the mode check comes before Prepare, so nothing is
        /// prepared or written for another mode. Each pair from Prepare holds a summary table in
        /// Key1 and its child tables, keyed by an integer, in Key2.
        /// </summary>
        public void Spliter(ModelReporter modelReporter, JTableSetting setting, ModelJTableDataState dataState, List<ModelJTableMapping> mappings, DataTable[] datas)
        {
            #region 拆分设置的正确性验证

            //检测是否是行拆分模式2，手动
            if (dataState.ZXXCFMode != 2)
            {
                throw new ArgumentException("不是手动拆分");
            }

            #endregion

            List<GenericKV<DataTable, Dictionary<int, DataTable>>> datasFull = Prepare(
                modelReporter, 
                setting, 
                dataState, 
                datas);

            //有效数据target，ch0，ch1，ch2等
            foreach (var item in datasFull)
            {
                // Names are compared case-insensitively, so a mapping named "T1" serves a table
                // named "t1". List.Find returns the first match in list order, and null when no
                // mapping matches.
                Add(setting, dataState, mappings.Find(itor => { return string.Compare(itor.DataTableName, item.Key1.TableName, true) == 0; }), item.Key1, item.Key2);
            }
            
        }

        /// <summary>
        /// 汇总向上拆里的行拆分
        /// </summary>
        /// <param name="targetTable">数据汇总表</param>
        /// <param name="childTables">子表</param>
        private void Add(JTableSetting setting, ModelJTableDataState dataState, ModelJTableMapping mapping, DataTable targetTable, Dictionary<int, DataTable> childTables)
        {
            // The mapping's Sign picks the aggregation rules: only "j2_1" has per-column rules.
            // Both branches skip items that are not data cells.
            switch (mapping.Sign)
            {
                case "j2_1":
                    foreach (ModelJTableMappingItem item in mapping.Items)
                    {
                        if (item.IsDataCell)
                        {
                            switch (item.DataColumnName)
                            {
                                // Each of the twelve breakdown columns does nothing in its own
                                // case, so the default sum never overwrites it. They are filled
                                // from the four total columns below, so their position in
                                // mapping.Items does not matter.
                                case "j_sl_ncgz":
                                    break;
                                case "j_sl_nccz":
                                    break;
                                case "j_sl_ncxx":
                                    break;
                                case "j_sl_ncgzsbjd":
                                    break;
                                case "j_sl_ncczsbjd":
                                    break;
                                case "j_sl_ncxxsbjd":
                                    break;
                                case "j_sl_nmgz":
                                    break;
                                case "j_sl_nmcz":
                                    break;
                                case "j_sl_nmxx":
                                    break;
                                case "j_sl_nmgzsbjd":
                                    break;
                                case "j_sl_nmczsbjd":
                                    break;
                                case "j_sl_nmxxsbjd":
                                    break;
                                case "j_sl_jgs":
                                    // This column takes the largest child value instead of the
                                    // sum. With no child tables it is 0, as Sum gives.
                                    targetTable.SetRow<long>(0, item.DataColumnName, childTables.Select(itor => itor.Value.Achieve<long>(0, item.DataColumnName)).DefaultIfEmpty(0L).Max());
                                    break;
                                // For children keyed 411, 413 and 61, the child's value in this
                                // total column is copied into the matching breakdown column; key
                                // 412 and any other key feed only the total. Example: children
                                // 411=5, 413=3 and 412=2 give j_sl_ncgz 5, j_sl_nccz 3 and
                                // j_sl_ncxss 10, while j_sl_ncxx keeps its earlier value because
                                // no child has key 61.
                                case "j_sl_ncxss":
                                    foreach (var itor in childTables)
                                    {
                                        switch (itor.Key)
                                        {
                                            case 411: //自行车
                                                targetTable.SetRow<long>(0, "j_sl_ncgz", itor.Value.Achieve<long>(0, item.DataColumnName));
                                                break;
                                            case 413: //车载
                                                targetTable.SetRow<long>(0, "j_sl_nccz", itor.Value.Achieve<long>(0, item.DataColumnName));
                                                break;
                                            case 61: //其他
                                                targetTable.SetRow<long>(0, "j_sl_ncxx", itor.Value.Achieve<long>(0, item.DataColumnName));
                                                break;
                                            case 412://摩托车乘用人次
                                                break;
                                            default:
                                                // continue moves straight to the next child; since
                                                // nothing follows the switch inside the loop, it has
                                                // the same effect as break.
                                                continue;
                                        }
                                    }
                                    // The total is summed over every child, including 412 and keys
                                    // outside the breakdown, so it can be larger than the three
                                    // breakdown columns added together. Enumerable.Sum over long
                                    // is checked and throws OverflowException past long.MaxValue;
                                    // with no children it gives 0.
                                    targetTable.SetRow<long>(0, item.DataColumnName, childTables.Sum(itor => itor.Value.Achieve<long>(0, item.DataColumnName)));
                                    break;
                                // Same scheme as j_sl_ncxss, with keys 411, 413 and 61 filling the
                                // sbjd breakdown columns of the nc group.
                                case "j_sl_ncsbjd":
                                    foreach (var itor in childTables)
                                    {
                                        switch (itor.Key)
                                        {
                                            case 411: //自行车
                                                targetTable.SetRow<long>(0, "j_sl_ncgzsbjd", itor.Value.Achieve<long>(0, item.DataColumnName));
                                                break;
                                            case 413: //车载
                                                targetTable.SetRow<long>(0, "j_sl_ncczsbjd", itor.Value.Achieve<long>(0, item.DataColumnName));
                                                break;
                                            case 61: //其他
                                                targetTable.SetRow<long>(0, "j_sl_ncxxsbjd", itor.Value.Achieve<long>(0, item.DataColumnName));
                                                break;
                                            case 412://摩托车乘用人次
                                                break;
                                            default:
                                                continue;
                                        }
                                    }
                                    targetTable.SetRow<long>(0, item.DataColumnName, childTables.Sum(itor => itor.Value.Achieve<long>(0, item.DataColumnName)));
                                    break;
                                // Same scheme for the nm group: keys 411, 413 and 61 fill
                                // j_sl_nmgz, j_sl_nmcz and j_sl_nmxx, and the total covers all
                                // children.
                                case "j_sl_nmxss":
                                    foreach (var itor in childTables)
                                    {
                                        switch (itor.Key)
                                        {
                                            case 411: //自行车
                                                targetTable.SetRow<long>(0, "j_sl_nmgz", itor.Value.Achieve<long>(0, item.DataColumnName));
                                                break;
                                            case 413: //车载
                                                targetTable.SetRow<long>(0, "j_sl_nmcz", itor.Value.Achieve<long>(0, item.DataColumnName));
                                                break;
                                            case 61: //其他
                                                targetTable.SetRow<long>(0, "j_sl_nmxx", itor.Value.Achieve<long>(0, item.DataColumnName));
                                                break;
                                            case 412://摩托车乘用人次
                                                break;
                                            default:
                                                continue;
                                        }
                                    }
                                    targetTable.SetRow<long>(0, item.DataColumnName, childTables.Sum(itor => itor.Value.Achieve<long>(0, item.DataColumnName)));
                                    break;
                                // Same scheme for the nm sbjd breakdown columns.
                                case "j_sl_nmsbjd":
                                    foreach (var itor in childTables)
                                    {
                                        switch (itor.Key)
                                        {
                                            case 411: //自行车
                                                targetTable.SetRow<long>(0, "j_sl_nmgzsbjd", itor.Value.Achieve<long>(0, item.DataColumnName));
                                                break;
                                            case 413: //车载
                                                targetTable.SetRow<long>(0, "j_sl_nmczsbjd", itor.Value.Achieve<long>(0, item.DataColumnName));
                                                break;
                                            case 61: //其他
                                                targetTable.SetRow<long>(0, "j_sl_nmxxsbjd", itor.Value.Achieve<long>(0, item.DataColumnName));
                                                break;
                                            case 412://摩托车乘用人次
                                                break;
                                            default:
                                                continue;
                                        }
                                    }
                                    targetTable.SetRow<long>(0, item.DataColumnName, childTables.Sum(itor => itor.Value.Achieve<long>(0, item.DataColumnName)));
                                    break;
                                default:
                                    // Any other data cell in a "j2_1" mapping is the plain sum of
                                    // that column across all child tables; for example, 4, 7 and 0
                                    // give 11.
                                    long count = childTables.Sum(itor => itor.Value.Achieve<long>(0, item.DataColumnName));
                                    targetTable.SetRow<long>(0, item.DataColumnName, count);
                                    //汇总某一列的数据
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    // Signs other than "j2_1" sum every data-cell column over all child tables,
                    // with no breakdown or maximum. Each sum goes into the same-named column in
                    // row 0 of the summary table.
                    foreach (ModelJTableMappingItem item in mapping.Items)
                    {
                        if (item.IsDataCell)
                        {
                            targetTable.SetRow<long>(0, item.DataColumnName, childTables.Sum(itor => itor.Value.Achieve<long>(0, item.DataColumnName)));
                        }
                    }
                    break;
            }

        }
    }
}
