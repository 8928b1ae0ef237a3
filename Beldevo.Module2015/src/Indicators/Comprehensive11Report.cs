/*
 * Builds the data tables for the z11 indicator report and for its ZF counterpart. The constructor
 * registers each output table in two dictionaries keyed "name$level": leaf entries carry a
 * relation code and are filled from registration data, while total entries list the keys they
 * combine. GetZBData_ex first loads the two registration tables into DJDataTable. It then walks
 * both dictionaries, creating each table, filling it through CreateDataZ/CreateDataZF or
 * CreateDataByAdd, and storing it in DataSave under the same key. The fill methods place one value
 * array per report row; each array comes from filtering a registration table and summing the
 * matched rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using Beldevo.Model;
using System.Windows.Controls;
using IxvoLia.BusinessRelatedControl;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 综11表
    /// </summary>
    public class Comprehensive11Report : ZBBase
    {


        /// <summary>
        /// Logger bound to this class; GetZBData_ex writes any exception it catches here before
        /// returning false.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(Comprehensive11Report));

        #region 构造函数

        /// <summary>
        /// Fills ZbbuildinfoZ and ZbbuildinfoZF. Each key is the entry's table name, '$' and its
        /// level code, which is the same string GetZBData_ex later builds for DataSave, so the two
        /// must stay in step.
        /// </summary>
        public Comprehensive11Report(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            IndicatorCode = "z11";
            //编码表
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            // Leaf entries (last argument true) pair a table name and level with a relation code;
            // level "1" takes an lsgxdm1x code and level "2" the matching lsgxdm2x code. z11_3 has
            // only a level "2" entry.
            ZbbuildinfoZ.Add("z11_1_1$1", new ZBInfodetial("z11_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZ.Add("z11_1_1$2", new ZBInfodetial("z11_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZ.Add("z11_1_2$1", new ZBInfodetial("z11_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZ.Add("z11_1_2$2", new ZBInfodetial("z11_1_2", "2", lsgxdm22, true));
            ZbbuildinfoZ.Add("z11_2$1", new ZBInfodetial("z11_2", "1", lsgxdm14, true));
            ZbbuildinfoZ.Add("z11_2$2", new ZBInfodetial("z11_2", "2", lsgxdm24, true));
            ZbbuildinfoZ.Add("z11_3$2", new ZBInfodetial("z11_3", "2", lsgxdm25, true));
            //汇总
            List<string> listsum = new List<string>();
            listsum.Add("z11_1_1$1");
            listsum.Add("z11_1_1$2");
            ZbbuildinfoZ.Add("z11_1_1$0", new ZBInfodetial("z11_1_1", "0", listsum, false));
            // One list object serves every total; it is cleared after each Add so the next total
            // starts with no keys.
            listsum.Clear();
            listsum.Add("z11_1_2$1");
            listsum.Add("z11_1_2$2");
            ZbbuildinfoZ.Add("z11_1_2$0", new ZBInfodetial("z11_1_2", "0", listsum, false));
            listsum.Clear();
            listsum.Add("z11_2$1");
            listsum.Add("z11_2$2");
            ZbbuildinfoZ.Add("z11_2$0", new ZBInfodetial("z11_2", "0", listsum, false));
            listsum.Clear();
            listsum.Add("z11_1_1$1");
            listsum.Add("z11_1_2$1");
            ZbbuildinfoZ.Add("z11_1$1", new ZBInfodetial("z11_1", "1", listsum, false));
            listsum.Clear();
            listsum.Add("z11_1_1$2");
            listsum.Add("z11_1_2$2");
            ZbbuildinfoZ.Add("z11_1$2", new ZBInfodetial("z11_1", "2", listsum, false));
            listsum.Clear();
            listsum.Add("z11_1$1");
            listsum.Add("z11_1$2");
            ZbbuildinfoZ.Add("z11_1$0", new ZBInfodetial("z11_1", "0", listsum, false));
            listsum.Clear();
            listsum.Add("z11_1$1");
            listsum.Add("z11_2$1");
            ZbbuildinfoZ.Add("z11$1", new ZBInfodetial("z11", "1", listsum, false));
            listsum.Clear();
            listsum.Add("z11_1$2");
            listsum.Add("z11_2$2");
            listsum.Add("z11_3$2");
            ZbbuildinfoZ.Add("z11$2", new ZBInfodetial("z11", "2", listsum, false));
            listsum.Clear();
            listsum.Add("z11$1");
            listsum.Add("z11$2");
            ZbbuildinfoZ.Add("z11$0", new ZBInfodetial("z11", "0", listsum, false));
            listsum.Clear();
            //编码表飞
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZF.Add("z11_1_1f$1", new ZBInfodetial("z11_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZF.Add("z11_1_1f$2", new ZBInfodetial("z11_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZF.Add("z11_1_2f$1", new ZBInfodetial("z11_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZF.Add("z11_1_2f$2", new ZBInfodetial("z11_1_2f", "2", lsgxdm22, true));
            ZbbuildinfoZF.Add("z11_2f$1", new ZBInfodetial("z11_2f", "1", lsgxdm14, true));
            ZbbuildinfoZF.Add("z11_2f$2", new ZBInfodetial("z11_2f", "2", lsgxdm24, true));
            ZbbuildinfoZF.Add("z11_3f$2", new ZBInfodetial("z11_3f", "2", lsgxdm25, true));
            //汇总          
            listsum.Add("z11_1_1f$1");
            listsum.Add("z11_1_1f$2");
            ZbbuildinfoZF.Add("z11_1_1f$0", new ZBInfodetial("z11_1_1f", "0", listsum, false));
            listsum.Clear();
            listsum.Add("z11_1_2f$1");
            listsum.Add("z11_1_2f$2");
            ZbbuildinfoZF.Add("z11_1_2f$0", new ZBInfodetial("z11_1_2f", "0", listsum, false));
            listsum.Clear();
            listsum.Add("z11_2f$1");
            listsum.Add("z11_2f$2");
            ZbbuildinfoZF.Add("z11_2f$0", new ZBInfodetial("z11_2f", "0", listsum, false));
            listsum.Clear();
            listsum.Add("z11_1_1f$1");
            listsum.Add("z11_1_2f$1");
            ZbbuildinfoZF.Add("z11_1f$1", new ZBInfodetial("z11_1f", "1", listsum, false));
            listsum.Clear();
            listsum.Add("z11_1_1f$2");
            listsum.Add("z11_1_2f$2");
            ZbbuildinfoZF.Add("z11_1f$2", new ZBInfodetial("z11_1f", "2", listsum, false));
            listsum.Clear();
            listsum.Add("z11_1f$1");
            listsum.Add("z11_1f$2");
            ZbbuildinfoZF.Add("z11_1f$0", new ZBInfodetial("z11_1f", "0", listsum, false));
            listsum.Clear();
            listsum.Add("z11_1f$1");
            listsum.Add("z11_2f$1");
            ZbbuildinfoZF.Add("z11f$1", new ZBInfodetial("z11f", "1", listsum, false));
            listsum.Clear();
            listsum.Add("z11_1f$2");
            listsum.Add("z11_2f$2");
            listsum.Add("z11_3f$2");
            ZbbuildinfoZF.Add("z11f$2", new ZBInfodetial("z11f", "2", listsum, false));
            listsum.Clear();
            listsum.Add("z11f$1");
            listsum.Add("z11f$2");
            ZbbuildinfoZF.Add("z11f$0", new ZBInfodetial("z11f", "0", listsum, false));
            listsum.Clear();
            listsum = null;
        }
        #endregion

        #region 获取数据


        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns>可否生成报表</returns>
        protected override Boolean GetZBData_ex()
        {
            // GetJBDJData runs first because the fill helpers read the DJDataTable it replaces.
            // The method returns false as soon as a table cannot be created or filled, or when any
            // exception is thrown; a duplicate DataSave key or an out-of-range slot index ends in
            // the catch the same way. DataSave is replaced on each call, so tables from an earlier
            // run are not kept.
            try
            {
                //首先获取基本信息及平台生成数据 前置准备   
                if (!GetJBDJData())
                {
                    return false;
                }
                //构建数据
                DataSave = new Dictionary<string, System.Data.DataTable>();
                //主表
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    DataTable dt = null;
                    // Main tables get IndicatorCount columns, and the same count goes to the fill
                    // methods as the value array length minus one.
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, IndicatorCount, out dt))
                    {
                        return false;
                    }
                    // Buildway true marks a leaf read from registration data through its
                    // RelationCode; false marks a total built from the keys in Addtablename.
                    if (ZbbuildinfoZ[key].Buildway)
                    {
                        if (!CreateDataZ(
                            ZbbuildinfoZ[key].Tablenamedetial,
                            ZbbuildinfoZ[key].LevelCode,
                            IndicatorCount,
                            ZbbuildinfoZ[key].RelationCode,
                            ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(
                            ZbbuildinfoZ[key].Tablenamedetial,
                            ZbbuildinfoZ[key].LevelCode,
                            IndicatorCount,
                            ZbbuildinfoZ[key].Addtablename,
                            ref dt
                        ))
                        {
                            return false;
                        }
                    }
                    if (dt == null)
                    {
                        return false;
                    }
                    else
                    {
                        // Table name, '$' and level reproduce the constructor's key, for example
                        // "z11_1_1$1".
                        DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, dt);
                    }
                }
                //飞主表
                foreach (string key in ZbbuildinfoZF.Keys)
                {
                    DataTable dt = null;
                    // ZF tables use IndicatorFormulaCount instead of IndicatorCount and are filled
                    // by CreateDataZF, whose row layout differs from CreateDataZ.
                    if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, IndicatorFormulaCount, out dt))
                    {
                        return false;
                    }
                    if (ZbbuildinfoZF[key].Buildway)
                    {
                        if (!CreateDataZF(
                            ZbbuildinfoZF[key].Tablenamedetial,
                            ZbbuildinfoZF[key].LevelCode,
                            IndicatorFormulaCount,
                            ZbbuildinfoZF[key].RelationCode,
                            ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(
                            ZbbuildinfoZF[key].Tablenamedetial,
                            ZbbuildinfoZF[key].LevelCode,
                            IndicatorFormulaCount,
                            ZbbuildinfoZF[key].Addtablename,
                            ref dt
                        ))
                        {
                            return false;
                        }
                    }
                    if (dt == null)
                    {
                        return false;
                    }
                    else
                    {
                        DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, dt);
                    }
                }
                // Reached only when every entry of both maps produced a non-null table.
                return true;
            }
            catch (Exception exp)
            {
                log.Error("获取综11表数据出现错误", exp);
                return false;
            }
        }
        #endregion


        #region 主表 附表部分 获取数据的方法 起始点

        /// <summary>
        ///  主表 附表部分 获取数据的方法 起始点
        /// </summary>    
        /// <returns></returns>
        private Boolean GetJBDJData()
        {
            // Loads the two registration tables for RegionCode over Conn. The results are stored
            // even when null, and the fill helpers test for null before calling Select. The method
            // returns true whatever the queries return.
            j1_4table = ZbDataAccess.SelectDJB(j1_4djname, RegionCode, Conn);

            j2_4table = ZbDataAccess.SelectDJB(j2_4djname, RegionCode, Conn);

            // Keyed by the names the helpers use for lookup, so indexing by j1_4djname and
            // j2_4djname succeeds once this has run.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_4djname, j1_4table);
            DJDataTable.Add(j2_4djname, j2_4table);
            return true;
        }


        #endregion


        #region  综11

        /// <summary>
        /// 主表中 高校附校
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            // Rows 4 to 7 come from the j1_4 table and rows 9 to 32 from the j2_4 table. Rows 1,
            // 2, 3, 8, 14, 15, 21 and 25 are left to the AddByrow calls below.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm111, number), lsjbdm, 4);
            // Row 5 combines two category codes with OrOperator. Row 6 repeats one of them alone,
            // so its rows fall within row 5's filter, and row 6 stays out of the total in row 3.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm12, number), lsjbdm, 7);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm21, "", number), lsjbdm, 9);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, "", number), lsjbdm, 10);
            // Rows with cxfldmnot11 add a third ANDed clause to the filter of the row above them,
            // giving a subset of it. Such rows (11, 17, 19, 23, 29) are never listed in an
            // AddByrow call, so nothing is counted twice.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm23, "", number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm24, "", number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, "", number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 17);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, "", number), lsjbdm, 18);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, cxfldmnot11, number), lsjbdm, 19);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm42, "", number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, "", number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm62, "", number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm71, "", number), lsjbdm, 26);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm72, "", number), lsjbdm, 27);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, "", number), lsjbdm, 28);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 29);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm91, "", number), lsjbdm, 30);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm92, "", number), lsjbdm, 31);
            // Row 32 matches any of five category codes joined with OrOperator.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, "", number), lsjbdm, 32);

            // Targets are built in an order that fills each source first: row 3 before row 2 lists
            // it, row 15 before row 14, and every child of row 1 before the final call.
            List<int> listC = new List<int>();

            listC.Add(4);
            listC.Add(5);
            AddByrow(ref dt, 3, lsjbdm, listC);
            listC.Clear();
            listC.Add(16);
            listC.Add(18);
            AddByrow(ref dt, 15, lsjbdm, listC);
            listC.Clear();
            listC.Add(3);
            listC.Add(7);
            AddByrow(ref dt, 2, lsjbdm, listC);
            listC.Clear();
            listC.Add(9);
            listC.Add(10);
            listC.Add(12);
            listC.Add(13);
            AddByrow(ref dt, 8, lsjbdm, listC);
            listC.Clear();
            listC.Add(15);
            listC.Add(20);
            AddByrow(ref dt, 14, lsjbdm, listC);
            listC.Clear();
            listC.Add(22);
            listC.Add(24);
            AddByrow(ref dt, 21, lsjbdm, listC);
            listC.Clear();
            listC.Add(26);
            listC.Add(27);
            AddByrow(ref dt, 25, lsjbdm, listC);
            listC.Clear();
            listC.Add(2);
            listC.Add(8);
            listC.Add(14);
            listC.Add(21);
            listC.Add(25);
            listC.Add(28);
            listC.Add(30);
            listC.Add(31);
            listC.Add(32);
            // Row 1 takes the subtotal rows 2, 8, 14, 21 and 25, plus rows 28, 30, 31 and 32,
            // which have no subtotal.
            AddByrow(ref dt, 1, lsjbdm, listC);
            listC.Clear();
            listC = null;
            return true;
        }
        /// <summary>
        /// 飞主表中 高校附校
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            // Uses the same source methods as CreateDataZ with a different row layout. Rows 4 to
            // 7, 10 to 16 and 19 to 26 are filled directly, and rows 1, 2, 3, 8, 9, 17 and 18 come
            // from AddByrow.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm111, number), lsjbdm, 4);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm12, number), lsjbdm, 7);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm21, "", number), lsjbdm, 10);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, "", number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm23, "", number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm24, "", number), lsjbdm, 14);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, "", number), lsjbdm, 15);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 16);

            // Here row 19 uses xxlbdm413 alone, where CreateDataZ combined it with xxlbdm416.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413, "", number), lsjbdm, 19);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413, cxfldmnot11, number), lsjbdm, 20);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, "", number), lsjbdm, 21);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 22);

            // Row 23 reads xxlbdm7, where CreateDataZ read xxlbdm71 and xxlbdm72 into separate
            // rows.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm7, "", number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, "", number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);

            // Row 26 collects ten category codes joined with OrOperator, including xxlbdm91 and
            // xxlbdm92, which CreateDataZ kept in rows of their own.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm62 + OrOperator + xxlbdm421 + OrOperator + xxlbdm422 + OrOperator + xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941 + OrOperator + xxlbdm91 + OrOperator + xxlbdm92, "", number), lsjbdm, 26);
            List<int> listC = new List<int>();

            listC.Add(4);
            listC.Add(5);
            AddByrow(ref dt, 3, lsjbdm, listC);
            listC.Clear();
            listC.Add(3);
            listC.Add(7);
            AddByrow(ref dt, 2, lsjbdm, listC);
            listC.Clear();
            listC.Add(10);
            listC.Add(11);
            listC.Add(13);
            listC.Add(14);
            // Row 9 sums rows 10, 11, 13 and 14 and leaves out row 12, which narrows row 11 by
            // cxfldmnot11.
            AddByrow(ref dt, 9, lsjbdm, listC);
            listC.Clear();
            // Row 8 lists row 9, so it comes after the call that builds row 9.
            listC.Add(9);
            listC.Add(15);
            AddByrow(ref dt, 8, lsjbdm, listC);
            listC.Clear();
            // Row 17 gathers the unrestricted rows 19, 21 and 23, and row 18 the matching
            // cxfldmnot11 rows 20 and 22. Neither row 18 nor row 16 is part of row 1.
            listC.Add(19);
            listC.Add(21);
            listC.Add(23);
            AddByrow(ref dt, 17, lsjbdm, listC);
            listC.Clear();
            listC.Add(20);
            listC.Add(22);
            AddByrow(ref dt, 18, lsjbdm, listC);
            listC.Clear();
            // Row 1 = rows 2 + 8 + 17 + 24 + 26. Row 25, the cxfldmnot11 share of row 24, is not
            // added.
            listC.Add(2);
            listC.Add(8);
            listC.Add(17);
            listC.Add(24);
            listC.Add(26);
            AddByrow(ref dt, 1, lsjbdm, listC);
            listC.Clear();
            listC = null;
            return true;
        }


        #endregion

        #region 主表 附表对应方法


        /// <summary>
        /// 主表 附表对应方法
        /// </summary>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string lsgxdm, string xxlbdm, int number)
        {
            // Filter expression for DataTable.Select: the relation code and the category code are
            // each wrapped in leftbra/rightbra and joined by and. A multi-code category built with
            // OrOperator therefore stays grouped inside its brackets.
            string index = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            // Index 0 is never written and stays 0. Slots run up to number, so number must be at
            // least 15; otherwise the writes below throw, and GetZBData_ex catches that and
            // returns false.
            double[] datadouble = new double[number + 1];
            //清空
            for (int k = 0; k < number + 1; k++)
            {
                datadouble[k] = 0;
            }
            DataRow dr = null;

            // Without the j1_4 table dr stays null and an all-zero array is returned, as it is
            // when SumDataRow returns null.
            if (DJDataTable[j1_4djname] != null)
            {

                DataRow[] rows = DJDataTable[j1_4djname].Select(index);
                dr = SumDataRow(rows);
            }


            if (dr == null)
            {
                return datadouble;
            }
            datadouble[1] = 0;
            datadouble[8] = 0;
            datadouble[13] = 0;

            // Slots 2-7, 9-12 and 14-15 come from the matching columns of the summed row; any slot
            // past 15 stays 0.
            datadouble[2] = GetRowData(dr, var_j1_4_2_1_var);
            datadouble[3] = GetRowData(dr, var_j1_4_3_1_var);
            datadouble[4] = GetRowData(dr, var_j1_4_4_1_var);
            datadouble[5] = GetRowData(dr, var_j1_4_5_1_var);
            datadouble[6] = GetRowData(dr, var_j1_4_6_1_var);
            datadouble[7] = GetRowData(dr, var_j1_4_7_1_var);

            datadouble[9] = GetRowData(dr, var_j1_4_9_1_var);
            datadouble[10] = GetRowData(dr, var_j1_4_10_1_var);
            datadouble[11] = GetRowData(dr, var_j1_4_11_1_var);
            datadouble[12] = GetRowData(dr, var_j1_4_12_1_var);

            datadouble[14] = GetRowData(dr, var_j1_4_14_1_var);
            datadouble[15] = GetRowData(dr, var_j1_4_15_1_var);


            // Subtotals are computed after the reads: slot 1 = slots 2..7, slot 8 = slots 9..12,
            // slot 13 = 14 + 15. For example, slots 2..7 holding 3, 0, 1, 2, 0, 4 give slot 1 =
            // 10.
            datadouble[1] = datadouble[2] + datadouble[3] + datadouble[4] + datadouble[5] + datadouble[6] + datadouble[7];
            datadouble[8] = datadouble[9] + datadouble[10] + datadouble[11] + datadouble[12];
            datadouble[13] = datadouble[14] + datadouble[15];
            return datadouble;
        }

        /// <summary>
        /// Same layout and subtotals as CreateDataGaoXiaobylsgxdm_xxlbdm, but it reads the j2_4
        /// table with its var_j2_4 columns and can narrow the filter by a third code.
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            string index = string.Empty;
            // An empty cxfldm keeps the two-clause filter. A value such as cxfldmnot11 is ANDed on
            // as a third bracketed clause, so the result is a subset of the two-clause match for
            // the same codes.
            if (cxfldm != string.Empty)
            {
                index = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                index = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            }
            double[] datadouble = new double[number + 1];
            //清空
            for (int k = 0; k < number + 1; k++)
            {
                datadouble[k] = 0;
            }
            DataRow dr = null;

            // A null j2_4 table yields the all-zero array.
            if (DJDataTable[j2_4djname] != null)
            {

                DataRow[] rows = DJDataTable[j2_4djname].Select(index);
                dr = SumDataRow(rows);
            }


            if (dr == null)
            {
                return datadouble;
            }
            datadouble[1] = 0;
            datadouble[8] = 0;
            datadouble[13] = 0;
            datadouble[2] = GetRowData(dr, var_j2_4_2_1_var);
            datadouble[3] = GetRowData(dr, var_j2_4_3_1_var);
            datadouble[4] = GetRowData(dr, var_j2_4_4_1_var);
            datadouble[5] = GetRowData(dr, var_j2_4_5_1_var);
            datadouble[6] = GetRowData(dr, var_j2_4_6_1_var);
            datadouble[7] = GetRowData(dr, var_j2_4_7_1_var);

            datadouble[9] = GetRowData(dr, var_j2_4_9_1_var);
            datadouble[10] = GetRowData(dr, var_j2_4_10_1_var);
            datadouble[11] = GetRowData(dr, var_j2_4_11_1_var);
            datadouble[12] = GetRowData(dr, var_j2_4_12_1_var);

            datadouble[14] = GetRowData(dr, var_j2_4_14_1_var);
            datadouble[15] = GetRowData(dr, var_j2_4_15_1_var);


            // Fills the same subtotal slots 1, 8 and 13 as the j1_4 reader, so arrays from both
            // sources have the same slot layout when Addrow places them.
            datadouble[1] = datadouble[2] + datadouble[3] + datadouble[4] + datadouble[5] + datadouble[6] + datadouble[7];
            datadouble[8] = datadouble[9] + datadouble[10] + datadouble[11] + datadouble[12];
            datadouble[13] = datadouble[14] + datadouble[15];
            return datadouble;
        }
        #endregion


    }
}
