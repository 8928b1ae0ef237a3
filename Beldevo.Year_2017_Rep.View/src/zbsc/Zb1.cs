/*
 * Builds the data tables for the zb1 report. The static constructor registers three entries: two
 * filled by querying source data with different lsgxdm values, and a third, flagged false, that
 * carries the keys of the other two and is built by adding them. GetZBData_ex walks the entries,
 * creates a table for each, fills it with CreateDataZ or the base class's CreateDataByAdd, and
 * stores it in DataSave. Any failed step or exception ends the run with false, and the exception
 * is logged.
 */
using System;
using System.Collections.Generic;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.Common;
using System.Data;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Windows.Controls;
using System.Windows;
using log4net;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    public class Zb1 : ZBBase
    {
        /// <summary>
        /// Static and shared by every Zb1 instance; the constructor points the base class's
        /// ZbbuildinfoZ at it.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
        static Zb1()
        {
            // Keys join a name and a code with '$'; the last argument is the build flag that
            // GetZBData_ex checks to choose how the table is filled.
            ZbbuildinfoZlocal.Add("zb1$1", new ZBInfodetial("zb1", "1", lsgxdm12Zb, true));
            ZbbuildinfoZlocal.Add("zb1$2", new ZBInfodetial("zb1", "2", lsgxdm22Zb, true));
            List<string> adlist = new List<string>();
            adlist.Add("zb1$1");
            adlist.Add("zb1$2");
            ZbbuildinfoZlocal.Add("zb1$0", new ZBInfodetial("zb1", "0", adlist, false));
        }

        ILog log = log4net.LogManager.GetLogger(typeof(Zb1));

        public Zb1(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null) :
         base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            ZBBH = "zb1";
            ZbbuildinfoZ = ZbbuildinfoZlocal;
        }

        protected override bool GetZBData_ex()
        {
            try
            {
                // Replaced on every call, so earlier results are dropped; if a step fails, the
                // tables built so far stay in it.
                DataSave = new Dictionary<string, DataTable>();
                foreach (string zbvl in ZbbuildinfoZ.Keys)
                {

                    DataTable dt = null;
                    // A failed CreateTable or build method stops the loop at once and returns
                    // false.
                    if (!CreateTable(ZbbuildinfoZ[zbvl].Tablenamedetial, Znum, out dt))
                    {
                        return false;
                    }
                    if (ZbbuildinfoZ[zbvl].Buildway)//生成方式
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[zbvl].Tablenamedetial, ZbbuildinfoZ[zbvl].Lsjbdm, Znum, ZbbuildinfoZ[zbvl].Lsgxdm, ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZ[zbvl].Tablenamedetial, ZbbuildinfoZ[zbvl].Lsjbdm, Znum, ZbbuildinfoZ[zbvl].Addtablename, ref dt))
                        {
                            return false;
                        }

                    }
                    if (dt == null)
                    {
                        return false;
                    }
                    // Keyed as table name, '$', code; a duplicate key makes Add throw, which the
                    // catch turns into false.
                    DataSave.Add(ZbbuildinfoZ[zbvl].Tablenamedetial + "$" + ZbbuildinfoZ[zbvl].Lsjbdm, dt);
                }
            }
            catch (Exception ex)
            {
                log.Error("获取综补1表数据出现错误", ex);
                return false;
            }
            return true;
        }

        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            // The four source columns queried here are copied one to one into z01 to z04 of each
            // new row.
            List<string> columList = new List<string>()
            {
                GetDataColumnNameByVariable(var_jb1_1_1_var),
                GetDataColumnNameByVariable(var_jb1_2_1_var),
                GetDataColumnNameByVariable(var_jb1_3_1_var),
                GetDataColumnNameByVariable(var_jb1_4_1_var)
            };
            // For GuoLulevel "0" or "1" the query uses only DQDM and lsgxdm; for other levels the
            // seven filter properties are passed when IsXZHZ is set, and nulls otherwise.
            if (GuoLulevel == "0" || GuoLulevel == "1")
            {
                jb1table_nodj = dalzb.SelectData_nodj(DQDM, jb1_name, columList, Conn, lsgxdm);
            }
            else
            {
                if (IsXZHZ)
                {
                    jb1table_nodj = dalzb.SelectData_nodj(DQDM, jb1_name, columList, Conn, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, lsgxdm);
                }
                else
                {
                    jb1table_nodj = dalzb.SelectData_nodj(DQDM, jb1_name, columList, Conn, null, null, null, null, null, null, null, lsgxdm);
                }
            }
            if (jb1table_nodj != null && jb1table_nodj.Rows.Count > 0)
            {
                //生成

                int xuhao = 1;
                // Rows are numbered in xuhao from 1 in source order, each keeping its own source
                // dqdm and the shared lsjbdm and DWDM.
                for (int i = 0; i < jb1table_nodj.Rows.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    dr["xuhao"] = xuhao;
                    xuhao++;
                    string dqdmtemp = jb1table_nodj.Rows[i]["dqdm"].ToString();
                    dr["dqdm"] = dqdmtemp;
                    dr["lsjbdm"] = lsjbdm;
                    dr["dwdm"] = DWDM;
                    SetRow(dr, "z01", jb1table_nodj.Rows[i], GetDataColumnNameByVariable(var_jb1_1_1_var));
                    SetRow(dr, "z02", jb1table_nodj.Rows[i], GetDataColumnNameByVariable(var_jb1_2_1_var));
                    SetRow(dr, "z03", jb1table_nodj.Rows[i], GetDataColumnNameByVariable(var_jb1_3_1_var));
                    SetRow(dr, "z04", jb1table_nodj.Rows[i], GetDataColumnNameByVariable(var_jb1_4_1_var));
                    CompleteRow(dr, Znum);
                    dt.Rows.Add(dr);
                }
            }
            else
            {
                // With no source rows, one row with xuhao 1 and this object's DQDM is still added,
                // so the table always ends up with at least one row.
                DataRow dr = dt.NewRow();
                dr["xuhao"] = 1;
                dr["dqdm"] = DQDM;
                dr["lsjbdm"] = lsjbdm;
                dr["dwdm"] = DWDM;
                CompleteRow(dr, Znum);
                dt.Rows.Add(dr);
                return true;
            }

            return true;
        }
    }
}
