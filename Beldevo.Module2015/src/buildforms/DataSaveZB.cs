/*
 * Turns table rows into batched multi-row insert statements with z-numbered value columns and
 * sends them through the resolved IDALZb. DataTableSave builds one pending statement per target
 * table in the inherited Table map. A statement is queued in lstInsertSql once it passes SqlLength
 * characters, and the queue is run once it reaches SqlCount entries. finishSave must follow the
 * last DataTableSave to move and run what is still pending. Errors are logged and reported as
 * false.
 */
using Beldevo.DataAccess.Zbinfor;
using System;
using System.Collections.Generic;
using System.Data;

namespace Beldevo.Module2015.buildforms
{
   public  class DataSaveZB : DataSave
    {
        /// <summary>
        /// Resolved once in the constructor; a null result makes every DataTableSave return false.
        /// </summary>
        private IDALZb dalzbinsert;
       public DataSaveZB()
            {
                dalzbinsert = DataAccess.DALResolver.Instance.Resolve<IDALZb>();
            }

        public override bool finishSave()
        {
            try
            {
                if (Table.Count > 0)
                {
                    // Unlike the analysis-table version, DataBuild.CanGenerateData is not checked
                    // here, so every pending statement is always moved into the list before Table
                    // is emptied.
                    foreach (var key in Table.Keys)
                    {
                        lstInsertSql.Add(Table[key]);
                    }
                }
                Table.Clear();
                if (lstInsertSql.Count == 0)
                {
                    return true;
                }
                try
                {
                    // When generation is off, the list is cleared without being run and true is
                    // returned.
                    if (DataBuild.CanGenerateData)
                    {
                        bool runOK = dalzbinsert.RunAsTransaction(lstInsertSql);
                        if (!runOK)
                        {
                            // On a failed run the list is kept, so a later finishSave sends the
                            // same statements again.
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A rethrown error reaches the outer catch, which logs it and returns false.
                    throw ex;
                }
                lstInsertSql.Clear();
                return true;
            }
            catch (Exception ex)
            {
                log.Error("error",ex);
                return false;
            }

        }

        public override bool DataTableSave(Dictionary<string, System.Data.DataTable> dtdic,int znum,int znumf=0)
        {
            try
            {
                if (dalzbinsert == null)
                {
                    return false;
                }
                if (dtdic == null || dtdic.Count == 0)
                {
                    return true;
                }
                string zbname;
                int znuml;
                foreach (string name in dtdic.Keys)
                {
                    // The table name is the key part before '$'. A name ending in "f" takes its
                    // value-column count from znumf instead of znum. This check runs before the
                    // "_xzhz" suffix is added, so with the default znumf of 0 such a table gets no
                    // z columns.
                    zbname = name.ToString().Split('$')[0];
                    znuml = znum;
                    if (zbname.EndsWith("f"))
                    {
                        znuml = znumf;
                    }

                    if (summaryMode)
                    {
                        zbname += "_xzhz";
                    }
                    string datavalue = string.Empty;
                    string datavalue1 = string.Empty;
                    string sqlstr = string.Empty;
                    string zs = string.Empty;
                    // Empty tables are skipped. A null table throws here, and the catch returns
                    // false.
                    if (dtdic[name].Rows.Count > 0)
                    {
                        for (int i = 0; i < dtdic[name].Rows.Count; i++)
                        {
                            // Each row starts with xuhao, dqdm and lsjbdm, all quoted. They are
                            // filled by the Format call once the rest of the row is built.
                            datavalue = "('{0}','{1}','{2}'";
                            // Columns are z01 to z09, then z10 onward; znum 3 gives z01, z02, z03.
                            // Cell values are appended without quotes.
                            for (int j = 1; j <= znuml; j++)
                            {
                                if (j < 10)
                                {
                                    zs = "z0" + j;
                                }
                                else
                                {
                                    zs = "z" + j;
                                }
                                datavalue += ", " + dtdic[name].Rows[i][zs];
                            }
                            // A lowercased name starting with z7, z8, z9, z10 or z14 gets a quoted
                            // xxdm value. Otherwise, a name starting with z5 gets unquoted zf1 and
                            // zf2. The same tests on the header keep the column list and the
                            // values aligned.
                            if (zbname.ToLower().StartsWith("z7") || zbname.ToLower().StartsWith("z8") || zbname.ToLower().StartsWith("z9") || zbname.ToLower().StartsWith("z10") || zbname.ToLower().StartsWith("z14"))
                            {

                                datavalue += string.Format(", '{0}' ", dtdic[name].Rows[i]["xxdm"]);
                            }
                            else if (zbname.ToLower().StartsWith("z5"))
                            {
                                datavalue += string.Format(", {0} , {1} ", dtdic[name].Rows[i]["zf1"], dtdic[name].Rows[i]["zf2"]);
                            }
                            datavalue += ")";
                            if (i != dtdic[name].Rows.Count - 1)
                            {
                                datavalue += ",";
                            }
                            datavalue = string.Format(datavalue, dtdic[name].Rows[i]["xuhao"], dtdic[name].Rows[i]["dqdm"], dtdic[name].Rows[i]["lsjbdm"]);
                            datavalue1 += datavalue;

                        }
                        // Example: key "z5$a" with znum 2 and one row gives insert into
                        // z5(xuhao,dqdm,lsjbdm, z01, z02, zf1, zf2 ) values followed by the quoted
                        // xuhao, dqdm and lsjbdm and the raw z01, z02, zf1, zf2 values. Later
                        // batches append only their rows.
                        if (!Table.ContainsKey(zbname))
                        {
                            sqlstr = string.Format("insert into {0}(xuhao,dqdm,lsjbdm", zbname);

                            for (int i = 1; i <= znuml; i++)
                            {
                                if (i < 10)
                                {
                                    zs = "z0" + i;
                                }
                                else
                                {
                                    zs = "z" + i;
                                }
                                sqlstr += ", " + zs;
                            }
                            if (zbname.ToLower().StartsWith("z7") || zbname.ToLower().StartsWith("z8") || zbname.ToLower().StartsWith("z9") || zbname.ToLower().StartsWith("z10") || zbname.ToLower().StartsWith("z14"))
                            {

                                sqlstr += ", xxdm ";
                            }
                            else if (zbname.ToLower().StartsWith("z5"))
                            {
                                sqlstr += ", zf1, zf2 ";
                            }

                            sqlstr += ") values";
                            sqlstr += datavalue1;
                            this.Table.Add(zbname, sqlstr);
                        }
                        else
                        {
                            sqlstr = this.Table[zbname];
                            sqlstr += ",";
                            sqlstr += datavalue1;
                            // Past SqlLength characters the statement is queued and its entry
                            // removed, so the next batch for that table starts a fresh insert with
                            // a header.
                            if (sqlstr.Length > SqlLength)
                            {
                                this.lstInsertSql.Add(sqlstr);
                                Table.Remove(zbname);
                            }
                            else
                            {
                                this.Table[zbname] = sqlstr;
                            }
                        }

                        // At SqlCount queued statements they are run early. A failed run returns
                        // false and leaves the remaining keys unprocessed.
                        if (lstInsertSql.Count >= SqlCount)
                        {

                            try
                            {
                                bool runOK = dalzbinsert.RunAsTransaction(lstInsertSql);
                                if (!runOK)
                                {
                                    return false;
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }

                            lstInsertSql.Clear();
                        }

                    }
                }
                // The caller's dictionary is emptied; nulling the parameter has no effect outside
                // this method.
                dtdic.Clear();
                dtdic = null;
                return true;

            }
            catch (Exception ex)
            {
                log.Error("error:" + lstInsertSql, ex);
                return false;
            }

        }


    }
}
