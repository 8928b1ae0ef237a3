/*
 * Groups a batch of DataTables for splitting. Prepare orders the distinct table names through Sort
 * and collects the distinct (sourcedqdm, sourcelsgxdm) pairs. For each name and pair it picks one
 * table per code listed in JTableZXXCFHelper.xxlbdmcf for setting.XXLBDM. The table whose code
 * equals setting.XXLBDM becomes the group's source table, and the others go into a dictionary
 * keyed by code. CalculateXXS is a separate weighted average.
 */
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using IxvoLia.Unity;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;

namespace Beldevo.JTableLibCollection
{
    public class JTableZXXCFBase
    {
        /// <summary>
        /// Weights the start value twice as much as the end value: NianChu 12 and NianMo 24 give
        /// (96 + 96) / 12 = 16.
        /// </summary>
        public double CalculateXXS(double NianChu, double NianMo)
        {
            return (NianChu * 8L + NianMo * 4L) / 12.0;
        }

        public List<GenericKV<DataTable, Dictionary<int, DataTable>>> Prepare(ModelReporter modelReporter, JTableSetting setting, ModelJTableDataState dataState, DataTable[] datas)
        {
            List<GenericKV<DataTable, Dictionary<int, DataTable>>> rsList = new List<GenericKV<DataTable, Dictionary<int, DataTable>>>();
            //编制过数据
            DataTable src = null;

            // List.Contains compares names case-sensitively, while the grouping below matches
            // names ignoring case.
            List<string> tableNames = new List<string>();
            for (int i = 0; i < datas.Length; i++)
            {
                src = datas[i];
                if (!tableNames.Contains(src.TableName)) tableNames.Add(src.TableName);
            }
            tableNames = Sort(modelReporter, tableNames);

            
            string sourcedqdm = string.Empty;
            short sourcelsgxdm = 0;

            List<GenericKV<string, short>> dqdmLsgxdm = new List<GenericKV<string, short>>();
            for (int i = 0; i < datas.Length; i++)
            {
                src = datas[i];
                sourcedqdm = src.Achieve<string>(0, "sourcedqdm");
                sourcelsgxdm = src.Achieve<short>(0, "sourcelsgxdm");
                // sourcedqdm is compared ignoring case and sourcelsgxdm exactly, so each pair is
                // kept only once.
                if (!dqdmLsgxdm.Exists(item => string.Compare(sourcedqdm, item.Key1, true) == 0 && item.Key2 == sourcelsgxdm))
                {
                    dqdmLsgxdm.Add(new GenericKV<string, short>(sourcedqdm, sourcelsgxdm));
                }
            }

            int[] zxxcfs = JTableZXXCFHelper.xxlbdmcf[setting.XXLBDM];

            string tableName = string.Empty;
            for (int i = 0; i < tableNames.Count; i++)
            {
                tableName = tableNames[i];
                for (int j = 0; j < dqdmLsgxdm.Count; j++)
                {
                    // Collects all tables that share this name and pair, using the same matching
                    // rules; a combination with no tables adds nothing to rsList.
                    DataTable[] temps = Array.FindAll(datas, itor => 
                        string.Compare(itor.TableName, tableName, true) == 0 &&
                        string.Compare(itor.Achieve<string>(0, "sourcedqdm"), dqdmLsgxdm[j].Key1, true) == 0 &&
                        itor.Achieve<short>(0, "sourcelsgxdm") == dqdmLsgxdm[j].Key2);

                    if (temps != null && temps.Length > 0)
                    {
                        DataTable src_tb = null;
                        Dictionary<int, DataTable> child_tb = new Dictionary<int, DataTable>();
                        DataTable temp = null;
                        for (int t = 0; t < zxxcfs.Length; t++)
                        {
                            // 选择ZXXCFXXLB的表
                            temp = Array.Find(temps, itor => itor.Achieve<long>(0, "zxxcfxxlb") == zxxcfs[t]);

                            if (zxxcfs[t] == setting.XXLBDM)
                            {
                                // Mode 1 works on a copy, with its name set again, so the input
                                // table is not changed through src_tb. Mode 2 shares the input
                                // table, and any other mode leaves src_tb null.
                                if (dataState.ZXXCFMode == 1)
                                {
                                    src_tb = temp.Copy();
                                    src_tb.TableName = temp.TableName;
                                }
                                else if (dataState.ZXXCFMode == 2)
                                {
                                    src_tb = temp;
                                }
                                // Skips the source code, so child_tb holds only the other codes.
                                continue;
                            }

                            child_tb.Add(zxxcfs[t], temp);
                        }

                        rsList.Add(new GenericKV<DataTable, Dictionary<int, DataTable>>(src_tb, child_tb));
                    }
                }
            }

            return rsList;
        }

        private List<string> Sort(ModelReporter modelReporter, List<string> tableNames)
        {
            List<string> newtableNames = new List<string>();

            for (int i = 0; i < modelReporter.Tables.Count; i++)
            {
                if (tableNames.Contains(modelReporter.Tables[i].DataTableName)) newtableNames.Add(modelReporter.Tables[i].DataTableName);
            }
            // A name missing from the model's tables, or a model name listed twice, makes the
            // counts differ and throws; otherwise the result follows model order.
            if (newtableNames.Count != tableNames.Count) throw new ArgumentException("tableNames sort error");

            return newtableNames;
        }
    }
}
