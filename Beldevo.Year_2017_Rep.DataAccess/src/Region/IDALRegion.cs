/*
 * Declares the data-access contract for region records. It covers counting, paged and filtered
 * queries, single-record lookups, copying into another database, and inserting inside a
 * transaction. Results come back as DataTable, ObservableCollection<ModelRegionInfo>, List,
 * XElement or plain values, depending on the caller's needs. Many members take a global flag and a
 * table name, so one implementation can serve both regioninfo and regionimport (the defaults
 * shown) in either mode. The Count overloads take the same filters as the paged queries, so a
 * pager can be sized before a page is fetched with index and length.
 */
using System.Collections.Generic;
using System.Data;
using System.Collections.ObjectModel;
using IxvoLia.Model;
using IxvoLia.Unity;
using System.Data.Common;
using System.Data.OleDb;
using System.Xml.Linq;

namespace Beldevo.Year_2017_Rep.DataAccess.Region
{
    /// <summary>
    /// Every levelnum parameter defaults to -1. Leaving it out of both a Count call and the
    /// matching page query keeps the two calls using the same value.
    /// </summary>
    public interface IDALRegion
    {
        #region 共享
        /// <summary>
        /// <para>共享查询，按地区代码查找</para>
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        int Count(string dqdm,bool global,int levelnum=-1);
        /// <summary>
        /// Takes the same dqdm and global pair as the first Count overload, but has no levelnum
        /// parameter.
        /// </summary>
        int CountImport(string dqdm, bool global);
        /// <summary>
        /// <para>通过保存在doc中系统变量的地区代码查询,去掉大陆的无地区类型</para>
        /// </summary>
        /// <param name="dqdm">系统变量的地区代码</param>
        /// <returns></returns>
        int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar, bool global, string tableName = "RegionInfo", int levelnum = -1);

        /// <summary>
        /// <para>共享，查询所有</para>
        /// <para>与地区代码条件匹配</para>
        /// <para>与地区名称的拼音首字母条件匹配</para>
        /// </summary>
        /// <param name="strDqdmOrDqmc">地区代码或地区名称</param>
        /// <param name="strDqmcFirstChar">地区名称的首字母</param>
        /// <param name="global">当前网络类型，如果为true则共享模块，否则为独立模块</param>
        /// <returns>查询记录集</returns>
        DataTable SelectAllDataTable(string dqdm, bool global);
        /// <summary>
        /// <para>共享，与地区代码或地区名称的首字符匹配</para>
        /// </summary>
        /// <param name="strDqdmOrDqmc">地区代码或地区名称</param>
        /// <param name="strDqmcFirstChar">地区名称的首字母</param>
        /// <param name="global">当前网络类型，如果为true则共享模块，否则为独立模块</param>
        /// <returns>查询记录集</returns>
        DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool global);
        /// <summary>
        /// <para>共享查询，展现</para>
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM, string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1);

        /// <summary>
        /// Takes only dqdm for filtering, with none of the text or first-character filters of the
        /// method above. Sorting is passed as two strings, sortColumn and order, rather than a
        /// bool.
        /// </summary>
        ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1);
        /// <summary>
        /// <para>共享查询，展现</para>
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        ObservableCollection<ModelRegionInfo> SelectEqual(string dqdm, int levelnum);
        /// <summary>
        /// <para>获取某地区大于与上级地区大于等于的下述地区的名称数据信息</para>
        /// </summary>
        /// <param name="dqdmPex">上级地区代码</param>
        /// <returns></returns>
        List<GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool global=false);
        /// <summary>
        /// <para>共享查询</para>
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="queryglobal">查询的地区代码的范围，true为全部，false为包含独立</param>
        /// <param name="tablename">所要查询的表名，为空表示查询regioninfo，不为空则查询regionimport</param>
        /// <returns>查询记录集</returns>
        ModelRegionInfo Select(string dqdm, bool global = false, string tablename = "regioninfo",string datasetName="");
        /// <summary>
        /// Has the same parameter list as Select; only the tablename default differs (regionimport
        /// instead of regioninfo). Passing tablename explicitly to either method overrides its
        /// default.
        /// </summary>
        ModelRegionInfo RegionImportSelect(string dqdm, bool global = false, string tablename = "regionimport", string datasetName="");
        

        /// <summary>
        /// 获取地区信息及其父地区的地区代码和级数
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        DataTable GetChildFatherDqdmAndLevel(string dqdm, bool global = false);
        /// <summary>
        /// 获取地区的级数
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        int GetLevelNum(string dqdm, bool global = false);

        /// <summary>
        /// 根据dqdm获取dqmc
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        string SelectDQMC(string dqdm);

        /// <summary>
        /// Takes a starting level number and an ending level number as well as dqdm. Neither has a
        /// default, so callers must supply both.
        /// </summary>
        DataTable SelectAllList(string dqdm, int levelNumber, int endlevelNumber);
        #region 复制相关
        /// <summary>
        /// <para>复制指定地区代码下所有地区信息</para>
        /// <para>地区的级数与父地区和主码有约束重建有限关系，不能将某地区信息插入的同一张表中</para>
        /// </summary>
        /// <param name="dqdm">要复制的地区代码，如果dqdm不为''，复制除DQDM字段匹配外的所有地区信息</param>
        /// <param name="TargetDBName">进行复制操作的目标数据库的名称。如果该名称不存在，则将当前数据库作为复制操作的目标</param>

        void CopyInto(string TargetDBName, string dqdm, string regionTableName = "regioninfo");

        /// <summary>
        /// <para>复制指定地区代码下所有地区信息</para>
        /// <para>地区的级数与父地区和主码有约束重建有限关系，不能将某地区信息插入的同一张表中</para>
        /// </summary>
        /// <param name="dqdm">要复制的地区代码，如果dqdm不为''，复制除DQDM字段匹配外的所有地区信息</param>
        /// <param name="TargetDBName">进行复制操作的目标数据库的名称。如果该名称不存在，则将当前数据库作为复制操作的目标</param>
        /// <param name="datasetName"></param>
        /// <param name="index"></param>
        void CopyInto(string TargetDBName, string dqdm, string regionTableName, int index);
        #endregion

        #endregion

        /// <summary>
        /// Takes three strings, dqmc, ShiJidqdm and strdqdm, and returns a single string rather
        /// than a record or table.
        /// </summary>
        string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm);
        DataTable SelectBydqdmlevel(string dqdm, int levelnum);
        /// <summary>
        /// This method and the next have identical signatures and return List instead of
        /// ObservableCollection. They can only be told apart by name.
        /// </summary>
        List<ModelRegionInfo> SelectAllByDQDM(string dqdm);
        List<ModelRegionInfo> SelectAllFeiTongJiByDQDM(string dqdm);

        /// <summary>
        /// Each of the four list filters defaults to null, so a call with only dqdm is valid.
        /// </summary>
        DataTable GetChildFatherDwdm(string dqdm, List<string> XxdmsXzhz = null, List<string> XxlbdmsXzhz = null, List<string> LsgxdmsXZHZ = null, List<string> CxfldmsXZHZ = null);

        DataTable SelectDQBS(string dqdm);

        XElement SelectAllRegionclassificationinfo();

        DataTable GetDqdmAndLevelByDQDM(string dqdm, string guoluLevel);

        DataTable SelectByDQDM(string dqmc, int levelNum);
        DataTable SelectDQDMAnd99A(string dqdm, bool global = false);
        /// <summary>
        /// Takes a caller-supplied DbTransaction, so the insert can run inside a larger unit of
        /// work that the caller commits. datasetName defaults to an empty string.
        /// </summary>
        bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "");
        ObservableCollection<ModelRegionInfo> SelectAllByDQDMAndDQMC(string dqdm,string dqmc);
    }
}
