/*
 * Builds and fills the summary tables of one region and one level, keyed in DataSave as
 * "tableName$lsjbdm", and hands them to callers through GetSaveData. GetZBData picks a path from
 * LevelNumber, GenerateLevelNum3 and RegionCode, then calls overridable hooks in order:
 * GetZBData_ex, GetZBDataByZBadd, then GetZBDataFinal or GetZBProvinceCityDataFinal.
 * GetZBDataByZBadd sums lower-level rows through ZbDataAccess and then applies per-table
 * adjustments; for "z1" this adds extra query results to fixed rows and rolls child rows up into
 * parent rows. Empty table layouts come from a static, lock-guarded template cache that Clear
 * resets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Beldevo.DataAccess.Zbinfor;
using System.Collections;
using Beldevo.DataAccess;

namespace Beldevo.Module2015.Indicators
{
    // 综表基本类，所有综表继承自该类

    /// <summary>
    /// 综表生成基类
    /// 重命名变量应遵循规则
    /// _djname   _name 
    /// </summary>
    public partial class ZBBase
    {
        #region 需要继承类赋值变量
        //-----------需要继承类赋值的变量--------
        protected string RegionCode = string.Empty;        //地区代码
        protected string RegionName = string.Empty;        //地区名称
        /// <summary>
        /// -2 is only the initial value; the constructor always overwrites it, and the branches
        /// below test for 3, 2, 0, -1 and "less than 2".
        /// </summary>
        protected int LevelNumber = -2;             //层次代码
        protected string TableName = string.Empty;   //综表表名
        protected string TableNamef = string.Empty;  //综表F表表名
        #endregion

        #region 综表表名 对应规范中的变量名
        /// <summary>
        /// Table names used when building or reading summary data; derived classes may overwrite
        /// them because they are protected.
        /// </summary>
        protected string j1_1djname = "j1_1_dj";
        protected string j2_1djname = "j2_1_dj";
        protected string j2_4djname = "j2_4_dj";
        protected string j1_4djname = "j1_4_dj";

        protected string j1_2f1djname = "j1_2f1_dj";
        protected string j1_2f1_name = "j1_2f1";
        protected string j1_3f1djname = "j1_3f1_dj";

        protected string j1_2_name = "j1_2";
        protected string j1_3_name = "j1_3";
        protected string j3_name = "j3";
        protected string j4_name = "j4";

        protected string jb1_name = "jb";
        protected string j1_2djname = "j1_2_dj";
        protected string j2_2djname = "j2_2_dj";


        protected string j1_2f2djname = "j1_2f2_dj";
        protected string TableJ22FDj = "j2_2f_dj";

        protected string j1_2f2_all_z1_z2djname = "j1_2f2_all_dj_z1_z2";
        protected string j2_2f_all_z1_z2djname = "j2_2f_all_dj_z1_z2";
        protected string j2_3f_all_z4djname = "j2_3f_dj_all_z4";
        protected string jb1dj_z1name = "jb1_dj_z1";
        protected string j1_2dj_z1name = "j1_2_dj_z1";
        protected string j2_2dj_z1name = "j2_2_dj_z1";

        protected string j1_2f2dj_z1name = "j1_2f2_dj_z1";
        protected string j2_2fdj_z1name = "j2_2f_dj_z1";
        protected string j1_3f2_all_z4djname = "j1_3f2_all_dj_z4";

        protected string j5_name = "j5";
        protected string z1_name = "z1";

        protected string j1_3djname = "j1_3_dj";
        protected string j1_3f2djname = "j1_3f2_dj";
        protected string j1_3f2dj_z4name = "j1_3f2_dj_z4";

        protected string j2_3djname = "j2_3_dj";
        protected string TableJ23FDj = "j2_3f_dj";
        protected string j2_3fdj_z4name = "j2_3f_dj_z4";

        #endregion

        #region 综表带括号的变量名
        /// <summary>
        /// These variable names start empty and nothing in this class assigns them, so a derived
        /// class must set any of them it relies on.
        /// </summary>
        protected string var_j1_3f1_2_y_var = string.Empty;
        protected string var_j1_3f1_3_y_var = string.Empty;
        protected string var_j1_3f1_4_y_var = string.Empty;
        protected string var_j1_3f1_5_y_var = string.Empty;
        protected string var_j1_3f1_6_y_var = string.Empty;
        protected string var_j1_3f1_7_y_var = string.Empty;
        protected string var_j1_3f1_8_y_var = string.Empty;
        protected string var_j1_3f1_9_y_var = string.Empty;
        protected string var_j1_3f1_10_y_var = string.Empty;
        protected string var_j1_3f1_11_y_var = string.Empty;
        protected string var_j1_3f1_12_y_var = string.Empty;
        protected string var_j1_3f1_13_y_var = string.Empty;
        protected string var_j1_3f1_14_y_var = string.Empty;
        protected string var_j1_3f1_15_y_var = string.Empty;
        protected string var_j1_3f1_16_y_var = string.Empty;
        protected string var_j1_3f1_17_y_var = string.Empty;

        protected string var_j1_3f1_19_y_var = string.Empty;
        protected string var_j1_3f1_20_y_var = string.Empty;
        protected string var_j1_3f1_22_y_var = string.Empty;
        protected string var_j1_3f1_21_y_var = string.Empty;
        protected string var_j1_3f1_23_y_var = string.Empty;
        protected string var_j1_3f1_24_y_var = string.Empty;
        protected string var_j1_3f1_25_y_var = string.Empty;
        protected string var_j1_3f1_26_y_var = string.Empty;
        protected string var_j1_3f1_28_y_var = string.Empty;
        protected string var_j1_3f1_30_y_var = string.Empty;

        #endregion

        /// <summary>
        /// Starting value read through GenerateLevelNum3 in GetZBData, where true selects the
        /// branch that treats level 3 specially.
        /// </summary>
        private bool _GenerateLevelNum3 = true;

        private int DJBBeginnum = 10;

        /// <summary>
        /// 构造函数，传入相关参数，这些都赋予成员变量
        /// </summary>
        public ZBBase(string dqdm, string dqmc,
            int levelnumber,
            int znum, int znumf,
            string tablename, string tablenamef)
        {
            // Only stores the arguments; no data is loaded until GetZBData runs.
            RegionCode = dqdm;
            RegionName = dqmc;
            LevelNumber = levelnumber;
            IndicatorCount = znum;
            IndicatorFormulaCount = znumf;
            TableName = tablename;
            TableNamef = tablenamef;
            // The data-access object is resolved once per instance and used by every query in the
            // summing and z1 adjustment steps.
            ZbDataAccess = DALResolver.Instance.Resolve<IDALZb>();
        }

        #region 基类公共方法

        /// <summary>
        /// 返回保存的一组DataTable
        /// 供主调程序处理，避免重复
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, DataTable> GetSaveData()
        {
            // Returns the field itself, not a copy, so callers see later edits to it; a later
            // summing call in GetZBDataByZBadd swaps in a new dictionary, and references already
            // handed out keep the old one.
            return DataSave;
        }

        /// <summary>
        /// 全国省地县级综表生成函数
        /// if GenerateLevelNum3 is on:
        ///   level number 3: execute GetZBData_ex only
        ///   level number 2 and region code ends with 00000:
        ///     GetZBData_ex, GetZBDataByZBadd (without lower level sum), GetZBDataFinal
        ///   otherwise: GetZBDataByZBadd, GetZBProvinceCityDataFinal
        /// else:
        ///   level number 2: GetZBData_ex, GetZBDataByZBadd (without lower level sum), GetZBDataFinal
        ///   level number &lt; 2: GetZBDataByZBadd, GetZBProvinceCityDataFinal
        ///   otherwise fails
        /// child class implement the interface Get ZB Data EX and override  
        /// </summary>
        /// <returns>获取是否生成成功</returns>
        public virtual bool GetZBData()
        {
            // Every path ends in true or false, and any exception from the hooks is logged with
            // IndicatorCode and turned into false. Each step runs only if the step before it
            // succeeded.
            try
            {
                if (GenerateLevelNum3)
                {
                    if (LevelNumber != 3)
                    {
                        // Example: a level-2 code ending in "00000" takes this branch, while a
                        // level-2 code ending in "00100", or any level such as 0 or -1, takes the
                        // else branch and sums lower-level data.
                        if (LevelNumber == 2 && RegionCode.EndsWith("00000"))
                        { 
                        if (!GetZBData_ex())
                        {
                            return false;
                        }
                        // false skips the lower-level sum, so the special-table adjustments work
                        // on whatever DataSave already holds when this runs.
                        if (!GetZBDataByZBadd(IndicatorCode, false))
                        {
                            return false;
                        }
                        if (!GetZBDataFinal()) //把全部生成任务都移交给这个方法
                        {
                            return false;
                        }
                        }else
                        {
                            //下级上报过来的数据汇总
                            if (!GetZBDataByZBadd(IndicatorCode))
                             {
                                  return false;
                             }
                            if (!GetZBProvinceCityDataFinal()) //把全部生成任务都移交给这个方法
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                    // Level 3 runs only the derived-class hook, so with the base GetZBData_ex,
                    // which returns false, generation reports failure.
                    return GetZBData_ex();
                }
                else
                {
                    // With GenerateLevelNum3 off, level 2 runs the same three steps as the "00000"
                    // branch above, but for every region code.
                    if (LevelNumber == 2)
                    {
                        if (!GetZBData_ex())
                        {
                            return false;
                        }
                        if (!GetZBDataByZBadd(IndicatorCode, false))
                        {
                            return false;
                        }
                        if (!GetZBDataFinal())
                        {
                            return false;
                        }
                        return true;
                    }
                    else if (LevelNumber < 2)
                    {
                        if (!GetZBDataByZBadd(IndicatorCode))
                        {
                            return false;
                        }
                        if (!GetZBProvinceCityDataFinal())
                        {
                            return false;
                        }
                        return true;
                    }
                    else
                    {
                        // Levels above 2 have no path when GenerateLevelNum3 is off.
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // IndicatorCode is placed into the message so the log shows which summary table
                // failed.
                log.Error(string.Format("综表{0}生成错误", IndicatorCode), ex);
                return false;
            }
        }


        /// <summary>
        /// 虚方法，通过继承类 去 实现 扩展此函数逻辑
        /// </summary>
        /// <returns></returns>
        protected virtual bool GetZBData_ex()
        {
            // The base returns false, so every path that calls it fails unless a derived class
            // overrides it.
            return false;
        }

        /// <summary>
        /// 虚方法，通过继承类 去 实现 扩展此函数逻辑
        /// </summary>
        /// <returns></returns>
        protected virtual bool GetZBDataFinal()
        {
            // The base does nothing and reports success, so overriding is optional.
            return true;
        }

        /// <summary>
        /// 虚方法，通过继承类 去 实现 扩展此函数逻辑
        /// </summary>
        /// <returns></returns>
        protected virtual bool GetZBProvinceCityDataFinal()
        {
            // Like GetZBDataFinal, the base is a no-op success used after the lower-level summing
            // path.
            return true;
        }

        /// <summary>
        /// 清空综表模板缓存
        /// </summary>
        public static void Clear()
        {
            // Takes the same SyncRoot lock as GetTableTempleteCache, so a clear cannot interleave
            // with a template lookup or insert; afterwards each name is rebuilt on its next
            // request.
            lock ((tableTempleteCache as ICollection).SyncRoot)
            {
                tableTempleteCache.Clear();
            }
        }

        /// <summary>
        /// Encap get the zb table templete cache by name and number
        /// when name starts with z7 z8 z9 z10 z14 then add column xxdm  
        /// when name starts with z5 then add column zf1 zf2
        /// </summary>
        /// <param name="name">综表名称</param>
        /// <param name="number">综表列数</param>
        /// <returns>返回指定的综表存储空间</returns>
        private static DataTable GetTableTempleteCache(string name, int number)
        {
            // Returns a schema-only copy: DataTable.Clone copies columns but no rows, so callers
            // always start with an empty table and the cached template is never filled.
            try
            {
                lock ((tableTempleteCache as ICollection).SyncRoot)
                {
                    DataTable table1 = null;
                    // The cache is keyed by name only; once a name is cached, later calls return
                    // that layout whatever number they pass.
                    if (tableTempleteCache.ContainsKey(name))
                    {
                        table1 = tableTempleteCache[name].Clone();
                    }
                    else
                    {
                        try
                        {
                            DataTable zbdatatable_new = new DataTable(name);
                            zbdatatable_new.Columns.Add("xuhao", Type.GetType("System.Int32"));
                            zbdatatable_new.Columns.Add("dqdm", Type.GetType("System.String"));
                            zbdatatable_new.Columns.Add("lsjbdm", Type.GetType("System.Int32"));
                            // Numeric columns are zero-padded below 10: number 12 gives z01 to
                            // z09, then z10, z11, z12, which with xuhao, dqdm and lsjbdm makes 15
                            // columns.
                            for (int i = 1; i <= number; i++)
                            {
                                string CN = string.Empty;
                                if (i < 10)
                                {
                                    CN = "z0" + i;
                                }
                                else
                                {
                                    CN = "z" + i;
                                }
                                zbdatatable_new.Columns.Add(CN, Type.GetType("System.Double"));
                            }
                            string qz = name.ToLower();
                            // These are prefix tests on the lowercased name, so for example "Z7a"
                            // also gets the xxdm column.
                            if (qz.StartsWith("z7") || qz.StartsWith("z8") || qz.StartsWith("z9") || qz.StartsWith("z10") || qz.StartsWith("z14"))
                            {
                                zbdatatable_new.Columns.Add("xxdm", Type.GetType("System.String"));
                            }
                            
                            if (qz.StartsWith("z5"))
                            {
                                zbdatatable_new.Columns.Add("zf1", Type.GetType("System.Double"));
                                zbdatatable_new.Columns.Add("zf2", Type.GetType("System.Double"));
                            }
                            // The template is stored before a clone of it is handed out, so the
                            // caller's table and the cached one are separate objects.
                            tableTempleteCache.Add(name, zbdatatable_new);
                            table1 = zbdatatable_new.Clone();
                        }
                        catch (Exception ex)
                        {
                            log.Error("建立综表出现错误", ex);
                        }
                    }
                    // The clone already carries the name; setting it again keeps the returned
                    // TableName equal to the requested name.
                    table1.TableName = name;
                    return table1;
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Create the specified zb by called GetTableTempleteCache(name, number)
        /// if the zb generate success return true else return false
        /// </summary>
        /// <param name="name">综表名称</param>
        /// <param name="number">综表列数</param>
        /// <param name="zb">自定义综表名称</param>
        /// <returns>创建综表成功或失败</returns>
        protected bool CreateTable(string name, int number, out DataTable zb)
        {
            // Fills the out parameter from the template cache and turns a null result into false.
            zb = GetTableTempleteCache(name, number);
            if (zb == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 得到指定综表  By ZBInfor 信息 所需的辅助数据
        /// 数据在这里初始化准备，ZBBase全局使用对应的表
        /// </summary>
        /// <param name="name">综表名称</param>
        /// <param name="sumDataFromLowerLevel">从下级统计数据</param>
        /// <returns>是否取数成功</returns>
        protected bool GetZBDataByZBadd(string name, bool sumDataFromLowerLevel = true)
        {
            try
            {   //先获得下级地区数据 再计算本级数据
                // With summing on, data is rebuilt from lower-level regions; with it off, only the
                // per-table adjustments below run.
                if (sumDataFromLowerLevel)
                {
                    // A fresh dictionary replaces any earlier results, so tables from a previous
                    // call are dropped.
                    DataSave = new Dictionary<string, DataTable>();
                    if (ZbbuildinfoZ != null && ZbbuildinfoZ.Count > 0)
                    {
                        List<ZBInfodetial> li = ZbbuildinfoZ.Values.ToList();

                        // Entries are grouped by detail table name, so each table is queried once
                        // for all of its level codes.
                        string[] tablenamesz = li.Select(itor => itor.Tablenamedetial).Distinct().ToArray();
                        foreach (string tableName in tablenamesz)
                        {
                            // The name match ignores case, and the level codes gathered here
                            // decide which lsjbdm slices are split out of the summed result below.
                            string[] lsjbdms = li.Where(itor => string.Compare(itor.Tablenamedetial, tableName, true) == 0).Select(itor1 => itor1.LevelCode).ToArray();
                            //sum z
                            DataTable dt = ZbDataAccess.SelectSumZB(RegionCode, lsjbdms, IndicatorCount, tableName, Conn);//用地区代码信息与层次代码构建综表
                            // A null result is skipped silently, so that table adds no entries to
                            // DataSave.
                            if (dt != null)
                            {
                                foreach (string lsjbdm in lsjbdms)
                                {
                                    // Builds a filter such as "lsjbdm=3"; the value goes in
                                    // without quotes, so it is compared as a number against the
                                    // Int32 column.
                                    DataRow[] drs = dt.Select(string.Format("lsjbdm={0}", lsjbdm));
                                    DataTable dtt = dt.Clone();
                                    foreach (DataRow dr in drs)
                                    {
                                        // acceptChanges true loads each copied row as Unchanged,
                                        // so the split table carries no pending edits.
                                        dtt.LoadDataRow(dr.ItemArray, true);
                                    }
                                    // Keys look like "z1$3" for table z1 at level code 3. A
                                    // repeated table and level code pair makes Add throw, and the
                                    // outer catch then returns false.
                                    DataSave.Add(tableName + '$' + lsjbdm, dtt);
                                }
                            }
                        }
                    }
                    else
                    {
                        log.Error(string.Format("地区代码:{0} {1}主表为空", RegionCode, IndicatorCode));
                    }
                    // Same split as the main tables, but the summed column count is
                    // IndicatorFormulaCount instead of IndicatorCount.
                    if (ZbbuildinfoZF != null && ZbbuildinfoZF.Count > 0)
                    {
                        List<ZBInfodetial> li = ZbbuildinfoZF.Values.ToList();

                        string[] tablenamesz = li.Select(itor => itor.Tablenamedetial).Distinct().ToArray();
                        foreach (string tableName in tablenamesz)
                        {
                            string[] lsjbdms = li.Where(itor => string.Compare(itor.Tablenamedetial, tableName, true) == 0).Select(itor1 => itor1.LevelCode).ToArray();
                            //sum z
                            DataTable dt = ZbDataAccess.SelectSumZB(RegionCode, lsjbdms, IndicatorFormulaCount, tableName, Conn);
                            if (dt != null)
                            {
                                foreach (string lsjbdm in lsjbdms)
                                {
                                    DataRow[] drs = dt.Select(string.Format("lsjbdm={0}", lsjbdm));
                                    DataTable dtt = dt.Clone();
                                    foreach (DataRow dr in drs)
                                    {
                                        dtt.LoadDataRow(dr.ItemArray, true);
                                    }
                                    DataSave.Add(tableName + '$' + lsjbdm, dtt);
                                }
                            }
                        }
                    }

                    // When neither source gave any data, the error is logged yet true is returned,
                    // and the adjustments below are skipped.
                    if (DataSave == null || DataSave.Count == 0)
                    {
                        log.Error(string.Format("地区代码:{0} {1} 从下级叠加为空", RegionCode, IndicatorCode));
                        return true;
                    }
                }

                //特殊综表处理
                if (name == "z1")
                {
                    // Only exact, case-sensitive names select an adjustment, and at most one of
                    // these tests can match, since the names are all different.
                    AddZ1DataZColumns();
                }
                if (name == "z2")
                {
                    AddZ2DataZColumns();
                }
                if (name == "z3")
                {
                    AddZ3DataZColumns();
                }
                if (name == "z3j")
                {
                    AddZ3JDataZColumns();
                }
                if (name == "z4")
                {
                    AddZ4DataZColumns();
                }
                if (name == "z4a")
                {
                    AddZ4ADataZColumns();
                }
                if (name == "z4b")
                {
                    AddZ4BDataZColumns();
                }
                if (name == "z4c")
                {
                    AddZ4CDataZColumns();
                }
                if (name == "z4j")
                {
                    AddZ4JDataZColumns();
                }
                if (name == "z4ja")
                {
                    AddZ4JADataZColumns();
                }
                if (name == "z4jb")
                {
                    AddZ4JBDataZColumns();
                }
                if (name == "z4jc")
                {
                    AddZ4JCDataZColumns();
                }

                // Reaching here means the summing and any adjustment finished without throwing; a
                // missing DataSave key or an unparsable cell inside an adjustment lands in the
                // catch below.
                return true;
              }
              catch (Exception ex)
             {
                 // Any failure here is logged and returned as false; GetZBData then stops the
                 // remaining steps.
                 log.Error("生成教育部 省 市 综表出现错误", ex);
                 return false;
             }
            
        }

        #endregion

        /// <summary>
        /// Recomputes parent rows through UpdateByrow from lists of child xuhao values, all with
        /// the argument "3". The order matters: rows 4 and 10 are updated before row 3, which lists
        /// them; row 3 before row 2; row 2 before row 1. Reordering the calls would build a parent
        /// from children that are not yet updated.
        /// </summary>
        protected void AddZ1Rows(ref DataTable signdatatable)
        {
            List<int> numList = new List<int>();
            numList.Add(5);
            numList.Add(6);
            numList.Add(7);
            numList.Add(8);
            numList.Add(9);
            // Row 4 is built from rows 5 to 9.
            UpdateByrow(ref signdatatable, 4, "3", numList);

            numList.Clear();
            numList.Add(11);
            numList.Add(12);
            UpdateByrow(ref signdatatable, 10, "3", numList);

            numList.Clear();
            numList.Add(4);
            numList.Add(10);
            // Row 3 depends on rows 4 and 10, which the two calls above have just refreshed.
            UpdateByrow(ref signdatatable, 3, "3", numList);

            numList.Clear();
            numList.Add(3);
            numList.Add(13);
            numList.Add(15);
            numList.Add(16);
            numList.Add(17);
            UpdateByrow(ref signdatatable, 2, "3", numList);

            numList.Clear();
            numList.Add(2);
            numList.Add(18);
            numList.Add(19);
            numList.Add(21);
            numList.Add(23);
            // Row 1 is the top of the nesting and is built last, from row 2 and rows 18, 19, 21
            // and 23.
            UpdateByrow(ref signdatatable, 1, "3", numList);
            numList.Clear();
            numList = null;
        }

        #region 教育部 省 市 综表

        /// <summary>
        /// 对z1综表生成进一步补充逻辑处理
        /// 在指定行的 z05 z06 上加上补充取数后重算
        /// z02 = z05 + z08
        /// z03 = z06 + z09 + z10
        /// z01 = z02 + z03
        /// z04 = z05 + z06
        /// 然后按行汇总
        /// </summary>
        protected void AddZ1DataZColumns()
        {
            // Reads DataSave["z1$3"]; if that key is missing, the indexer throws and the caller's
            // catch returns false. Levels other than 0, 2 and -1 leave the table unchanged.
            if (LevelNumber == 0)
            {
                DataTable dtz1_2 = DataSave["z1$3"]; //z1$3
                for (int i = 0; i < dtz1_2.Rows.Count; i++)
                {
                    if (dtz1_2.Rows[i]["xuhao"].ToString() == "12")
                    {
                        string zstr = string.Empty;
                        zstr = dtz1_2.Rows[i]["z05"].ToString();
                        // Cells are read through ToString and double.Parse, so a DBNull cell,
                        // which gives an empty string, throws a FormatException instead of
                        // counting as 0.
                        dtz1_2.Rows[i]["z05"] = double.Parse(zstr) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), Conn);
                        double z11 = double.Parse(dtz1_2.Rows[i]["z05"].ToString());

                        zstr = dtz1_2.Rows[i]["z06"].ToString();
                        dtz1_2.Rows[i]["z06"] = double.Parse(zstr) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), Conn);
                        double z12 = double.Parse(dtz1_2.Rows[i]["z06"].ToString());

                        // "Z08" and "z08" both work because DataTable column lookup falls back to
                        // a case-insensitive match when no exact name exists.
                        double z08 = double.Parse(dtz1_2.Rows[i]["Z08"].ToString());
                        double z09 = double.Parse(dtz1_2.Rows[i]["Z09"].ToString());
                        double z10 = double.Parse(dtz1_2.Rows[i]["Z10"].ToString());

                        // Worked example: z05 = 10, z06 = 20, z08 = 1, z09 = 2 and z10 = 3 give
                        // Z02 = 11, Z03 = 25, Z01 = 36 and Z04 = 30.
                        double z02 = z11 + z08;
                        dtz1_2.Rows[i]["Z02"] = z02;

                        double z03 = z12 + z09 + z10;
                        dtz1_2.Rows[i]["Z03"] = z03;

                        double z01 = z02 + z03;
                        dtz1_2.Rows[i]["Z01"] = z01;

                        double z04 = z11 + z12;
                        dtz1_2.Rows[i]["Z04"] = z04;

                        // Only one row with xuhao 12 is adjusted; the loop stops at the first
                        // match.
                        break;
                    }
                }

                // The roll-up runs after the row 12 edit, so the parent rows 10, 3, 2 and 1
                // include the added values.
                AddZ1Rows(ref dtz1_2);
            }

            // Levels 2 and -1 adjust two rows, 5 and 11, each with the difference of two JB
            // queries: "12" feeds z05 and "22" feeds z06.
            if (LevelNumber == 2 || LevelNumber == -1)
            {
                DataTable dtz1_2 = DataSave["z1$3"]; //z1$3
                bool bQZ = false;
                bool bQZ1 = false;
                for (int i = 0; i < dtz1_2.Rows.Count; i++)
                {
                    if (dtz1_2.Rows[i]["xuhao"].ToString() == "5")
                    {
                        string zstr = string.Empty;
                        zstr = dtz1_2.Rows[i]["z05"].ToString();
                        // Row 5 uses the jb1_3_1 value minus the jb1_4_1 value; row 11 below uses
                        // jb1_1_1 minus jb1_2_1.
                        dtz1_2.Rows[i]["z05"] = double.Parse(zstr) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double z05 = double.Parse(dtz1_2.Rows[i]["z05"].ToString());

                        zstr = dtz1_2.Rows[i]["z06"].ToString();
                        dtz1_2.Rows[i]["z06"] = double.Parse(zstr) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double z06 = double.Parse(dtz1_2.Rows[i]["z06"].ToString());

                        double z08 = double.Parse(dtz1_2.Rows[i]["Z08"].ToString());
                        double z09 = double.Parse(dtz1_2.Rows[i]["Z09"].ToString());
                        double z10 = double.Parse(dtz1_2.Rows[i]["Z10"].ToString());

                        double z02 = z05 + z08;
                        dtz1_2.Rows[i]["Z02"] = z02;

                        double z03 = z06 + z09 + z10;
                        dtz1_2.Rows[i]["Z03"] = z03;

                        double z01 = z02 + z03;
                        dtz1_2.Rows[i]["Z01"] = z01;

                        double z04 = z05 + z06;
                        dtz1_2.Rows[i]["Z04"] = z04;
                        bQZ = true;
                    }
                    // Not an else-if, but a row cannot have xuhao 5 and 11 at once, so each row
                    // gets at most one adjustment.
                    if (dtz1_2.Rows[i]["xuhao"].ToString() == "11")
                    {
                        string zstr = string.Empty;
                        zstr = dtz1_2.Rows[i]["z05"].ToString();
                        dtz1_2.Rows[i]["z05"] = double.Parse(zstr) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn);
                        double z05 = double.Parse(dtz1_2.Rows[i]["z05"].ToString());

                        zstr = dtz1_2.Rows[i]["z06"].ToString();
                        dtz1_2.Rows[i]["z06"] = double.Parse(zstr) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn);
                        double z06 = double.Parse(dtz1_2.Rows[i]["z06"].ToString());

                        double z08 = double.Parse(dtz1_2.Rows[i]["Z08"].ToString());
                        double z09 = double.Parse(dtz1_2.Rows[i]["Z09"].ToString());
                        double z10 = double.Parse(dtz1_2.Rows[i]["Z10"].ToString());

                        double z02 = z05 + z08;
                        dtz1_2.Rows[i]["Z02"] = z02;

                        double z03 = z06 + z09 + z10;
                        dtz1_2.Rows[i]["Z03"] = z03;

                        double z01 = z02 + z03;
                        dtz1_2.Rows[i]["Z01"] = z01;

                        double z04 = z05 + z06;
                        dtz1_2.Rows[i]["Z04"] = z04;
                        bQZ1 = true;
                    }
                    // The scan ends once both rows have been handled; if either is missing, it
                    // runs to the end without error.
                    if (bQZ)
                    {
                        if (bQZ1)
                        {
                            break;
                        }
                    }
                }

                // The roll-up runs after both row edits, so row 4 picks up row 5 and row 10 picks
                // up row 11 before the higher parents are built.
                AddZ1Rows(ref dtz1_2);

                // Only level -1 gets this extra step, and it runs after the roll-up, so the value
                // is not summed again into the parents.
                if (LevelNumber == -1)
                {
                    double zfhz = ZbDataAccess.GetZ1JiaoYuBuLuRuShuJu();
                    foreach (DataRow dr in dtz1_2.Rows)
                    {
                        // The same zfhz is added to z05, z02, z04 and z01 of rows 12, 10, 3, 2 and
                        // 1; for example, zfhz = 2 raises each of these cells by 2 in all five
                        // rows.
                        if (dr["xuhao"].ToString() == "12" || dr["xuhao"].ToString() == "10" || dr["xuhao"].ToString() == "3" || dr["xuhao"].ToString() == "2" || dr["xuhao"].ToString() == "1")
                        {
                            dr["z05"] = double.Parse(dr["z05"].ToString()) + zfhz;
                            dr["z02"] = double.Parse(dr["z02"].ToString()) + zfhz;
                            dr["z04"] = double.Parse(dr["z04"].ToString()) + zfhz;
                            dr["z01"] = double.Parse(dr["z01"].ToString()) + zfhz;
                        }

                    }
                }

            }
        }
        #endregion

    }
}
