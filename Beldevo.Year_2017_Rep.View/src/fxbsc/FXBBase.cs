/*
 * Shared state for the builders of analysis tables: region code and name, level number, the counts
 * of current and last-year columns, the current and last-year table names, a school-category key,
 * and a flag that picks the alternate layout. The constructor stores these values, resolves the
 * data-access object and creates DataSave, the dictionary where subclasses place each finished
 * table under its name. Subclasses override GetFXBData to fill DataSave; the base version does
 * nothing and returns true. The row-building helpers are in the other part of this class.
 */
using System.Collections.Generic;
using System.Data;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using log4net;
using log4net.Config;
using Beldevo.Year_2017_Rep.View.buildforms;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Unity;
using System.Windows;
using IxvoLia.Configuration;

namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    public partial class FXBBase
    {
        protected static ILog log = LogManager.GetLogger(typeof(FXBBase));
        protected string DQDM = string.Empty;
        protected string DQMC = string.Empty;
        protected int LevelNumber = 3;
        protected string TablenameLastyear = string.Empty;
        protected string Tablename = string.Empty;
        protected string Schooldif = string.Empty;
        protected int Num;
        protected int Numlastyear;
        protected bool Fubiao;
        /// <summary>
        /// Subclasses insert with Add, so adding an existing table name throws.
        /// </summary>
        protected Dictionary<string, DataTable> DataSave;

        protected IDALFxb dalfxb;

        /// <summary>
        /// This flag is set only by SetXzhz. Subclasses then switch to queries summed over
        /// DQDM_list.
        /// </summary>
        protected bool xzhz;
        protected List<string> DQDM_list;

        //当年对比上年的数据，对应表
        public static DataTable currentYearLastYearComparerDataTable = null;

        /// <summary>
        /// These are source table names passed to the data-access queries. f2_3 uses var_z2_var.
        /// </summary>
        protected string var_z9_var = "z9_fxb";
        protected string var_z1_var = "z1_fxb";
        protected string var_z2_var = "z2_fxb";
        protected string var_z8_1_var = "z8_1_fxb";
        protected string var_z8_2_var = "z8_2_fxb";
        protected string var_z10_var = "z10_fxb";
        protected string var_z3j_1_var = "z3j_1_fxb";
        protected string var_z5_1_var = "z5_1_fxb";
        protected string var_z4ja_1_var = "z4ja_1_fxb";
        protected string var_z4jb_1_var = "z4jb_1_fxb";
        protected string var_z4jc_1_var = "z4jc_1_fxb";
        protected string var_z4jd_1_var = "z4jd_1_fxb";
        protected string var_z6_1_var = "z6_1_fxb";

        protected string var_z3j_2_var = "z3j_2_fxb";
        protected string var_z5_2_var = "z5_2_fxb";
        protected string var_z4ja_2_var = "z4ja_2_fxb";
        protected string var_z4jb_2_var = "z4jb_2_fxb";
        protected string var_z4jc_2_var = "z4jc_2_fxb";
        protected string var_z4jd_2_var = "z4jd_2_fxb";
        protected string var_z6_2_var = "z6_2_fxb";
        protected string var_z15_1_var = "z15_1_fxb";
        protected string var_z3_1_var = "z3_1_fxb";

        protected string var_z3_var = "z3_fxb";
        protected string var_z4_var = "z4_fxb";
        protected string var_z4a_var = "z4a_fxb";
        protected string var_z4b_var = "z4b_fxb";
        protected string var_z4c_var = "z4c_fxb";
        protected string var_z4d_var = "z4d_fxb";

        #region -1时是总计|小计
        protected int levelxzhz = -1;//-1时是总计|小计
        protected int levelxianjixzhz = -1;//-1时是总计|小计
        #endregion

        /// <summary>
        /// The seventh argument becomes Tablename and the eighth becomes TablenameLastyear.
        /// </summary>
        public FXBBase(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablename, string tablenamelastyear, string schooldif, bool fubiao)
        {
            DQDM = dqdm;
            DQMC = dqmc;
            LevelNumber = levelnumber;
            Num = num;
            Numlastyear = numlastyear;
            TablenameLastyear = tablenamelastyear;
            Tablename = tablename;
            Schooldif = schooldif;
            Fubiao = fubiao;
            // The data-access object is resolved once per instance, and the row helpers use it for
            // queries.
            dalfxb = DALResolver.Instance.Resolve<IDALFxb>();
            DataSave = new Dictionary<string, DataTable>();
        }

        public virtual bool GetFXBData()
        {
            return true;
        }
    }
}
