using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Xml.Linq;
using IxvoLia.Model;
using IxvoLia.Unity;
using System.Data.Common;
namespace Beldevo.Year_2020_Rep.DataAccess.Region
{
    /// <summary>
    /// 创建日期: 2015-09-8
    /// 描述： 地区信息表的IDAL接口
    /// </summary>
    public interface IDALRegion
    {
        /// <summary>
         /// 日期: 2015-09-08
         /// 描述:输出符合dqdm字段上有值的记录数
         /// 输入:
         ///     <param name="dqdm"> 用于限定源表中符合的记录</param>
        ///     <param name="global">是否包含全局（上级）数据，false：不包含</param>
     /// 输出:
     ///     <value>总数</value>
     /// </summary>
        int Count(string dqdm, bool global, int levelnum = -1);
        /// <summary>
        /// Counts the regionimport side, the table that RegionImportSelect reads.
        /// </summary>
        int CountImport(string dqdm, bool global);
        /// <summary>  
        /// 日期: 2015-09-08
        /// 描述:输出符合dqdm和dqmc开头或者地区名称首字母的记录的总数
         /// 输入:
         ///     <param name="defaultDQDM"> 用于限定源表中符合的记录</param>
         ///     <param name="dqdmOrdqmc"> 用于限定源表中符合的记录</param>
         ///     <param name="firstChar"> 用于限定源表中符合的记录</param>
         /// 输出:
         ///     <value>总数</value>
     /// </summary>
        int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar, bool global, string tableName = "RegionInfo", int levelnum = -1);

        /// <summary>
        /// 日期: 2015-09-08
        /// 描述: 查询符合条件的datatable
        /// 输入:
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">是否包含全局（上级）数据，false：不包含</param>
        /// 输出:
        ///     <value>返回值</value>
        /// </summary> 
        DataTable SelectAllDataTable(string dqdm, bool global);

        /// <summary>
        /// 日期: 2015-09-08
        /// 描述: 查询符合条件的datatable
        /// 输入:
        /// <param name="strDqdmOrDqmc">地区名称</param>
        /// <param name="strDqmcFirstChar">地区名称首字母</param>
        /// 输出:
        ///     <value>返回值</value>
        /// </summary>  
        DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar,
                                                           bool global);

        /// <summary>
        /// 日期: 2015-09-08
        /// 描述:输出符合dqdm和dqmc开头或者地区名称首字母的记录
         /// 输入:
         ///     <param name="defaultDQDM"> 用于限定源表中符合的记录</param>
         ///     <param name="dqdmOrdqmc"> 用于限定源表中符合的记录</param>
         ///     <param name="dqmcFirstChar"> 用于限定源表中符合的记录</param>
         /// 输出:
         ///     <value>List model</value>
     /// </summary>
     ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM, string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1);



     /// <summary>
     /// 日期: 2015-09-08
     /// 描述:输出符合dqdm的记录
      /// 输入:
      ///     <param name="dqdm"> 用于限定源表中符合的记录</param>
      /// 输出:
      ///     <value>List model</value>
     /// </summary>
        ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1);


      /// <summary>
      /// 日期: 2015-09-08
      /// 描述: 根据地区名称获取地区代码
       /// 输入:
       ///     <param name="dqdm"> 用于限定源表中符合的记录</param>
      /// 输出:
      ///     <value>返回值</value>
        /// </summary>
        ObservableCollection<ModelRegionInfo> SelectEqual(string dqdm, int levelnum);


        /// <summary>
        /// 日期: 2015-09-08
        /// 描述: 根据地区代码前缀查询该地区下级结构的地区名称
        /// 输入:
        ///     <param name="dqdmPex"> 用于限定源表中符合的记录</param>
        ///     <param name="global">是否包含全局（上级）数据，false：不包含</param>
        /// 输出:
        ///     <value>地区名称</value>
        /// </summary>
        List<GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool global = false);



       /// <summary>
       /// 日期: 2015-09-08
       /// 描述: 根据地区名称获取地区代码
        /// 输入:
        ///     <param name="global">是否包含全局（上级）数据，false：不包含</param>
        /// 输出:
        ///     <value>返回值</value>
       /// </summary>
        ModelRegionInfo Select(string dqdm, bool global = false, string tablename = "regioninfo", string datasetName = "");
        /// <summary>
        /// 选择地区导入的地区
        /// </summary>
        ModelRegionInfo RegionImportSelect(string dqdm, bool global = false, string tablename = "regionimport", string datasetName = "");
        /// <summary>
        /// 获得自己和所有子地区
        /// </summary>
        DataTable GetChildFatherDqdmAndLevel(string dqdm, bool global = false);


        /// <summary>
        /// 日期: 2015-12-16
        /// 描述: 根据行政地区代码从地区表中查出对应的级数
        /// 输入:
        ///     <param name="dqdm">行政地区代码</param> 
        ///     <param name="global">是否包含上级地区数据</param>
        /// 输出:
        ///     <value>返回地区表级数</value>
        /// </summary>
        int GetLevelNum(string dqdm, bool global = false);

        /// <summary>
        /// 根据地区代码查询相关信息
        /// </summary>
        string SelectDQMC(string dqdm, string tableName = "RegionInfo");

        /// <summary>
        /// 获得自己和所有子地区
        /// </summary>
        DataTable SelectAllList(string dqdm, int levelNumber, int endlevelNumber);

        /// <summary>
        /// 地区信息在数据库之间拷贝
        /// </summary>
        /// <param name="TargetDBName">目标数据库</param>
        /// <param name="dqdm">地区的代码</param>
        /// <param name="regionTableName">地区表名</param>
        void CopyInto(string TargetDBName, string dqdm, string regionTableName = "regioninfo");

        /// <summary>
        /// 地区信息在数据库之间拷贝
        /// </summary>
        /// <param name="TargetDBName">目标数据库</param>
        /// <param name="dqdm">地区的代码</param>
        /// <param name="regionTableName">地区表名</param>
        void CopyInto(string TargetDBName, string dqdm, string regionTableName, int index);

        /// <summary>
        /// 根据地 区名称获取其父地区代码
        /// </summary>
        /// <param name="dqmc">地区名称</param>
        /// <param name="ShiJidqdm">地区代码前两位</param>
        /// <param name="strdqdm">地区代码</param>
        string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm);

        /// <summary>
        /// 日期: 2015-11-23
        /// 描述: 根据父区域代码和地区等级级数
        /// 输入:
        ///     <param name="dqdm">地区代码</param>
        ///     <param name="levelnum">级数</param>
        /// 输出:
        ///     <value>返回该地区datatable</value>
        /// </summary>
        DataTable SelectBydqdmlevel(string dqdm, int levelnum);
        /// <summary>
        /// 根据地区代码查询地区信息
        /// </summary>
        List<ModelRegionInfo> SelectAllByDQDM(string dqdm);

        /// <summary>
        /// 查询出包括分校的地区信息
        /// </summary>
        List<ModelRegionInfo> SelectAllFeiTongJiByDQDM(string dqdm);

        /// <summary>
        /// A null filter list is the default; a caller must not assume what an empty list means.
        /// </summary>
        DataTable GetChildFatherDwdm(string dqdm, List<string> XxdmsXzhz = null, List<string> XxlbdmsXzhz = null, List<string> LsgxdmsXZHZ = null, List<string> CxfldmsXZHZ = null);


        /// <summary>
        /// Returns the region flag data for dqdm.
        /// </summary>
        DataTable SelectDQBS(string dqdm);

        /// <summary>
        /// 日期: 2018-01-4
        /// 描述: 查询该地区下特殊行政区划信息
        /// 输入:
        /// 输出:
        ///     <value>返回该信息</value>
        /// </summary>
        XElement SelectAllRegionclassificationinfo();

        /// <summary>
        /// guoluLevel is a string, unlike the int levels used elsewhere in this interface.
        /// </summary>
        DataTable GetDqdmAndLevelByDQDM(string dqdm, string guoluLevel);

        /// <summary>
        /// 根据地区行政代码或者部省区号或者人口数量查询地区信息
        /// </summary>
        /// <param name="dqmc">地区名称</param>
        /// <param name="levelNum">地区级别</param>
        DataTable SelectByDQDM(string dqmc, int levelNum);

        /// <summary>
        /// 查询某地区下99打头的地区代码
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">是否查本系地区</param>
        DataTable SelectDQDMAnd99A(string dqdm, bool global = false);

        /// <summary>
        /// Runs inside the caller's transaction, so the caller commits or rolls back.
        /// </summary>
        bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "");

        /// <summary>
        /// Matches on both the region code and the region name.
        /// </summary>
        ObservableCollection<ModelRegionInfo> SelectAllByDQDMAndDQMC(string dqdm, string dqmc);

        /// <summary>
        /// The list form of the valid-region lookup for one table type.
        /// </summary>
        List<ModelRegionInfo> GetValidDQDM(string dqdm, string jtableType);
    }
}
