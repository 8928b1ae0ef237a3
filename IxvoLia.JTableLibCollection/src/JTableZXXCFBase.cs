/*
 * Holds shared helpers for the split step: a weighted figure, a grouping of source DataTables into
 * one target table plus child tables per group, and a Yes/No prompt run on the WPF UI thread.
 * Prepare reads each table's row 0 for its sourcedqdm, sourcelsgxdm and zxxcfxxlb values. It
 * orders the groups by the reporter's table order and looks up the child codes listed for
 * setting.XXLBDM. When ZXXCFMode is 2 the target it returns is the input table itself, so later
 * writes change the caller's data; when it is 1 the target is a copy.
 */
using IxvoLia.Unity;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;

namespace IxvoLia.JTableLibCollection
{
    public class JTableZXXCFBase
    {
        /// <summary>
        /// Weights NianChu by 8/12 and NianMo by 4/12; for example, 120 and 90 give (960 + 360) /
        /// 12 = 110.
        /// </summary>
        public double CalculateXXS(double NianChu, double NianMo)
        {
            return (NianChu * 8 + NianMo * 4) / 12;
        }

        /// <summary>
        /// 结构化
        /// </summary>
        /// <remarks>
        /// 1-自动
        /// 2-人工
        /// </remarks>
        public List<GenericKV<DataTable, Dictionary<int, DataTable>>> Prepare(ModelReporter modelReporter, JTableSetting setting, ModelJTableDataState dataState, DataTable[] datas)
        {
            // There is one entry per table name and sourcedqdm/sourcelsgxdm pair that has at least
            // one matching table. Key1 is the target table and Key2 holds the other child tables,
            // keyed by their zxxcfxxlb code.
            List<GenericKV<DataTable, Dictionary<int, DataTable>>> result = new List<GenericKV<DataTable, Dictionary<int, DataTable>>>();
            DataTable source = null;
            List<string> tableNames = new List<string>();
            List<GenericKV<string, short>> dqdmLsgxdm = new List<GenericKV<string, short>>();
            string sourcedqdm = string.Empty;
            short sourcelsgxdm = 0;
            // Collects the distinct table names and distinct pairs from row 0 of every input
            // table. The pair match ignores case on sourcedqdm, and both lists keep first-seen
            // order.
            for (int itor = 0; itor < datas.Length; itor++)
            {
                source = datas[itor];
                if (!tableNames.Contains(source.TableName))
                {
                    tableNames.Add(source.TableName);
                }
                sourcedqdm = source.Achieve<string>(0, "sourcedqdm");
                sourcelsgxdm = source.Achieve<short>(0, "sourcelsgxdm");
                if (!dqdmLsgxdm.Exists((item) => { return string.Compare(sourcedqdm, item.Key1, true) == 0 && item.Key2 == sourcelsgxdm; }))
                {
                    dqdmLsgxdm.Add(new GenericKV<string, short>(sourcedqdm, sourcelsgxdm));
                }
            }
            // Reorders the names to the reporter's table order, so groups come out table by table
            // in that order and then by pair.
            tableNames = Sort(modelReporter, tableNames);
            // Whether a code in this list equals setting.XXLBDM decides which matching table
            // becomes the target; every other listed code with a match becomes a child table.
            int[] zxxcfs = JTableZXXCFHelper.xxlbdmcf[setting.XXLBDM];//获取目标学校的子学校列表
            string tableName = string.Empty;
            for (int table = 0; table < tableNames.Count; table++)
            {
                tableName = tableNames[table];
                for (int dqdm = 0; dqdm < dqdmLsgxdm.Count; dqdm++)
                {
                    DataTable[] items = Array.FindAll(datas, (itor) =>
                    {
                        return string.Compare(itor.TableName, tableName, true) == 0 &&
                            string.Compare(itor.Achieve<string>(0, "sourcedqdm"), dqdmLsgxdm[dqdm].Key1, true) == 0 &&
                            itor.Achieve<short>(0, "sourcelsgxdm") == dqdmLsgxdm[dqdm].Key2;
                    });
                    if (items != null && items.Length != 0)
                    {
                        DataTable targetTable = null;
                        Dictionary<int, DataTable> childTables = new Dictionary<int, DataTable>();
                        for (int child = 0; child < zxxcfs.Length; child++)
                        {
                            // Only the first table in the group with this zxxcfxxlb is used;
                            // tables whose code is not in zxxcfs are ignored.
                            DataTable childTable = Array.Find(items, (itor) => { return itor.Achieve<long>(0, "zxxcfxxlb") == zxxcfs[child]; });
                            if (childTable != null)
                            {
                                if (zxxcfs[child] == setting.XXLBDM)
                                {
                                    // Mode 1 copies the table and restores its name so changes
                                    // stay off the input, while mode 2 uses the input table
                                    // itself. With any other mode, or no table for setting.XXLBDM,
                                    // targetTable stays null.
                                    if (dataState.ZXXCFMode == 1)
                                    {
                                        targetTable = childTable.Copy();
                                        targetTable.TableName = childTable.TableName;
                                    }
                                    else if (dataState.ZXXCFMode == 2)
                                    {
                                        targetTable = childTable;
                                    }
                                }
                                else
                                {
                                    childTables.Add(zxxcfs[child], childTable);
                                }
                            }
                        }
                        result.Add(new GenericKV<DataTable, Dictionary<int, DataTable>>(targetTable, childTables));
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Keeps the reporter's order and matches DataTableName with the exact-match Contains. If
        /// the filtered count differs from tableNames, for example because a name has no reporter
        /// table, it throws ArgumentException.
        /// </summary>
        private List<string> Sort(ModelReporter modelReporter, List<string> tableNames)
        {
            List<string> list = new List<string>();
            for (int itor = 0; itor < modelReporter.Tables.Count; itor++)
            {
                if (tableNames.Contains(modelReporter.Tables[itor].DataTableName))
                {
                    list.Add(modelReporter.Tables[itor].DataTableName);
                }
            }
            if (list.Count != tableNames.Count)
            {
                throw new ArgumentException("tableNames sort error");
            }
            return list;
        }

        /// <summary>
        /// Shows a Yes/No box owned by the main window and returns true only for Yes. Off the UI
        /// thread it runs through the dispatcher with the blocking Invoke, so result is set before
        /// it is returned.
        /// </summary>
        public bool MessageBoxShow(string msg)
        {
            if (!object.ReferenceEquals(System.Threading.Thread.CurrentThread, System.Windows.Application.Current.Dispatcher.Thread))
            {
                bool result = false;
                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    result = System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, msg, "设置", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes;
                }));
                return result;
            }
            return System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, msg, "设置", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes;
        }
    }
}
