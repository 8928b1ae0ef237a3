using System;
using System.Collections.Generic;
using System.Data;

namespace Beldevo.Module2015.Indicators
{
    public partial class ZBBase
    {   
        // The logger, the template cache, the SQL pieces (leftbra, xxlbdm…, lsgxdm…) and the var_…_var formula keys
        // are declared in ZBBase.FiltersAndFormulaKeys.cs; the second declarations here (other values) are left out.
        /// <summary>
        /// Private, so only code inside the parts of ZBBase can read or set it; subclasses cannot
        /// reach it directly. The comment below describes this field.
        /// </summary>
        private string indicatorCode;
        //当前组件代码（用于取指标数据结果）
        protected int IndicatorCount;  //IndicatorCount表示主组件，主表组件；IndicatorFormulaCount表示附加的组件
        protected int IndicatorFormulaCount;
        #region//
        /// <summary>
        /// Unlike the two maps that follow, this one has no initializer. It stays null until
        /// assigned, so a lookup or Add before then throws NullReferenceException rather than
        /// KeyNotFoundException.
        /// </summary>
        protected Dictionary<string, DataTable> DataSave;
        /// <summary>
        /// Created with each instance, so every object starts with its own empty map and nothing is
        /// shared between instances. Keys use the default string comparer, which is ordinal and
        /// case-sensitive. Reading a missing key through the indexer throws KeyNotFoundException.
        /// Add with a key already present throws ArgumentException, while assigning through the
        /// indexer replaces the entry.
        /// </summary>
        protected Dictionary<string, DataRow> DJDataRow = new Dictionary<string, DataRow>();
        /// <summary>
        /// The same per-instance and key rules as DJDataRow apply.
        /// </summary>
        protected Dictionary<string, DataTable> DJDataTable = new Dictionary<string, DataTable>();
        /// <summary>
        /// Like DataSave, this map and the next have no initializer and are null until assigned.
        /// </summary>
        protected Dictionary<string, ZBInfodetial> ZbbuildinfoZ;
        protected Dictionary<string, ZBInfodetial> ZbbuildinfoZF;
        #endregion

        #region//一上年报分表
        /// <summary>
        /// 专业技术人员
        /// </summary>
        protected DataTable j1_3f1table;
        /// <summary>
        /// 自然科学研究人才
        /// </summary>
        protected DataTable j1_1table;
        /// <summary>
        /// 自然科学机构研究与试验发展人员  
        /// </summary>
        protected DataTable j2_1table;
        /// <summary>
        /// 财务统计  
        /// </summary>
        protected DataTable j2_4table;
        /// <summary>
        /// 省份基础数据表  
        /// </summary>
        protected DataTable j1_4table;
        /// <summary>
        /// 专业技术人员(含经济类人才) 
        /// </summary>
        protected DataTable j1_2f1table;
        /// <summary>
        /// 一上年报共用表，有4个高校才有此表
        /// </summary>
        protected DataTable j1_2table_nodj;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_3table_nodj;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j3table_nodj;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j4table_nodj;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable jb1table_nodj;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_2f1table_nodj;
        /// <summary>
        /// 一上年报共用表，类别经济类划分表格样式不同，
        /// </summary>
        protected DataTable j1_2f1table_nodjlike1;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_3f2_all_z4table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j2_3f_all_z4table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_2table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j2_2table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_2f2table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j2_2ftable;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable jb1table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_3table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_3f2table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j2_3table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j2_3ftable;
         /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j5table_nodj;
        protected DataTable z1table;
        #endregion

        #region//一上年报分表
        /// <summary>
        /// 一上年报共用表，随机表格样式不同,地市一上就这一张表，为了与lxzbcx一致，就赋给z1，2
        /// </summary>
        protected DataTable j1_2f2_all_z1_z2table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同,地市一上就这一张表，为了与lxzbcx一致，就赋给z1，2
        /// </summary>
        protected DataTable j2_2f_all_z1_z2table;

     
    

        #endregion

        #region//无用

        //五上年报无用
        #endregion

        #region//一上32表

        #region//jb1表
        //jb1表
        #endregion

        #region//j1_1表
        
        #endregion

        #region//j2_1表
        //来源类型1表("3-4")
        //来源类型2表("3-4")
        //三大类别

        //j2_1三大类别

        #endregion

        #region//j1_2表
       
      

        #endregion

        #region//j2_2表
    

        #endregion

        #region//16表
        #endregion

        #region//j1_3表
        #endregion

        #region//j3表

        #endregion
        #region//j4表
        #endregion
        #region//j5表
        #endregion

        #region//j1_4表
        #endregion

        #region//j2_4表
        #endregion

        #region//j1_4表col2
        #endregion

        #region//j2_4表col2
        #endregion

        #region //j1_2f1表
        #endregion

        #region//j1_3f2表
        #endregion

        #region//j2_3f表
        #endregion

        #region//j1_3表col3
        #endregion

        #region//j2_3f表col3
        #endregion

        #region//j1_3表col4
        #endregion

        #region//j2_3f表col4
        #endregion

        #region //j1_3表col5
        #endregion

        #region//j2_3表col5
        #endregion

        #region//j1_3表col6
        #endregion

        #region//j2_3表col6
        #endregion

        #region//j1_2表
        #endregion

        #region//j1_2f2表
        #endregion

        #region//j2_2表
        #endregion

        #region//j2_2f表
        #endregion

        #region//j1_4表
        #endregion
        #region//j1_3表
        #endregion

        #region//j2_3表
        #endregion

        #region//基本变量
        #endregion

        #region//j1_3表col7
        #endregion

        #region//j2_3表col7
        #endregion

        #region//j1_3表col8

        #endregion

        #region//j2_3表col8

        #endregion

        #region//j1_3表col9

        #endregion

        #region//j2_3表col9

        #endregion

        #region//j1_3表col10

        #endregion
        #region//j2_3表col10

        #endregion
        #endregion

        /// <summary>
        /// No initializer, so it is null until assigned, and calls through it before then throw
        /// NullReferenceException. It is protected, so subclasses reach the data layer through this
        /// field.
        /// </summary>
        protected Beldevo.DataAccess.Zbinfor.IDALZb ZbDataAccess;
        /// <summary>
        /// Private, so only code in the parts of ZBBase can reach it, not subclasses. It is also
        /// null until assigned.
        /// </summary>
        private Beldevo.DataAccess.ConnectionBase _Conn;

    }
}
