/*
 * Builds the zb1 supplementary tables for levels 1, 2 and 0 from the jb1 source data. Levels 1 and
 * 2 are filled by querying jb1 with a subordination code taken from ZBBase. Level 0 is registered
 * with the keys of the other two entries and is built through CreateDataByAdd instead of a query.
 * GetZBData_ex creates each table, chooses the builder from Buildway and stores the result in
 * DataSave under "zb1$" plus the level.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Collections.Generic;
using IxvoLia.Configuration;
using log4net;

namespace IxvoLia.View.Indicators
{
    /// <summary>
    /// 综补1 表_补充表
    /// </summary>
    public class SupplementTable1 : ZBBase
    {
        /// <summary>
        /// This static field is shared by all instances and hides the base member of the same name.
        /// </summary>
        protected new static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        static SupplementTable1()
        {
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            // Entries 1 and 2 carry lsgxdm12Zb and lsgxdm22Zb, which reach CreateDataZ as its
            // lsgxdm argument.
            ZbbuildinfoZlocal.Add("zb1$1", new ZBInfodetial("zb1", "1", ZBBase.lsgxdm12Zb, true));
            ZbbuildinfoZlocal.Add("zb1$2", new ZBInfodetial("zb1", "2", ZBBase.lsgxdm22Zb, true));
            // The list names the keys of the level 1 and level 2 entries. These are given to the
            // level 0 entry in place of a subordination code.
            List<string> list = new List<string>();
            list.Add("zb1$1");
            list.Add("zb1$2");
            ZbbuildinfoZlocal.Add("zb1$0", new ZBInfodetial("zb1", "0", list, false));
        }
        /// <summary>
        /// 日志句柄
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(SupplementTable1));
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dqdm">地区</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="levelnumber">地区级别</param>
        /// <param name="znum">指标个数</param>
        /// <param name="znumf">非调查指标个数</param>
        /// <param name="tablename">表名</param>
        /// <param name="tablenamef">非调查表名</param>
        /// <param name="dwdm">单位代码</param>
        public SupplementTable1(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            // The instance uses the shared zb1 entries, so GetZBData_ex iterates all three.
            this.IndicatorCode = "zb1";
            this.ZbbuildinfoZ = ZbbuildinfoZlocal;
        }

        /// <summary>
        /// There is no LevelNumber check here, so the tables are built at any level.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                // A new dictionary is made on each call. A duplicate key throws, and the catch
                // turns it into false.
                DataSave = new Dictionary<string, DataTable>();
                foreach (string indexstring in ZbbuildinfoZ.Keys)
                {
                    DataTable dt = null;
                    if (!CreateTable(ZbbuildinfoZ[indexstring].Tablenamedetial, ZColumnCount, out dt))
                    {
                        return false;
                    }
                    // When Buildway is true the table is filled by the jb1 query. When it is
                    // false, CreateDataByAdd builds it from Addtablename.
                    if (ZbbuildinfoZ[indexstring].Buildway)
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[indexstring].Tablenamedetial, ZbbuildinfoZ[indexstring].Lsjbdm, ZColumnCount, ZbbuildinfoZ[indexstring].Lsgxdm, ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZ[indexstring].Tablenamedetial, ZbbuildinfoZ[indexstring].Lsjbdm, ZColumnCount, ZbbuildinfoZ[indexstring].Addtablename, ref dt))
                        {
                            return false;
                        }
                    }
                    if (dt == null)
                    {
                        return false;
                    }
                    // The keys come out as "zb1$1", "zb1$2" and "zb1$0".
                    DataSave.Add(ZbbuildinfoZ[indexstring].Tablenamedetial + "$" + ZbbuildinfoZ[indexstring].Lsjbdm, dt);
                }
                return true;
            }
            catch (Exception e)
            {
                // Every exception is logged and reported as false. Tables already stored stay in
                // DataSave.
                log.Error("获取综补1表数据出现错误", e);
                return false;
            }
        }

        /// <summary>
        /// 按机构类型获取数据
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="lsjbdm">级别代码</param>
        /// <param name="number">列数</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="dt">数据</param>
        /// <returns>成功则返回True</returns>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            // jb1 items 1 to 4 are resolved to column names. Their order matches z01 to z04.
            List<string> list = new List<string>();
            list.Add(GetDataColumnNameByVariable(ZBBase.var_jb1_1_1_var));
            list.Add(GetDataColumnNameByVariable(ZBBase.var_jb1_2_1_var));
            list.Add(GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var));
            list.Add(GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var));
            
            // When GuoLulevel is "0" or "1", the shorter overload is used, filtering only by
            // lsgxdm and ignoring any township filters.
            if (ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1")
            {
                jb1table_nodj = IndicatorDal.SelectData_nodj(RegionCode, jb1_name, list, Conn, lsgxdm);
            }
            else
            {
                if (IsTownshipSummary)
                {
                    // A township summary adds the seven region filters ahead of lsgxdm.
                    jb1table_nodj = IndicatorDal.SelectData_nodj(RegionCode, jb1_name, list, Conn, AdministrativeDivision, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, lsgxdm);
                }
                else
                {
                    jb1table_nodj = IndicatorDal.SelectData_nodj(RegionCode, jb1_name, list, Conn, null, null, null, null, null, null, null, lsgxdm);
                }
            }
            // A non-empty result produces one numbered row per source row, in query order.
            if (jb1table_nodj != null && jb1table_nodj.Rows.Count > 0)
            {
                int x = 1;//xuhao,无实际意义
                for (int i = 0; i < jb1table_nodj.Rows.Count; i++)
                {
                    DataRow rownew = dt.NewRow();
                    rownew["xuhao"] = x; x++;
                    string strdqdm = jb1table_nodj.Rows[i]["dqdm"].ToString();
                    rownew["dqdm"] = strdqdm;
                    // The level comes from the argument, such as "1" or "2". dwdm is the instance
                    // UnitCode on every row, where z9 copies each row's dqdm instead.
                    rownew["lsjbdm"] = lsjbdm;
                    rownew["dwdm"] = UnitCode;
                    SetRow(rownew, "z01", jb1table_nodj.Rows[i], GetDataColumnNameByVariable(ZBBase.var_jb1_1_1_var));
                    SetRow(rownew, "z02", jb1table_nodj.Rows[i], GetDataColumnNameByVariable(ZBBase.var_jb1_2_1_var));
                    SetRow(rownew, "z03", jb1table_nodj.Rows[i], GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var));
                    SetRow(rownew, "z04", jb1table_nodj.Rows[i], GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var));
                    CompleteRow(rownew, ZColumnCount);
                    dt.Rows.Add(rownew);
                }
            }
            else
            {
                // A null or empty result still adds one row for RegionCode. Only the key columns
                // are set before CompleteRow, so the table is never left empty.
                DataRow rownew = dt.NewRow();
                rownew["xuhao"] = 1;
                rownew["dqdm"] = RegionCode;
                rownew["lsjbdm"] = lsjbdm;
                rownew["dwdm"] = UnitCode;
                CompleteRow(rownew, ZColumnCount);
                dt.Rows.Add(rownew);
                return true;
            }
            // Both branches return true. Failures reach GetZBData_ex only as exceptions.
            return true;
        }
    }
}
