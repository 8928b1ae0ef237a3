/*
 * Holds the table names of the import and validation databases as shared static arrays and
 * strings, plus per-table scratch dictionaries used during validation. The static constructor runs
 * once, on first use of the class. It reads the comma-separated history-field setting through
 * CommentConfig and then joins the group arrays into allTable. GetAllTables builds a fresh list
 * from the same groups on each call, choosing the older-year arrays for years up to 2018. Every
 * member is static and mutable, so a change made by one caller is seen by all others.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Beldevo.Model.Commen
{
    /// <summary>
    /// 类名：CommenTableName
    /// 类名描述：定义各张表的表名
    /// </summary>
    public class CommenTableName
    {
        /// <summary>
        /// 表示临时数据库名字
        /// </summary>
        public static string TempDb = "importdatatemp";
        /// <summary>
        /// This is a separate literal, so changing TempDb does not update this dotted form; the two
        /// must be edited together.
        /// </summary>
        public static string TempDbWithPoint = "importdatatemp.";

        #region
        /// <summary>
        /// 表示是否包含去年相应数据的字段
        /// </summary>
        public static bool HasfxbLastyear { get; set; }

        /// <summary>
        /// 表示J1表名称 
        /// </summary>
        public static string[] J1 = {"j1_1","j1_2","j1_2f1", "j1_2f2" ,"j1_3","j1_3f1", "j1_3f2" ,"j1_4" };

        /// <summary>
        /// 表示J2表名称 
        /// </summary>
        public static string[] J2 = {"j2_1","j2_2","j2_2f", "j2_3","j2_3f","j2_4" };
       
        /// <summary>
        /// 表示j3,j4,j5表名称 
        /// </summary>
        public static string[] j3j4j5 = { "j3", "j4", "j5" };

        /// <summary>
        /// 表示jb表名 
        /// </summary>
        public static string[] jb = { "jb" };

        /// <summary>
        /// 表示其他表名称 
        /// </summary>
        public static string[] otherTable = { "jtable_data_state", "validtip" };

        /// <summary>
        /// 包含历史数据的字段
        /// </summary>
        public static List<string> fxbLastyear;

        static CommenTableName()
        {
            // Set to true unconditionally, whether or not the fxbLastyear setting is present.
            HasfxbLastyear = true;
            // A missing key reads as null and an empty value as "". Both lead to an empty list,
            // never a null field.
            if (!string.IsNullOrEmpty(CommentConfig.FxbLastyear))
            {
                // Entries are split on commas only, without trimming or dropping empties: "a,
                // b,,c" gives "a", " b", "" and "c".
                fxbLastyear = CommentConfig.FxbLastyear.Split(',').ToList();
            }
            else 
            {
                fxbLastyear = new List<string>();
            }

            // The group order fixes allTable's order: the eight J1 names, the six J2 names, j3 to
            // j5, jb, then the two other tables, 20 entries in all.
            List<string> allTableList = new List<string>();
            allTableList.AddRange(J1);
            allTableList.AddRange(J2);
            allTableList.AddRange(j3j4j5);
            allTableList.AddRange(jb);
            allTableList.AddRange(otherTable);
            // allTable has no initializer, so it stays null until this last step of the static
            // constructor runs.
            allTable = allTableList.ToArray();
        }

        //字符串数组无法动态获得扩展
        public static string[] allTable;

        /// <summary>
        /// 地区代码变更表（年度间地区代码对照，Year_2017_Rep）
        /// </summary>
        public static string changedqdm = "changedqdm";

        /// <summary>
        /// 分析表校验结果表（Year_2017_Rep）
        /// </summary>
        public static string[] fxbjy = { "fxbvalidtip" };

        /// <summary>
        /// 基表校验按单位取数的表（基1、基2），每表一个空行列表（Year_2017_Rep）
        /// </summary>
        public static Dictionary<string, List<System.Data.DataRow>> ValidateJTablDataRows = J1.Concat(J2).ToDictionary(t => t, t => new List<System.Data.DataRow>());

        /// <summary>
        /// 基表校验按单位取数的表（同 ValidateJTablDataRows 的表），每表一个待填的数据表位置（Year_2017_Rep）
        /// </summary>
        public static Dictionary<string, System.Data.DataTable> ValidateJTablDataTable = J1.Concat(J2).ToDictionary(t => t, t => (System.Data.DataTable)null);

        /// <summary>
        /// 基表校验按单位取数的表，每表一个从0起的行游标（Year_2017_Rep）
        /// </summary>
        public static Dictionary<string, int> ValidateJTablDataTableIndex = J1.Concat(J2).ToDictionary(t => t, t => 0);


        /// <summary>
        /// 2018年及以前的基1表名称（Year_2020_Rep 导入往年数据时用）
        /// </summary>
        public static string[] J1WangNian = J1;

        /// <summary>
        /// 2018年及以前的基2表名称
        /// </summary>
        public static string[] J2WangNian = J2;

        /// <summary>
        /// 基1、基2中既非基本情况表（j1_1、j2_1）也非固定资产表（j1_7、j2_6）的表（Year_2020_Rep，只导入基本和资产表时除去）
        /// </summary>
        public static string[] NotJiBenAndZiChanBiao = { "j1_2", "j1_2f", "j1_3", "j1_3f", "j1_4", "j1_5", "j1_6", "j1_8", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4", "j2_5", "j2_7" };

        /// <summary>
        /// 基5表名
        /// </summary>
        public static string j5 = "j5";

        /// <summary>
        /// 跨市县联合办学学校表（Year_2020_Rep）
        /// </summary>
        public static string transregionalschool = "transregionalschool";

        /// <summary>
        /// 分析表校验结果的原始备份表（Year_2020_Rep）
        /// </summary>
        public static string fxbvalidtiporiginal = "fxbvalidtiporiginal";

        /// <summary>
        /// 某年数据库的全部表：基1、基2（2018年及以前为往年的表名）、基3至基5、基表、其他表
        /// </summary>
        public static List<string> GetAllTables(int year)
        {
            // A new list is built on every call, so callers may add or remove entries without
            // touching the static arrays.
            List<string> tables = new List<string>();
            // J1WangNian and J2WangNian hold the very same array objects as J1 and J2, so both
            // branches add the same names; year 2018 and year 2019 give identical lists.
            tables.AddRange(year <= 2018 ? J1WangNian : J1);
            tables.AddRange(year <= 2018 ? J2WangNian : J2);
            tables.AddRange(j3j4j5);
            tables.AddRange(jb);
            tables.AddRange(otherTable);
            return tables;
        }
        
        #endregion
    }
}
