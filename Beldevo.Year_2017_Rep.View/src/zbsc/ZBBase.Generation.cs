/*
 * Builds region summary tables at one level and keeps them in the shared DataSave dictionary,
 * keyed as table name, '$', and lsjbdm code. GetZBData picks a chain of steps from
 * GenerateLevelNum3, GuoLulevel, LevelNumber and, at level 0, DQDM. A chain either reads data
 * through the GetZBData_ex override or sums lower-level rows through IDALZb.SelectSumZB in
 * GetZBDataByZBadd; GetZBDataByZBadd also applies ZBBH-specific column fixes such as
 * AddZ1DataZColumns, and an override hook finishes the chain. GetSaveData should run after
 * GetZBData, because it stamps LevelNumber into the tables that chain left. Empty table schemas
 * come from a static template cache guarded by one lock, which Clear empties.
 */
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using IxvoLia.DataTransService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxvoLia.Model;
using log4net;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    public partial class ZBBase
    {
        private bool _GenerateLevelNum3 = true;
        private bool _GenerateLevelNum4 = true;

        //地区代码
        protected string DQDM = string.Empty;

        /// <summary>
        /// Set from the constructor's optional dwdm argument, which defaults to null, so this ends
        /// up null rather than empty when no unit code is passed.
        /// </summary>
        protected string DWDM = string.Empty;

        //地区名称
        protected string DQMC = string.Empty;
        //主表级别四统计/市二统计/省一统计
        protected int LevelNumber = -2;

        protected string TableName = string.Empty;

        protected string TableNamef = string.Empty;

        //指标类型名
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
        protected string j2_2fdjname = "j2_2f_dj";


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
        protected string j2_3fdjname = "j2_3f_dj";
        protected string j2_3fdj_z4name = "j2_3f_dj_z4";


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


        /// <summary>
        /// Copies every argument into fields; Znum and Znumf are later passed to SelectSumZB for
        /// the Z and ZF table groups respectively.
        /// </summary>
        public ZBBase(string dqdm, string dqmc, int levelnumber,
            int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
        {
            DQDM = dqdm;
            DQMC = dqmc;
            LevelNumber = levelnumber;
            Znum = znum;
            Znumf = znumf;
            TableName = tablename;
            TableNamef = tablenamef;
            DWDM = dwdm;
            // Resolved once per instance; every SelectSumZB and SelectJB call in this class goes
            // through it.
            dalzb = DALResolver.Instance.Resolve<IDALZb>();
        }



        /// <summary>
        /// Returns DataSave after writing LevelNumber into every row of each table that has a
        /// levelnum column; tables without that column are returned unchanged.
        /// </summary>
        public Dictionary<string, DataTable> GetSaveData()
        {
            try
            {
                if (DataSave != null && DataSave.Count > 0)
                {
                    foreach (DataTable itor in DataSave.Values)
                    {
                        if (itor.Columns.Contains("levelnum"))
                        {
                            foreach (DataRow itor1 in itor.Rows)
                            {
                                itor1.BeginEdit();
                                // Replaces any level the loaded rows carried, so every saved row
                                // is tagged with the level this object generated; with LevelNumber
                                // -1, each row gets levelnum -1.
                                itor1["levelnum"] = LevelNumber;
                                itor1.EndEdit();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged; the dictionary is still returned, possibly with
                // only part of the rows stamped.
                log.Error(ex.Message, ex);
            }
            // Returned as is, so callers receive null whenever DataSave is null.
            return DataSave;
        }

        /// <summary>
        /// Runs one chain of steps and returns false as soon as any step returns false or an
        /// exception is thrown.
        /// </summary>
        public virtual bool GetZBData()
        {
            try
            {
                #region 各个级别的生成
                // In this branch, levels 3 and 4 read their own data and run GetZBDataFinal; level
                // 2 also applies the ZBBH column fixes; any level below 2 sums lower-level data
                // and runs GetZBProvinceCityDataFinal; levels above 4 fail.
                if (GenerateLevelNum3)//使用3级单位主表为基准
                {
                    //总 或者  市 县 (县级)
                    if (LevelNumber == 3 || LevelNumber == 4)
                    {                       
                        // The base GetZBData_ex returns false, so this branch fails unless a
                        // derived class overrides it.
                        if (!GetZBData_ex())
                        {
                            return false;
                        }                     
                        
                        if (!GetZBDataFinal())
                        {
                            return false;
                        }
                        return true;
                    }
                    else if (LevelNumber == 2)
                    {                        
                        if (!GetZBData_ex())
                        {
                            return false;
                        }
                        // With false, GetZBDataByZBadd keeps the DataSave built by GetZBData_ex
                        // and only runs the column fixes chosen by ZBBH.
                        if (!GetZBDataByZBadd(ZBBH, false))
                        {
                            return false;
                        }
                        if (!GetZBDataFinal())
                        {
                            return false;
                        }
                        return true;
                    }
                    else if (LevelNumber < 2)//省级
                    {                      
                        // With true, DataSave is replaced by sums of lower-level data loaded from
                        // the database before the column fixes run.
                        if (!GetZBDataByZBadd(ZBBH, true))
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
                        // Reached for LevelNumber above 4, which has no chain here.
                        return false;
                    }
                }
                else
                {

                    //1 对农村教育部分开普通高中选做-毕业去向中的数据处理
                    if (GuoLulevel == "1")
                    {
                        // Under GuoLulevel "1", levels 2 and 1 read their own data and then apply
                        // the column fixes; they differ only in the final hook.
                        if (LevelNumber == 2)//二级 
                        {                          
                            if (!GetZBData_ex())
                            {
                                return false;
                            }
                            if (!GetZBDataByZBadd(ZBBH, false))
                            {
                                return false;
                            }
                            if (!GetZBDataFinal())
                            {
                                return false;
                            }
                            return true;
                        }
                        else if (LevelNumber == 1)//一级
                        {                            
                            if (!GetZBData_ex())
                            {
                                return false;
                            }
                            if (!GetZBDataByZBadd(ZBBH, false))
                            {
                                return false;
                            }

                            if (!GetZBProvinceCityDataFinal())
                            {
                                return false;
                            }
                            return true;
                        }
                        else if (LevelNumber == 0)//0级
                        {
                            
                            // At level 0, only these four region codes read their own data; every
                            // other code sums lower-level data.
                            if (DQDM == "11" || DQDM == "12" || DQDM == "31" || DQDM=="50")
                            {
                                
                                if (!GetZBData_ex())
                                {
                                    return false;
                                }

                                if (!GetZBDataByZBadd(ZBBH, false))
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
                                if (!GetZBDataByZBadd(ZBBH, true))
                                {
                                    return false;
                                }

                                if (!GetZBProvinceCityDataFinal())
                                {
                                    return false;
                                }
                                return true;
                            }
                        }
                        else if (LevelNumber == -1)//-1级
                        {
                            
                            // Level -1 always sums from lower levels in this branch; any level
                            // other than 2, 1, 0 or -1 fails.
                            if (!GetZBDataByZBadd(ZBBH, true))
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
                            return false;
                        }
                    }
                    //2 对农村教育部分------不开普通高中选做-毕业去向中的数据处理
                    else if (GuoLulevel == "0")
                    {
                        
                        // Under GuoLulevel "0" there is no level-1 chain, so LevelNumber 1 falls
                        // to the final else and fails, as do levels above 2 and below -1.
                        if (LevelNumber == 2)//二级 
                        {
                            
                            if (!GetZBData_ex())
                            {
                                return false;
                            }
                            if (!GetZBDataByZBadd(ZBBH, false))
                            {
                                return false;
                            }
                            if (!GetZBDataFinal())
                            {
                                return false;
                            }
                            return true;
                        }
                        else if (LevelNumber == 0)//0级
                        {
                            
                            if (!GetZBData_ex())
                            {
                                return false;
                            }
                            if (!GetZBDataByZBadd(ZBBH, false))
                            {
                                return false;
                            }

                            if (!GetZBProvinceCityDataFinal())
                            {
                                return false;
                            }
                            return true;
                        }
                        else if (LevelNumber == -1)//-1级
                        {
                            
                            if (!GetZBDataByZBadd(ZBBH, true))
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
                            return false;
                        }
                    }
                    else//都不写默认为前者方法
                    {
                        // Any other GuoLulevel value, null included, uses this chain: level 2
                        // reads its own data, levels below 2 sum from lower levels, and higher
                        // levels fail.
                        if (LevelNumber == 2)
                        {
                            if (!GetZBData_ex())
                            {
                                return false;
                            }
                            if (!GetZBDataByZBadd(ZBBH, false))
                            {
                                return false;
                            }
                            if (!GetZBDataFinal())
                            {
                                return false;
                            }
                            return true;
                        }
                        else if (LevelNumber < 2)//省级
                        {                        
                            if (!GetZBDataByZBadd(ZBBH, true))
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
                            return false;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The message names the ZBBH being generated; the exception ends the chain with
                // false.
                log.Error(string.Format("综表{0}生成错误", ZBBH), ex);
                return false;
            }

        }


        /// <summary>
        /// 各地区独立的时候根据自己的情况读取数据
        /// </summary>
        /// <returns></returns>
        protected virtual bool GetZBData_ex()
        {
           
            // The base returns false, so every chain that calls this step fails unless a derived
            // class overrides it to fill DataSave and return true.
            return false;
        }

        /// <summary>
        /// 生成综合表后的数据处理
        /// </summary>
        /// <returns></returns>
        protected virtual bool GetZBDataFinal()
        {
           
            // The base does nothing and returns true, so chains ending here succeed without an
            // override.
            return true;
        }

        /// <summary>
        /// 生成综合表后的 省市综表数据处理
        /// </summary>
        /// <returns></returns>
        protected virtual bool GetZBProvinceCityDataFinal()
        {
        
            // The base does nothing and returns true, so the province and city chains succeed
            // without an override.
            return true;
        }


        /// <summary>
        /// 客户端清空 表模板cache(用于保存时的优化)
        /// </summary>
        public static void Clear()
        {
            // Takes the same SyncRoot lock as GetTableTempleteCache, so clearing cannot interleave
            // with a lookup or add; tables already handed out are separate clones and are not
            // affected.
            lock (((System.Collections.ICollection)tableTempleteCache).SyncRoot)
            {
                tableTempleteCache.Clear();
            }
        }
        protected void ClearJtable()
        {
            // Removes rows from the j tables by ZBBH prefix (z1 or z2 for one set, z3 or z4 for
            // the other); the tables and their columns stay, null tables are skipped, and any
            // other prefix clears nothing.
            if (ZBBH.StartsWith("z1") || ZBBH.StartsWith("z2"))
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
            if (ZBBH.StartsWith("z3") || ZBBH.StartsWith("z4"))
            {
                if (j1_3table != null)
                {
                    j1_3table.Clear();
                }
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
        /// Returns an empty table with the cached schema for name, building and caching that schema
        /// on the first request.
        /// </summary>
        private static DataTable GetTableTempleteCache(string name, int number)
        {
            lock (((System.Collections.ICollection)tableTempleteCache).SyncRoot)
            {
                if (tableTempleteCache.ContainsKey(name))
                {
                    // Clone copies only the schema, so callers get a new empty table and can never
                    // change or fill the cached template.
                    return tableTempleteCache[name].Clone();
                }
            }

            // Double-checked lock. The first check returns a cache hit early. The second check
            // inside the lock stops two threads from both adding the same name, which would make
            // Dictionary.Add throw.
            lock (((System.Collections.ICollection)tableTempleteCache).SyncRoot)
            {
                if (tableTempleteCache.ContainsKey(name))
                {
                    return tableTempleteCache[name].Clone();
                }
                else
                {
                    try
                    {
                        
                        DataTable zb = new DataTable(name);
                        zb.Columns.Add("xuhao", typeof(Int16));
                        zb.Columns.Add("dqdm", typeof(string));
                        zb.Columns.Add("lsjbdm", typeof(Int16));
                        // Adds number double columns, zero-padded below 10; for example, number 12
                        // gives z01 to z09, then z10, z11 and z12.
                        for (int i = 1; i <= number; i++)
                        {
                            string columname = string.Empty;
                            if (i < 10)
                            {
                                columname = "z0" + i;
                            }
                            else
                            {
                                columname = "z" + i;
                            }
                            zb.Columns.Add(columname, System.Type.GetType("System.Double"));
                        }
                        string name_l = name.ToLower();
                        // The z5 test lower-cases the name first, so Z5 and z5 both get zf1 and
                        // zf2, while the cache key keeps the name's original case.
                        if (name_l.StartsWith("z5"))
                        {
                            zb.Columns.Add("zf1", System.Type.GetType("System.Double"));
                            zb.Columns.Add("zf2", System.Type.GetType("System.Double"));
                        }
                        zb.Columns.Add("levelnum", typeof(Int16));
                        zb.Columns.Add("dwdm", typeof(string));
                        // The cache is keyed by name alone, so number only matters on the first
                        // request for a name; later requests with a different number get the first
                        // schema.
                        tableTempleteCache.Add(name, zb);

                        return zb.Clone();
                    }
                    catch (Exception ex)
                    {
                        // After logging, control falls through to return null, and no template is
                        // cached for this name.
                        log.Error("建立综表出现错误", ex);
                    }

                }
            }
            return null;
        }
        //用来防止重复创建
        protected bool CreateTable(string name, int number, out DataTable zb)
        {
           
            // Yields a fresh empty table; the result is false only when building the template
            // threw, and then zb is null.
            zb = GetTableTempleteCache(name, number);
            if (zb == null)
            {
                
                return false;
            }
            return true;
        }

        /// <summary>
        /// 从下级数据中汇总生成
        /// </summary>
        /// <returns></returns>
        protected bool GetZBDataByZBadd(string name, bool sumDataFromLowerLevel = true)
        {
            try
            {
                // With false, loading is skipped entirely and only the column fixes below run on
                // the existing DataSave.
                if (sumDataFromLowerLevel)
                {
                    // Discards any earlier tables, so after this step DataSave holds only the
                    // newly summed data.
                    DataSave = new Dictionary<string, DataTable>();

                    ///读取主表JS数据
                    if (ZbbuildinfoZ != null && ZbbuildinfoZ.Count > 0)
                    {
                        #region 1 Z主表
                        var LstZb = ZbbuildinfoZ.Values.ToList();
                        // Each distinct detail table name is queried once, with all of its lsjbdm
                        // codes together.
                        var tables = LstZb.Select(itor => itor.Tablenamedetial).Distinct().ToArray();
                        foreach (string tableName in tables)
                        {
                            // Collects the lsjbdm codes of every entry whose table name matches
                            // ignoring case.
                            var treeConfigs = LstZb.Where(itor => string.Compare(itor.Tablenamedetial, tableName, true) == 0).Select(itor1 => itor1.Lsjbdm).ToArray();
                            // The _xzhz suffix is used only for the query; the DataSave key below
                            // keeps the plain table name.
                            string tablename = _IsXZHZ ? tableName + "_xzhz" : tableName;

                            // Sums the Z group using Znum; a null result skips the table without
                            // an error.
                            var loadData = dalzb.SelectSumZB(DQDM,LevelNumber,treeConfigs,Znum,tablename,Conn, SchoolOrXiangjiGuoLuLevel);
                            if (loadData != null)
                            {
                                foreach (var strdj in treeConfigs)
                                {
                                    // Splits the combined result by code; for table z1 and code 3,
                                    // the rows with lsjbdm=3 go to key "z1$3".
                                    var dtrows = loadData.Select(string.Format("lsjbdm={0}",strdj));

                                    var dt = loadData.Clone();
                                    foreach (var d in dtrows)
                                    {
                                       // Passing true accepts changes on each loaded row, so the
                                       // copies start in the Unchanged state.
                                       dt.LoadDataRow(d.ItemArray, true);
                                    }

                                    // Dictionary.Add throws if the same table and code pair
                                    // appears twice, including across the Z and ZF groups; the
                                    // catch below then returns false.
                                    DataSave.Add(tableName + '$'+strdj, dt);
                                }
                            }
                        }
                        #endregion   
                    }
                    else
                    {
                        log.Error(string.Format("地区代码:{0} {1}主表为空", DQDM, ZBBH));
                    }

                    ///读取主表DS数据
                    if (ZbbuildinfoZF != null && ZbbuildinfoZF.Count > 0)
                    {
                        #region 2 AZ主表
                        var LstAZb = ZbbuildinfoZF.Values.ToList();
                        var tables = LstAZb.Select(itor => itor.Tablenamedetial).Distinct().ToArray();
                        foreach (string tableName in tables)
                        {
                            var treeConfigs = LstAZb.Where(itor => string.Compare(itor.Tablenamedetial, tableName, true) == 0).Select(itor1 => itor1.Lsjbdm).ToArray();
                            string tablename = _IsXZHZ ? tableName + "_xzhz" : tableName;

                            // Same split as the Z group, but queried with Znumf.
                            var loadData = dalzb.SelectSumZB(DQDM,LevelNumber,treeConfigs, Znumf, tablename, Conn, SchoolOrXiangjiGuoLuLevel);

                            if (loadData != null)
                            {

                                foreach (var strdj in treeConfigs)
                                {
                                    var dtrows = loadData.Select(string.Format("lsjbdm={0}", strdj));

                                    var dt = loadData.Clone();
                                    foreach (var d in dtrows)
                                    {
                                        dt.LoadDataRow(d.ItemArray, true);
                                    }

                                    DataSave.Add(tableName + '$' + strdj, dt);
                                }
                            }

                        }
                        #endregion
                    }

                    // An empty result is logged yet returns true, so the chain goes on while the
                    // column fixes are skipped.
                    if (DataSave == null || DataSave.Count == 0)
                    {
                        log.Error(string.Format("地区代码:{0} {1} 从下级叠加为空", DQDM, ZBBH));
                        return true;
                    }
                }
                // Names are matched exactly and case-sensitively; a name with no match returns
                // true without changing any table.
                if (name == "z1")
                {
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
                return true;


            }
            catch (Exception ex)
            {
                // Any exception here, including a missing key or unparsable cell in a column fix,
                // is logged and ends this step with false.
                log.Error("生成教育部 省 市 综表出现错误", ex);
                return false;
            }
        }




        /// <summary>
        /// Fills several rows of the table by calling UpdateByrow with a target row, "3" and a list
        /// of other row numbers.
        /// </summary>
        protected void AddZ1Rows(ref DataTable signdatatable)
        {
           

            var list = new List<int>();
            list.Add(5);
            list.Add(6);
            list.Add(7);
            // Each later call lists rows that an earlier call targeted: 4 and 8 in the third call,
            // 3 in the fourth, 2 in the fifth. The fixed order keeps each target ahead of the call
            // that lists it.
            UpdateByrow(ref signdatatable, 4, "3", list);
            list.Clear();
            list.Add(9);
            list.Add(10);
            UpdateByrow(ref signdatatable, 8, "3", list);
            list.Clear();
            list.Add(4);
            list.Add(8);
            UpdateByrow(ref signdatatable, 3, "3", list);
            list.Clear();
            list.Add(3);
            list.Add(11);
            list.Add(13);
            list.Add(14);
            list.Add(15);
            UpdateByrow(ref signdatatable, 2, "3", list);
            list.Clear();
            list.Add(2);
            list.Add(16);
            list.Add(17);
            list.Add(19);
            list.Add(21);
            UpdateByrow(ref signdatatable, 1, "3", list);
            list.Clear();
            list = null;
        }

        protected void AddZ1DataZColumns()
        {
            // Only level -1 is adjusted; at any other level this method does nothing.
            if (LevelNumber == -1)
            {
                // Throws KeyNotFoundException if the summing step produced no code-3 table for z1;
                // GetZBDataByZBadd catches it and returns false.
                var loaddata = DataSave["z1" + "$3"];

                bool j1isok = false;
                bool j2isok = false;

                for (int i = 0; i < loaddata.Rows.Count; i++)
                {
                    // Row 5 gets z05 and z06 adjusted by two SelectJB lookups, one with code "12"
                    // and one with "22", before the totals are rebuilt.
                    if (loaddata.Rows[i]["xuhao"].ToString() == "5")
                    {
                        string strsm = string.Empty;

                        strsm = loaddata.Rows[i]["z05"].ToString();
                        // Adds the var_jb1_3_1_var value and subtracts the var_jb1_4_1_var value;
                        // double.Parse throws on an empty cell, which ends the step.
                        loaddata.Rows[i]["z05"] = double.Parse(strsm) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double v8 = double.Parse(loaddata.Rows[i]["z05"].ToString());

                        strsm = loaddata.Rows[i]["z06"].ToString();
                        loaddata.Rows[i]["z06"] = double.Parse(strsm) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double v9 = double.Parse(loaddata.Rows[i]["z06"].ToString());

                        // DataTable column lookup falls back to a case-insensitive match, so Z08
                        // finds the column named z08.
                        double v10 = double.Parse(loaddata.Rows[i]["Z08"].ToString());
                        double v11 = double.Parse(loaddata.Rows[i]["Z09"].ToString());
                        double v12 = double.Parse(loaddata.Rows[i]["Z10"].ToString());


                        // For example, with z05 10 after adjustment, z06 8, Z08 2, Z09 1 and Z10
                        // 0, this gives Z02 12, Z03 9, Z01 21 and Z04 18.
                        double zData2 = v8 + v10;
                        loaddata.Rows[i]["Z02"] = zData2;

                        double zData3 = v9 + v11 + v12;
                        loaddata.Rows[i]["Z03"] = zData3;

                        double zData1 = zData2 + zData3;
                        loaddata.Rows[i]["Z01"] = zData1;

                        double zData4 = v8 + v9;
                        loaddata.Rows[i]["Z04"] = zData4;

                        j1isok = true;
                    }
                    // Row 11 follows the same formula as row 5, but adjusts with the
                    // var_jb1_1_1_var and var_jb1_2_1_var lookups.
                    if (loaddata.Rows[i]["xuhao"].ToString() == "11")
                    {
                        string strsm = string.Empty;

                        strsm = loaddata.Rows[i]["z05"].ToString();
                        loaddata.Rows[i]["z05"] = double.Parse(strsm) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn);
                        double v8 = double.Parse(loaddata.Rows[i]["z05"].ToString());

                        strsm = loaddata.Rows[i]["z06"].ToString();
                        loaddata.Rows[i]["z06"] = double.Parse(strsm) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn);
                        double v9 = double.Parse(loaddata.Rows[i]["z06"].ToString());

                        double v10 = double.Parse(loaddata.Rows[i]["Z08"].ToString());
                        double v11 = double.Parse(loaddata.Rows[i]["Z09"].ToString());
                        double v12 = double.Parse(loaddata.Rows[i]["Z10"].ToString());


                        double zData2 = v8 + v10;
                        loaddata.Rows[i]["Z02"] = zData2;

                        double zData3 = v9 + v11 + v12;
                        loaddata.Rows[i]["Z03"] = zData3;

                        double zData1 = zData2 + zData3;
                        loaddata.Rows[i]["Z01"] = zData1;

                        double zData4 = v8 + v9;
                        loaddata.Rows[i]["Z04"] = zData4;

                        j2isok = true;
                    }
                    // The scan stops once both rows are done; if either row is missing, the loop
                    // simply runs to the end.
                    if (j1isok && j2isok)
                    {
                        break;
                    }

                }

                // Runs after both rows are rebuilt, so UpdateByrow sees the recomputed columns.
                AddZ1Rows(ref loaddata);

            }
        }
    }
}
