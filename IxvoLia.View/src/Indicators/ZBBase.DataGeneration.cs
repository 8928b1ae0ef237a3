/*
 * Builds the summary (z) tables for one region and level. The constructor fixes the region, level,
 * column counts and table names, and resolves the data-access object. GetZBData then picks a
 * pipeline from GenerateLevelNum3, GuoLulevel, LevelNumber and, for one level, RegionCode. That
 * pipeline chains GetZBData_ex (computing here), GetZBDataByZBadd (summing from lower levels or
 * only adding extra columns) and GetZBDataFinal or GetZBProvinceCityDataFinal, stopping at the
 * first step that returns false. Summing fills DataSave with one table per table name and lsjbdm,
 * keyed "name$lsjbdm", and the indicator's extra-column routine then edits those tables in place;
 * GetSaveData stamps their levelnum before returning them. Empty table templates are built once
 * per name in a static cache shared by all instances and guarded by a lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Zbinfor;

namespace IxvoLia.View.Indicators
{
    public partial class ZBBase
    {
        /// <summary>
        /// 是否需要去下级叠加数据{或本级直接生成}
        /// </summary>
        private bool _GenerateLevelNum3 = true;
        /// <summary>
        /// 是否需要去下级叠加数据{或本级直接生成}
        /// </summary>
        private bool _GenerateLevelNum4 = true;

        /// <summary>
        /// 如果综表z列数大于10此处应该设为10
        /// 例如37份表8栏目生成
        /// 10
        /// 31份表8栏目生成
        /// 8
        /// </summary>
        private int DJBBeginnum = 10;

        /// <summary>
        /// 地区代码
        /// </summary>
        protected string RegionCode = string.Empty;
        /// <summary>
        /// 单位代码
        /// </summary>
        protected string UnitCode = string.Empty;
        /// <summary>
        /// 地区名称
        /// </summary>
        protected string RegionName = string.Empty;
        /// <summary>
        /// 类别
        /// 0乡镇街道 -1省 县 -2市 3地市自治州 4 教育部
        /// </summary>
        protected int LevelNumber = -2;
        /// <summary>
        /// 普通综合表表名
        /// </summary>
        protected string TableName = string.Empty;
        /// <summary>
        /// 附表综合表表名
        /// </summary>
        protected string TableNamef = string.Empty;

        #region 如果生成2级,需要基本表数据

        /// <summary>
        /// Source-table names are kept as per-instance protected strings initialised to fixed
        /// values, so a derived class can read them or assign a different name for one instance
        /// without touching the others.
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
        /// <summary>
        /// j3 全日制研究生单位数
        /// </summary>
        protected string j3_name = "j3";
        /// <summary>
        /// j4 民办学校单位数
        /// </summary>
        protected string j4_name = "j4";
        /// <summary>
        /// jb 生均拨款单位数
        /// </summary>
        protected string jb1_name = "jb";

        protected string j1_2djname = "j1_2_dj";
        protected string j2_2djname = "j2_2_dj";

        protected string j1_2f2djname = "j1_2f2_dj";
        protected string J22FDjName = "j2_2f_dj";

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
        /// <summary>
        /// z1
        /// </summary>
        protected string z1_name = "z1";

        /// <summary>
        /// The j1_3 and j2_3 names here belong to the same family that ClearJtable empties for z3
        /// and z4 indicator codes.
        /// </summary>
        protected string j1_3djname = "j1_3_dj";
        protected string j1_3f2djname = "j1_3f2_dj";
        protected string j1_3f2dj_z4name = "j1_3f2_dj_z4";
        protected string j2_3djname = "j2_3_dj";
        protected string J23FDjName = "j2_3f_dj";
        protected string j2_3fdj_z4name = "j2_3f_dj_z4";

        #endregion

        /// <summary>
        /// 需要延迟生成的地方
        /// 直接通过变量名获取的字符会记录到里面
        /// 例如z1的第3行跳过，等到结束了在添加
        /// </summary>
        protected string var_j1_3f1_2_y_var = string.Empty;

        /// <summary>
        /// Each of these starts empty. The numeric suffixes are not a full run (there is no 18, 27
        /// or 29, and 21 is declared after 22), so refer to them by exact name rather than by
        /// assuming a sequence.
        /// </summary>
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

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="levelnumber">层级</param>
        /// <param name="znum">普通综表数</param>
        /// <param name="znumf">附表综合表数</param>
        /// <param name="tablename">普通综表表名,z1</param>
        /// <param name="tablenamef">附表综合表表名,z2</param>
        /// <param name="dwdm">单位代码</param>
        public ZBBase(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
        {
            // Stores the arguments as given, without validation. Because dwdm defaults to null,
            // UnitCode becomes null rather than its initial empty string whenever the caller omits
            // it, so code reading UnitCode must allow for null.
            this.RegionCode = dqdm;
            this.RegionName = dqmc;
            this.LevelNumber = levelnumber;
            // ZColumnCount and ZColumnCountF later set how many z value columns GetZBDataByZBadd
            // asks SelectSumZB for, for the main and the attached tables respectively.
            this.ZColumnCount = znum;
            this.ZColumnCountF = znumf;
            this.TableName = tablename;
            this.TableNamef = tablenamef;
            this.UnitCode = dwdm;
            // Resolved once per instance from the shared resolver. Every SelectSumZB and SelectJB
            // call in this class goes through this object.
            IndicatorDal = DALResolver.Instance.Resolve<IDALZb>();
        }
        /// <summary>
        /// 获取缓存结果
        /// 用于界面展现
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, DataTable> GetSaveData()
        {
            // Overwrites levelnum on every row of each stored table that has that column, so the
            // returned tables carry this instance's LevelNumber whatever value they held before.
            // Tables without the column are left as they are.
            try
            {
                //如果是省市
                if (this.DataSave != null && this.DataSave.Count > 0)
                {
                    //更新当前地区对应的层级数据
                    foreach (DataTable dt in this.DataSave.Values)
                    {
                        if (dt.Columns.Contains("levelnum"))
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                // BeginEdit and EndEdit bracket the single assignment, so the
                                // row's pending change is committed once per row.
                                dr.BeginEdit();
                                dr["levelnum"] = this.LevelNumber;
                                dr.EndEdit();
                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged. The same DataSave reference is still returned,
                // possibly with only some rows already stamped.
                log.Error(ex.Message, ex);
            }

            // Given the null check above, this can be null when no pipeline has created DataSave,
            // so callers must check.
            return this.DataSave;
        }
        /// <summary>
        /// 获取综表数
        /// </summary>
        /// <returns></returns>
        public virtual bool GetZBData()
        {
            // Every branch runs its steps in a fixed order and returns false at the first failed
            // step. Any exception is logged with the indicator code and also yields false.
            try
            {
                //在县以下层级，如果压两级，可能会直接计算3级数据(对应）
                if (GenerateLevelNum3)
                {
                    //获取3级数据
                    if (LevelNumber == 3 || LevelNumber == 4)
                    {
                        // Levels 3 and 4 compute from local data only. There is no
                        // GetZBDataByZBadd step between GetZBData_ex and GetZBDataFinal.
                        if (!this.GetZBData_ex())
                        {
                            return false;
                        }

                        //获取3级数据
                        if (!this.GetZBDataFinal())
                        {
                            return false;
                        }
                        return true;
                    }
                    else if (LevelNumber == 2)
                    {
                        if (!this.GetZBData_ex())
                        {
                            return false;
                        }

                        // Passing false keeps the DataSave that GetZBData_ex left and only adds
                        // this indicator's extra columns, instead of rebuilding DataSave from
                        // lower-level sums.
                        if (!this.GetZBDataByZBadd(IndicatorCode, false))
                        {
                            return false;
                        }

                        //获取3级数据
                        if (!this.GetZBDataFinal())
                        {
                            return false;
                        }
                        return true;
                    }
                    else if (LevelNumber < 2)
                    {
                        //获取省市数据
                        if (!this.GetZBDataByZBadd(IndicatorCode, true))
                        {
                            return false;
                        }
                        // Below level 2 the tables come entirely from summing lower levels (true
                        // rebuilds DataSave). They are finished with the province/city step
                        // instead of GetZBDataFinal.
                        if (!this.GetZBProvinceCityDataFinal())
                        {
                            return false;
                        }
                        return true;
                    }
                    // Levels above 4 fall through to here and fail.
                    return false;
                }

                else// 如果没有压两级
                {
                    //行政类
                    if (ZBBase.GuoLulevel == "1")
                    {
                        //获取县数据
                        if (LevelNumber == 2)
                        {
                            // Level 2 runs the same three steps here as in the two-level branch:
                            // local data, extra columns only, then GetZBDataFinal.
                            if (!this.GetZBData_ex())
                            {
                                return false;
                            }

                            //在计算
                            if (!this.GetZBDataByZBadd(IndicatorCode, false))
                            {
                                return false;
                            }

                            if (!this.GetZBDataFinal())
                            {
                                return false;
                            }
                        }
                        else if (LevelNumber == 1)
                        {
                            //计算市数据
                            //获取县数据
                            if (!this.GetZBData_ex())
                            {
                                return false;
                            }

                            //在计算
                            if (!this.GetZBDataByZBadd(IndicatorCode, false))
                            {
                                return false;
                            }

                            //获取省市数据
                            if (!this.GetZBProvinceCityDataFinal())
                            {
                                return false;
                            }
                        }
                        else if (LevelNumber == 0)
                        {
                            //计算省数据
                            //获取县数据
                            //地区代码为11北京   12天津  上海 31 重庆 50支持执行
                            //计算辅助表特殊型式(1,2,3)
                            if (RegionCode == "11" || RegionCode == "12" || RegionCode == "31" || RegionCode == "50")
                            {
                                // For region codes 11, 12, 31 and 50, level 0 is built like level
                                // 1: local data first, then extra columns only. Other level-0
                                // regions sum lower levels instead.
                                if (!this.GetZBData_ex())
                                {
                                    return false;
                                }

                                //在计算
                                if (!this.GetZBDataByZBadd(IndicatorCode, false))
                                {
                                    return false;
                                }

                                //获取省市数据
                                if (!this.GetZBProvinceCityDataFinal())
                                {
                                    return false;
                                }
                            }
                            //计算省
                            else
                            {
                                //获取省市数据
                                if (!this.GetZBDataByZBadd(IndicatorCode, true))
                                {
                                    return false;
                                }
                                // Level-0 regions not in that list rebuild DataSave from lower
                                // levels (true) before the province/city step.
                                if (!this.GetZBProvinceCityDataFinal())
                                {
                                    return false;
                                }
                            }
                        }
                        else if (LevelNumber == -1)
                        {
                            if (!this.GetZBDataByZBadd(IndicatorCode, true))
                            {
                                return false;
                            }
                            if (!this.GetZBProvinceCityDataFinal())
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Under GuoLulevel "1", only levels 2, 1, 0 and -1 are accepted.
                            // Levels 3, 4 and anything below -1 end here with false.
                            return false;
                        }
                    }
                    else if (ZBBase.GuoLulevel == "0")
                    {
                        //计算市数据
                        //获取县数据
                        if (LevelNumber == 2)
                        {
                            if (!this.GetZBData_ex())
                            {
                                return false;
                            }

                            //在计算
                            if (!this.GetZBDataByZBadd(IndicatorCode, false))
                            {
                                return false;
                            }

                            if (!this.GetZBDataFinal())
                            {
                                return false;
                            }
                        }
                        else if (LevelNumber == 0)
                        {
                            //计算省数据
                            //获取县数据
                            if (!this.GetZBData_ex())
                            {
                                return false;
                            }

                            //在计算
                            if (!this.GetZBDataByZBadd(IndicatorCode, false))
                            {
                                // Unlike under GuoLulevel "1", level 0 here always takes the local
                                // path whatever the region code, so nothing is summed from lower
                                // levels.
                                return false;
                            }

                            //获取省市数据
                            if (!this.GetZBProvinceCityDataFinal())
                            {
                                return false;
                            }
                        }
                        else if (LevelNumber == -1)
                        {
                            //计算教育部
                            //获取省市数据
                            if (!this.GetZBDataByZBadd(IndicatorCode, true))
                            {
                                return false;
                            }
                            if (!this.GetZBProvinceCityDataFinal())
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Under GuoLulevel "0", only levels 2, 0 and -1 are accepted. Level 1,
                            // which GuoLulevel "1" supports, lands here and returns false, as do
                            // levels 3 and 4.
                            return false;
                        }
                    }
                    else
                    {
                        //获取县数据
                        if (LevelNumber == 2)
                        {
                            // Any other GuoLulevel value, including null, gets the simplest split:
                            // level 2 is built locally, every level below 2 is summed from lower
                            // levels, and levels 3 and 4 are rejected.
                            if (!this.GetZBData_ex())
                            {
                                return false;
                            }

                            //在计算
                            if (!this.GetZBDataByZBadd(IndicatorCode, false))
                            {
                                return false;
                            }

                            if (!this.GetZBDataFinal())
                            {
                                return false;
                            }
                        }
                        else if (LevelNumber < 2)
                        {
                            //获取省市数据
                            if (!this.GetZBDataByZBadd(IndicatorCode, true))
                            {
                                return false;
                            }
                            if (!this.GetZBProvinceCityDataFinal())
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                // Reached only from the branch without two-level generation, after all of its
                // steps succeed; the two-level branch returns from inside.
                return true;
            }
            catch (Exception ex)
            {
                log.Error(string.Format("综表{0}生成错误", IndicatorCode), ex);
                return false;
            }
        }

        /// <summary>
        /// 从本级计算县及其以下层
        /// </summary>
        /// <returns></returns>
        protected virtual bool GetZBData_ex()
        {

            // The default returns false, so every pipeline that begins with this step stops unless
            // a derived class overrides it.
            return false;
        }
        /// <summary>
        /// 县及其以下层
        /// </summary>
        /// <returns></returns>
        protected virtual bool GetZBDataFinal()
        {

            // The default accepts the level 2, 3 and 4 results unchanged; override it to
            // post-process them.
            return true;
        }
        /// <summary>
        /// 计算市 省 教育部
        /// </summary>
        /// <returns></returns>
        protected virtual bool GetZBProvinceCityDataFinal()
        {
            // The default accepts the summed province, city and level -1 tables unchanged.
            return true;
        }
        /// <summary>
        /// 清除模板缓存数据
        /// </summary>
        public static void Clear()
        {
            // Locks the same static cache object that GetTableTempleteCache locks, so clearing
            // cannot interleave with a lookup or insert. Afterwards, the next request for each
            // name rebuilds its template with the column count passed at that time.
            lock (tableTempleteCache)
            {
                tableTempleteCache.Clear();
            }
        }
        /// <summary>
        /// 清除JTable数据
        /// </summary> 
        protected void ClearJtable()
        {
            // Which tables are cleared depends on a case-sensitive prefix of the indicator code.
            // z1 and z2 clear the j1_2 and j2_2 groups with their f, f2 and all variants; z3 and
            // z4 clear the j1_3 and j2_3 groups. Any other code clears nothing, and null fields
            // are skipped.
            if (IndicatorCode.StartsWith("z1") || IndicatorCode.StartsWith("z2"))
            {
                if (j1_2table != null)
                {
                    j1_2table.Clear();
                }
                if (j2_2table != null)
                {
                    j2_2table.Clear();
                }
                if (j1_2f2table != null)
                {
                    j1_2f2table.Clear();
                }
                if (j2_2ftable != null)
                {
                    j2_2ftable.Clear();
                }
                if (j1_2f2_all_z1_z2table != null)
                {
                    j1_2f2_all_z1_z2table.Clear();
                }
            }

            if (IndicatorCode.StartsWith("z3") || IndicatorCode.StartsWith("z4"))
            {
                if (j1_3table != null)
                {
                    j1_3table.Clear();
                }

                //j1_3f2
                if (j1_3f2table != null)
                {
                    j1_3f2table.Clear();
                }

                if (j2_3table != null)
                {
                    j2_3table.Clear();
                }
                if (j2_3ftable != null)
                {
                    j2_3ftable.Clear();
                }
            }

        }

        /// <summary>
        /// 种获取模板缓存
        /// </summary>
        /// <param name="name"></param>
        /// <param name="number"></param>
        private static DataTable GetTableTempleteCache(string name, int number)
        {
            // The shared cache is read and filled under one lock. Two threads asking for the same
            // new name therefore cannot both build a template and both call Add, which would throw
            // on the second.
            lock (tableTempleteCache)
            {
                DataTable dataTable = null;
                // The key is the name alone. Once a template exists, later calls with a different
                // number still get the first call's column count until Clear runs.
                if (tableTempleteCache.ContainsKey(name))
                {
                    // Clone copies only the schema, so each caller gets an empty table it can fill
                    // without touching the cached template.
                    dataTable = tableTempleteCache[name].Clone();
                }
                else
                {
                    try
                    {
                        // The leading columns are xuhao and lsjbdm as Int16 and dqdm as string,
                        // followed by the Double value columns.
                        DataTable templete = new DataTable(name);
                        templete.Columns.Add("xuhao", typeof(Int16));
                        templete.Columns.Add("dqdm", typeof(string));
                        templete.Columns.Add("lsjbdm", typeof(Int16));
                        // Value columns are zero-padded below 10 to match names such as z05 read
                        // in AddZ1DataZColumns. For example, number 12 gives z01 to z09, then z10,
                        // z11 and z12; a number of 0 or less gives no value columns.
                        for (int i = 1; i <= number; i++)
                        {
                            string columnName = string.Empty;
                            if (i < 10)
                            {
                                columnName = "z0" + i;
                            }
                            else
                            {
                                columnName = "z" + i;
                            }
                            templete.Columns.Add(columnName, System.Type.GetType("System.Double"));
                        }

                        //z5 特殊处理
                        if (name.ToLower().StartsWith("z5"))
                        {
                            // Names starting with z5, in any letter case, get two more Double
                            // columns, zf1 and zf2, after the numbered ones.
                            templete.Columns.Add("zf1", System.Type.GetType("System.Double"));
                            templete.Columns.Add("zf2", System.Type.GetType("System.Double"));
                        }
                        // levelnum and dwdm always come last; GetSaveData later overwrites
                        // levelnum by name.
                        templete.Columns.Add("levelnum", typeof(Int16));
                        templete.Columns.Add("dwdm", typeof(string));
                        // The template itself is stored and only a clone is handed out, so the
                        // cached copy never receives rows.
                        tableTempleteCache.Add(name, templete);
                        dataTable = templete.Clone();
                    }
                    catch (Exception ex)
                    {
                        log.Error("建立综表出现错误", ex);
                    }
                }

                dataTable.TableName = name;

                return dataTable;
            }
        }
        /// <summary>
        /// 创建datatatble
        /// </summary>
        /// <param name="name"></param>
        /// <param name="number"></param>
        /// <param name="zb"></param>
        protected bool CreateTable(string name, int number, out DataTable zb)
        {
            // Returns false, with a null table, only when the template lookup yields null.
            zb = GetTableTempleteCache(name, number); ;
            if (zb == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 更新综表
        /// 从下级叠加数据
        /// </summary> 
        protected bool GetZBDataByZBadd(string name, bool sumDataFromLowerLevel = true)
        {
            try
            {
                // With true, DataSave is replaced by a new dictionary filled from SelectSumZB.
                // With false, the existing DataSave is left as it is and only the extra-column
                // step below runs.
                if (sumDataFromLowerLevel)
                {

                    //声明存储变量
                    DataSave = new Dictionary<string, DataTable>();
                    #region z

                    if (this.ZbbuildinfoZ != null && this.ZbbuildinfoZ.Count > 0)
                    {
                        // Entries are grouped by target table name, so SelectSumZB is called once
                        // per table with all of that table's lsjbdm codes.
                        List<ZBInfodetial> tables = this.ZbbuildinfoZ.Values.ToList();
                        //获取到对应的表名
                        string[] tableNames = tables.Select(itor => itor.Tablenamedetial).Distinct().ToArray();
                        foreach (string tableName in tableNames)
                        {
                            // Distinct above compares names case-sensitively while this filter
                            // ignores case. Two names differing only in case would therefore each
                            // query the lsjbdm codes of both spellings.
                            string[] lsjbdms = tables.Where(itor => string.Compare(itor.Tablenamedetial, tableName, true) == 0).Select(itor1 => itor1.Lsjbdm).ToArray();
                            //如果是汇总
                            string zblsjbdm = isTownshipSummary ? tableName + "_xzhz" : tableName;
                            // For a township summary the source name gets the _xzhz suffix, while
                            // the DataSave key below still uses the plain table name. ZColumnCount
                            // sets how many z columns are summed.
                            DataTable zbdata = IndicatorDal.SelectSumZB(this.RegionCode, this.LevelNumber, lsjbdms, ZColumnCount, zblsjbdm, this.Conn, SchoolOrXiangjiGuoLuLevel);
                            if (zbdata != null)
                            {
                                foreach (string lsjbdm in lsjbdms)
                                {
                                    // Splits the combined result into one table per lsjbdm. The
                                    // code is inserted into the filter unquoted, so it is compared
                                    // as a number. For example, table z1 with codes 1 and 3 yields
                                    // keys "z1$1" and "z1$3".
                                    DataRow[] drs = zbdata.Select(string.Format("lsjbdm={0}", lsjbdm));
                                    DataTable newdt = zbdata.Clone();
                                    foreach (DataRow row in drs)
                                    {
                                        // Passing true to LoadDataRow adds each copied row in the
                                        // Unchanged state.
                                        newdt.LoadDataRow(row.ItemArray, true);
                                    }
                                    // Dictionary.Add throws on a repeated key, for example the
                                    // same lsjbdm listed twice for one table, or one table and
                                    // code present in both the Z and ZF sets. The catch below then
                                    // turns the whole call into false.
                                    DataSave.Add(tableName + "$" + lsjbdm, newdt);
                                }
                            }
                        }
                    }
                    else
                    {
                        // An empty Z set is only logged; the ZF set is still processed.
                        log.Error(string.Format("地区代码:{0} {1}主表为空", RegionCode, IndicatorCode));
                    }
                    #endregion

                    #region zf

                    if (this.ZbbuildinfoZF != null && this.ZbbuildinfoZF.Count > 0)
                    {
                        List<ZBInfodetial> tables = this.ZbbuildinfoZF.Values.ToList();
                        //获取到对应的表名
                        string[] tableNames = tables.Select(itor => itor.Tablenamedetial).Distinct().ToArray();
                        foreach (string tableName in tableNames)
                        {
                            string[] lsjbdms = tables.Where(itor => string.Compare(itor.Tablenamedetial, tableName, true) == 0).Select(itor1 => itor1.Lsjbdm).ToArray();
                            //如果是汇总
                            string zblsjbdm = isTownshipSummary ? tableName + "_xzhz" : tableName;
                            // Same as the Z block, but sized by ZColumnCountF, and writing into
                            // the same DataSave dictionary.
                            DataTable zbdata = IndicatorDal.SelectSumZB(this.RegionCode, this.LevelNumber, lsjbdms, ZColumnCountF, zblsjbdm, this.Conn, SchoolOrXiangjiGuoLuLevel);
                            if (zbdata != null)
                            {
                                foreach (string lsjbdm in lsjbdms)
                                {
                                    DataRow[] drs = zbdata.Select(string.Format("lsjbdm={0}", lsjbdm));
                                    DataTable newdt = zbdata.Clone();
                                    foreach (DataRow row in drs)
                                    {
                                        newdt.LoadDataRow(row.ItemArray, true);
                                    }
                                    DataSave.Add(tableName + "$" + lsjbdm, newdt);
                                }
                            }
                        }
                    }
                    #endregion
                    // Getting nothing from lower levels is logged but reported as success, and the
                    // extra-column step below is skipped.
                    if (DataSave == null || DataSave.Count == 0)
                    {
                        log.Error(string.Format("地区代码:{0} {1} 从下级叠加为空", RegionCode, IndicatorCode));
                        return true;
                    }
                }
                //计算z1额外字段
                if (name == "z1")
                {
                    // The routine is chosen by an exact, case-sensitive match on name. The names
                    // are all distinct, so at most one routine runs, and an unlisted name adds
                    // nothing.
                    this.AddZ1DataZColumns();
                }
                if (name == "z2")
                {
                    this.AddZ2DataZColumns();
                }
                if (name =="z3")
                {
                    this.AddZ3DataZColumns();
                }

                if (name == "z3j")
                {
                    this.AddZ3JDataZColumns();
                }

                if (name == "z4")
                {
                    this.AddZ4DataZColumns();
                }

                if (name == "z4a")
                {
                    this.AddZ4ADataZColumns();
                }
                if (name == "z4b")
                {
                    this.AddZ4BDataZColumns();
                }
                if (name == "z4c")
                {
                    this.AddZ4CDataZColumns();
                }
                if (name == "z4d")
                {
                    this.AddZ4DDataZColumns();
                }
                if (name == "z4j")
                {
                    this.AddZ4JDataZColumns();
                }


                if (name == "z4ja")
                {
                    this.AddZ4JADataZColumns();
                }
                if (name == "z4jb")
                {
                    this.AddZ4JBDataZColumns();
                }
                if (name == "z4jc")
                {
                    this.AddZ4JCDataZColumns();
                }
                if (name == "z4jd")
                {
                    this.AddZ4JDDataZColumns();
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from summing or from an extra-column routine, such as a missing
                // DataSave key or an unparsable cell, is logged here and returned as false.
                log.Error("生成教育部 省 市 综表出现错误", ex);
                return false;
            }
        }
        /// <summary>
        /// 获取第1行行列计算结果
        /// 用添加z2专资额表(x优秀教师培训经费,xx教师节教师获奖及庆典表彰费)两行(8,17)
        /// </summary>
        /// <param name="signdatatable"></param>
        protected void AddZ1Rows(ref DataTable signdatatable)
        {
            //第3行
            List<int> xuhaos = new List<int>();
            // Each call passes a row number, the table number "3" and a list of xuhao values. Rows
            // 4 and 8 are handled before row 3, which lists them; row 3 before row 2, which lists
            // it; and row 2 before row 1. Keep that order when changing the calls.
            xuhaos.Add(5);
            xuhaos.Add(6);
            xuhaos.Add(7);
            this.UpdateByrow(ref signdatatable, 4, "3", xuhaos);
            // The single list is cleared and refilled between calls, so each call gets only its
            // own xuhao values.
            xuhaos.Clear();
            xuhaos.Add(9);
            xuhaos.Add(10);
            this.UpdateByrow(ref signdatatable, 8, "3", xuhaos);
            xuhaos.Clear();
            xuhaos.Add(4);
            xuhaos.Add(8);
            this.UpdateByrow(ref signdatatable, 3, "3", xuhaos);

            //第4行
            xuhaos.Clear();
            xuhaos.Add(3);
            xuhaos.Add(11);
            xuhaos.Add(13);
            xuhaos.Add(14);
            xuhaos.Add(15);
            this.UpdateByrow(ref signdatatable, 2, "3", xuhaos);


            //第5行
            xuhaos.Clear();
            xuhaos.Add(2);
            xuhaos.Add(16);
            xuhaos.Add(17);
            xuhaos.Add(19);
            xuhaos.Add(21);
            this.UpdateByrow(ref signdatatable, 1, "3", xuhaos);
        }
        /// <summary>
        /// z1z列额外数据计算
        /// </summary> 
        protected void AddZ1DataZColumns()
        {
            // Only level -1 gets these adjustments; at any other level the summed z1 tables are
            // left unchanged.
            if (this.LevelNumber == -1) // 如果是省
            {
                //获取到第三行数据进行如下处理
                DataTable j1_1_dj_z1 = this.DataSave["z1$3"];
                // "z1$3" is the table split out for lsjbdm 3, and the indexer throws if it is
                // absent. The rows are edited on the stored table itself, so DataSave reflects the
                // changes.
                bool isFindz05  = false;
                bool isFindz11 = false;
                // If row 5 or row 11 is missing, the scan runs to the end and the row that is
                // present is still adjusted.
                for (int i = 0; i < j1_1_dj_z1.Rows.Count; i++)
                {
                    if (j1_1_dj_z1.Rows[i]["xuhao"].ToString() == "5")
                    {
                        string temp = string.Empty;
                        temp = j1_1_dj_z1.Rows[i]["z05"].ToString();
                        // z05 gains the SelectJB value for the var_jb1_3_1_var column under code
                        // "12" and loses the value for var_jb1_4_1_var. z06 does the same under
                        // code "22". Each cell is read back so the totals below use the adjusted
                        // value.
                        j1_1_dj_z1.Rows[i]["z05"] = double.Parse(temp) + IndicatorDal.SelectJB(RegionCode, this.GetDataColumnNameByVariable(var_jb1_3_1_var), "12", this.Conn) - IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", this.Conn);
                        double z05 = double.Parse(j1_1_dj_z1.Rows[i]["z05"].ToString());
                        temp = j1_1_dj_z1.Rows[i]["z06"].ToString();
                        j1_1_dj_z1.Rows[i]["z06"] = double.Parse(temp) + IndicatorDal.SelectJB(RegionCode, this.GetDataColumnNameByVariable(var_jb1_3_1_var), "22", this.Conn) - IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", this.Conn);
                        double z06 = double.Parse(j1_1_dj_z1.Rows[i]["z06"].ToString());

                        double z08 = double.Parse(j1_1_dj_z1.Rows[i]["Z08"].ToString());
                        double z09 = double.Parse(j1_1_dj_z1.Rows[i]["Z09"].ToString());
                        double z10 = double.Parse(j1_1_dj_z1.Rows[i]["Z10"].ToString());

                        // Totals are recomputed from the adjusted cells: Z02 = z05 + z08, Z03 =
                        // z06 + z09 + z10, Z01 = Z02 + Z03 and Z04 = z05 + z06. For example, z05
                        // of 100 adjusted by +20 and -5 gives 115, and with z08 of 10, Z02 is 125.
                        // z06 of 50, z09 of 3 and z10 of 2 give Z03 of 55, so Z01 is 180 and Z04
                        // is 165. Names like Z08 resolve because DataTable column lookup falls
                        // back to a case-insensitive match.
                        double z02Value = z05 + z08;
                        j1_1_dj_z1.Rows[i]["Z02"] = z02Value;

                        double z03Vlalue = z06 + z09 + z10;
                        j1_1_dj_z1.Rows[i]["Z03"] = z03Vlalue;

                        double z01Value = z02Value + z03Vlalue;
                        j1_1_dj_z1.Rows[i]["Z01"] = z01Value;

                        double z04Value = z05 + z06;
                        j1_1_dj_z1.Rows[i]["Z04"] = z04Value;

                        isFindz05 = true;
                       
                    }
                    
                    if (j1_1_dj_z1.Rows[i]["xuhao"].ToString() == "11")
                    {
                        string temp = string.Empty;
                        temp = j1_1_dj_z1.Rows[i]["z05"].ToString();
                        // Row 11 follows the same steps as row 5, but adjusts with the
                        // var_jb1_1_1_var and var_jb1_2_1_var columns.
                        j1_1_dj_z1.Rows[i]["z05"] = double.Parse(temp) + IndicatorDal.SelectJB(RegionCode, this.GetDataColumnNameByVariable(var_jb1_1_1_var), "12", this.Conn) - IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", this.Conn);
                        double z05 = double.Parse(j1_1_dj_z1.Rows[i]["z05"].ToString());
                        temp = j1_1_dj_z1.Rows[i]["z06"].ToString();
                        j1_1_dj_z1.Rows[i]["z06"] = double.Parse(temp) + IndicatorDal.SelectJB(RegionCode, this.GetDataColumnNameByVariable(var_jb1_1_1_var), "22", this.Conn) - IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", this.Conn);
                        double z06 = double.Parse(j1_1_dj_z1.Rows[i]["z06"].ToString());

                        double z08 = double.Parse(j1_1_dj_z1.Rows[i]["Z08"].ToString());
                        double z09 = double.Parse(j1_1_dj_z1.Rows[i]["Z09"].ToString());
                        double z10 = double.Parse(j1_1_dj_z1.Rows[i]["Z10"].ToString());

                        double z02Value = z05 + z08;
                        j1_1_dj_z1.Rows[i]["Z02"] = z02Value;

                        double z03Vlalue = z06 + z09 + z10;
                        j1_1_dj_z1.Rows[i]["Z03"] = z03Vlalue;

                        double z01Value = z02Value + z03Vlalue;
                        j1_1_dj_z1.Rows[i]["Z01"] = z01Value;

                        double z04Value = z05 + z06;
                        j1_1_dj_z1.Rows[i]["Z04"] = z04Value;

                        isFindz11 = true;
                        
                    }
                    // The scan ends once both rows are done. AddZ1Rows, called after the loop,
                    // lists xuhao 5 and 11 among its values, so these adjustments must be complete
                    // before it runs.
                    if (isFindz05 & isFindz11)
                    {
                        break;
                    }
                }

                //添加其余行
                this.AddZ1Rows(ref j1_1_dj_z1);

            }

        }
    }
}
