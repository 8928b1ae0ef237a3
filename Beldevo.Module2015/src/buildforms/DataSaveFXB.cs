/*
 * Turns analysis-table rows into batched multi-row insert statements and sends them through the
 * resolved IDALFxb. DataTableSave builds one pending statement per target table in the inherited
 * Table map. A statement moves to lstInsertSql once it passes SqlLength characters, and the list
 * is run once it holds SqlCount entries. finishSave must be called after the last DataTableSave to
 * move and run whatever is still pending. Both methods return false on a failed run or a caught
 * exception, and true otherwise.
 */
using Beldevo.DataAccess.Fxbinfor;
using System;
using System.Collections.Generic;
using System.Data;

namespace Beldevo.Module2015.buildforms
{
    public class DataSaveFXB : DataSave
    {
        /// <summary>
        /// Resolved once in the constructor; DataTableSave returns false at once if the resolver
        /// gave null.
        /// </summary>
        private IDALFxb dalfxbinsert;
        public DataSaveFXB()
            {
                dalfxbinsert = DataAccess.DALResolver.Instance.Resolve<IDALFxb>();
            }

        public override bool finishSave()
        {
            try
            {
                if (Table.Count > 0)
                {
                    // Every pending statement is moved to the list. If DataBuild.CanGenerateData
                    // turns false midway, the list is emptied, including statements queued earlier
                    // by DataTableSave, and nothing is run.
                    foreach (string name in Table.Keys)
                    {
                        if (!DataBuild.CanGenerateData)
                        {
                            lstInsertSql.Clear();
                            break;
                        }
                        lstInsertSql.Add(Table[name]);
                    }
                }
                // Table is emptied whatever happened above, so pending statements are not carried
                // into a later call.
                Table.Clear();
                if (lstInsertSql.Count == 0)
                {
                    return true;
                }
               
                // When generation is switched off, the list is cleared below without being run,
                // and the method still returns true.
                if (DataBuild.CanGenerateData)
                {
                    bool runOK = dalfxbinsert.RunAsTransaction(lstInsertSql);
                    // On a failed run the list is kept, so a later finishSave sends the same
                    // statements again.
                    if (!runOK)
                    {
                        return false;
                    }
                    
                }
                lstInsertSql.Clear();
                return true;
            }
            catch (Exception ex)
            {
                log.Error("保存分析表数据出错", ex);
                return false;
            }

        }

        public override bool DataTableSave(Dictionary<string, System.Data.DataTable> dtdic,int znum,int znumf=0)
        {
            try
            {
                if (dalfxbinsert == null)
                {
                    return false;
                }
                // A null or empty dictionary counts as success with nothing to do.
                if (dtdic == null || dtdic.Count == 0)
                {
                    return true;
                }
                string fxbmc;
                bool schooldif;
                int znuml;
                foreach (string name in dtdic.Keys)
                {
                    if (dtdic[name] == null || dtdic[name].Rows.Count == 0)
                    {
                        continue;
                    }
                    // Each key has the form tablename$flag. The part before '$' names the target
                    // table, and a flag other than "empty" adds the schooldif column. A key
                    // without '$' makes Split(...)[1] throw, which the catch turns into false.
                    fxbmc = name.ToString().Split('$')[0];
                    schooldif = name.ToString().Split('$')[1].Trim() == "empty" ? false : true;
                    znuml = znum;

                    // In summary mode rows go to the table with the "_xzhz" suffix, so they are
                    // batched under a different key from detail rows.
                    if (summaryMode)
                    {
                        fxbmc += "_xzhz";
                    }
                    string zs = string.Empty;
                    string datavalue = string.Empty;
                    string datavalue1 = string.Empty;
                    string sqlstr = string.Empty;
                    for (int i = 0; i < dtdic[name].Rows.Count; i++)
                    {
                        if (schooldif)
                        {
                            datavalue = "('{0}',{1},'{2}'";
                        }
                        else
                        {
                            datavalue = "('{0}',{1}";
                        }
                        // Value columns use two digits below 10: znum 12 gives f01 to f09, then
                        // f10, f11, f12. Cell values are appended as they stand, without quotes.
                        for (int j = 1; j <= znuml; j++)
                        {
                            if (j < 10)
                            {
                                zs = "f0" + j;
                            }
                            else
                            {
                                zs = "f" + j;
                            }
                            datavalue += ", " + dtdic[name].Rows[i][zs];
                        }
                        datavalue += ")";
                        // Rows are separated by commas and the last row gets none, so datavalue1
                        // is a complete value list.
                        if (i != dtdic[name].Rows.Count - 1)
                        {
                            datavalue += ",";
                        }
                        // The placeholders are filled only after the values are appended, so dqdm
                        // and schooldif end up quoted and levelnum does not.
                        if (schooldif)
                        {
                            datavalue = string.Format(datavalue, dtdic[name].Rows[i]["dqdm"], dtdic[name].Rows[i]["levelnum"], dtdic[name].Rows[i]["schooldif"]);
                        }
                        else
                        {
                            datavalue = string.Format(datavalue, dtdic[name].Rows[i]["dqdm"], dtdic[name].Rows[i]["levelnum"]);
                        }
                        datavalue1 += datavalue;

                    }
                    // The first batch for a table writes the column header. Later batches only
                    // append a comma and their rows, keeping the header written by the first
                    // batch.
                    if (!Table.ContainsKey(fxbmc))
                    {
                        if (schooldif)
                        {
                            sqlstr = string.Format("insert into {0}(dqdm,levelnum,schooldif", fxbmc);

                        }
                        else
                        {
                            sqlstr = string.Format("insert into {0}(dqdm,levelnum", fxbmc);

                        }

                        for (int i = 1; i <= znuml; i++)
                        {
                            if (i < 10)
                            {
                                zs = "f0" + i;
                            }
                            else
                            {
                                zs = "f" + i;
                            }
                            sqlstr += ", " + zs;
                        }

                        sqlstr += ") values";
                        sqlstr += datavalue1;
                        this.Table.Add(fxbmc, sqlstr);
                    }
                    else
                    {
                        sqlstr = this.Table[fxbmc];
                        sqlstr += ",";
                        sqlstr += datavalue1;
                        // Past SqlLength (77000) characters the statement is queued and its entry
                        // removed, so the next batch for that table starts a new insert with its
                        // own header.
                        if (sqlstr.Length > SqlLength)
                        {
                            this.lstInsertSql.Add(sqlstr);
                            Table.Remove(fxbmc);
                        }
                        else
                        {
                            this.Table[fxbmc] = sqlstr;
                        }
                    }

                    // At SqlCount (1700) queued statements they are run early. On failure the list
                    // is kept and false is returned, leaving the remaining keys of dtdic
                    // unprocessed.
                    if (lstInsertSql.Count >= SqlCount)
                    {
                        bool runOK = dalfxbinsert.RunAsTransaction(lstInsertSql);
                        if (!runOK)
                        {
                            return false;
                        }
                        lstInsertSql.Clear();
                    }

                }
                // The caller's dictionary is emptied; setting the parameter to null affects only
                // this method.
                dtdic.Clear();
                dtdic = null;
                return true;

            }
            catch (Exception ex)
            {
                log.Error("保存分析表数据出错", ex);
                return false;
            }

        }


    }
}
