/*
 * Breaks each row of every table in a DataSet into its own one-row table and passes those to
 * JTableCollection.Spliter, together with a reporter and mappings loaded once per instance. It
 * then rebuilds the DataSet from the tables it passed, merging rows that share a table name.
 * Tables that had no rows are put back only if no table of that name came back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using IxvoLia.Model;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibCollection;

namespace IxvoLia.JTableLib
{
    public class JTableAutoSpliter
    {
        ModelReporter reporter;
        List<ModelJTableMapping> mappings;
        int year = 2015;

        public JTableAutoSpliter()
        {
            // Reporter and mappings are read once, in the constructor, for the year held in the
            // field, and reused by every Split call.
            this.reporter = ReporterConfigratrue.ReadReport(year, Reporters.上市公司年报);
            this.mappings = ReporterConfigratrue.ReadAllMapping(year);
        }

        public bool Split(JTableSetting jtable, ModelJTableDataState dataState, DataSet ds)
        {
            bool res = false;
            List<DataTable> lstDataTable = new List<DataTable>();
            List<DataTable> emptyTables = new List<DataTable>();
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.Rows.Count == 0)
                {
                    emptyTables.Add(dt);
                }
                // Each row becomes a schema clone holding just that row, so a table "A" with 3
                // rows yields three separate tables all named "A".
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataTable desTable = dt.Clone();
                    desTable.LoadDataRow(dt.Rows[i].ItemArray, true);
                    desTable.TableName = dt.TableName;
                    lstDataTable.Add(desTable);
                }
            }
            // Clearing is needed because the clones are rebuilt into the same DataSet under the
            // original names.
            ds.Tables.Clear();
            DataTable[] dataTables = lstDataTable.ToArray();
            res = new JTableCollection().Spliter(reporter, jtable, dataState, mappings, dataTables);
            for (int i = 0; i < dataTables.Length; i++)
            {
                DataTable dt = dataTables[i];
                // The first table with a name is added as is, and later ones are loaded into it,
                // so three one-row "A" tables give back one "A" of three rows; with a primary key,
                // equal keys merge instead.
                if (ds.Tables.Contains(dt.TableName))
                {
                    ds.Tables[dt.TableName].Load(dt.CreateDataReader());
                }
                else
                {
                    ds.Tables.Add(dt);
                }
            }
            // Empty tables had no rows to clone, so without this step they would vanish from the
            // DataSet.
            foreach (DataTable emptyTable in emptyTables)
            {
                if (!ds.Tables.Contains(emptyTable.TableName))
                {
                    ds.Tables.Add(emptyTable);
                }
            }

            // The DataSet has been rebuilt even when Spliter returns false.
            return res;
        }
    }
}
