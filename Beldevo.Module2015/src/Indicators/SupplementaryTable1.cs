/*
 * Builds the data tables for indicator zb1 for one region. The constructor registers three table
 * descriptions, each keyed by the indicator code plus '$' plus a level code. Levels 1 and 2 are
 * filled directly from a query filtered by a relation code. Level 0 is marked to be built from its
 * two child entries. GetZBData_ex walks these descriptions, creates each empty table, fills it
 * through CreateDataZ or the base CreateDataByAdd, and stores the result in DataSave; any failed
 * step ends the run with false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using log4net;

namespace Beldevo.Module2015.Indicators
{
    public class SupplementaryTable1:ZBBase
    {
        private readonly ILog log = LogManager.GetLogger(typeof(SupplementaryTable1));

        public SupplementaryTable1(string dqdm,string dqmc,int levelnumber,int znum,int znumf,string tablename,string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            this.IndicatorCode = "zb1";
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            // The true flag sends this entry to CreateDataZ with the given relation code, and its
            // key, for example "zb1$1", is the one GetZBData_ex iterates over.
            ZbbuildinfoZ.Add(IndicatorCode + '$' + "1", new ZBInfodetial(IndicatorCode, "1", ZBBase.lsgxdm12Zb,true));
            ZbbuildinfoZ.Add(IndicatorCode + '$' + "2", new ZBInfodetial(IndicatorCode, "2", ZBBase.lsgxdm22Zb,true));

            List<string> Childinfo = new List<string>();
            Childinfo.Add(IndicatorCode + '$' + "1");
            Childinfo.Add(IndicatorCode + '$' + "2");
            // Level 0 gets the keys of its two children and the flag false, so GetZBData_ex fills
            // it through CreateDataByAdd instead of querying.
            ZbbuildinfoZ.Add(IndicatorCode + '$' + "0", new ZBInfodetial(IndicatorCode, "0", Childinfo,false));
            Childinfo.Clear();
        }

        protected override bool GetZBData_ex()
        {
            bool flag;
            DataTable data;
            try
            {
                // DataSave is replaced on every call, so results from an earlier run never mix
                // with this one; a duplicate table-plus-level key would make Add throw, which the
                // catch below turns into a false result.
                DataSave = new Dictionary<string, DataTable>();
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    data = null;
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, IndicatorCount, out data))
                    {
                        flag = false;
                        return flag;
                    }
                    if (ZbbuildinfoZ[key].Buildway)
                    {
                        if (CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount,ZbbuildinfoZ[key].RelationCode, ref data))
                        {

                        }
                        else
                        {
                            flag = false;
                            return flag;
                        }
                    }
                    else
                    {
                        if (CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount, ZbbuildinfoZ[key].Addtablename, ref data))
                        {
                        }
                        else
                        {
                            flag = false;
                            return flag;
                        }
                    }
                    // A builder can report success and still leave the table null, and that case
                    // counts as a failure too.
                    if (data == null)
                    {
                        flag = false;
                        return flag;
                    }
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, data);
                }
                flag = true;
            }
            catch (Exception exception)
            {
                log.Error("获取综补1表数据出现错误", exception);
                flag = false;
            }
            return flag;
        }

        private bool CreateDataZ(string name, string lsjbdm, int number,string lsgxdm, ref DataTable dt)
        {
            List<string> listColumName = new List<string>();
            listColumName.Add(GetDataColumnNameByVariable(var_jb1_1_1_var));
            listColumName.Add(GetDataColumnNameByVariable(var_jb1_2_1_var));
            listColumName.Add(GetDataColumnNameByVariable(var_jb1_3_1_var));
            listColumName.Add(GetDataColumnNameByVariable(var_jb1_4_1_var));

            // The query result is kept in the jb1table_nodj field rather than a local variable, so
            // other members can still see it after this call.
            jb1table_nodj = ZbDataAccess.SelectData_nodj(RegionCode, jb1_name, listColumName, Conn,lsgxdm);
            if (jb1table_nodj != null && jb1table_nodj.Rows.Count != 0)
            {
                // xuhao numbers the output rows from 1 in query order, so three source rows get 1,
                // 2 and 3.
                int count = 1;
                for (int i = 0; i < jb1table_nodj.Rows.Count; i++)
                {
                    DataRow Newrow = dt.NewRow();
                    Newrow["xuhao"] = count;
                    count++;
                    string dqdm = jb1table_nodj.Rows[i]["dqdm"].ToString();
                    Newrow["dqdm"] = dqdm;
                    Newrow["lsjbdm"] = lsjbdm;
                    //z01
                    SetRow(Newrow, "z01",  jb1table_nodj.Rows[i],
                        GetDataColumnNameByVariable(var_jb1_1_1_var));
                    //z02
                    SetRow(Newrow, "z02", jb1table_nodj.Rows[i],
                        GetDataColumnNameByVariable(var_jb1_2_1_var));
                    //z03
                    SetRow(Newrow, "z03", jb1table_nodj.Rows[i],
                        GetDataColumnNameByVariable(var_jb1_3_1_var));
                    //z04
                    SetRow(Newrow, "z04", jb1table_nodj.Rows[i],
                        GetDataColumnNameByVariable(var_jb1_4_1_var));

                    // CompleteRow is called only after z01 to z04 are set, and before the row is
                    // added to the table.
                    CompleteRow(Newrow, IndicatorCount);
                    dt.Rows.Add(Newrow);
                }
            }
            else
            {
                // When the query returns null or no rows, one placeholder row for the current
                // region is still added, so the table is never left empty and the method reports
                // success in both branches.
                DataRow Newrow = dt.NewRow();
                Newrow["xuhao"] = 1;
                Newrow["dqdm"] = RegionCode;
                Newrow["lsjbdm"] = lsjbdm;

                CompleteRow(Newrow, IndicatorCount);
                dt.Rows.Add(Newrow);

                return true;
            }

            return true;
        }
    }
}
