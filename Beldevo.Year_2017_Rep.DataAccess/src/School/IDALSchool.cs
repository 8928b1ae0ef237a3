/*
 * Declares the data-access contract for school records. It covers counts and paged queries
 * filtered by dqdms arrays, short code arrays, text search and a SchoolTypeOptions value. It also
 * covers single and bulk lookups, copying into another database, and inserting inside a
 * transaction. The using alias binds SchoolTypeOptions to the Beldevo.Year_2017_Rep.Model.Enums
 * type even if an imported namespace such as IxvoLia.Model.Enums declares a type of that name,
 * because an alias is looked up before namespace imports. Count and SelectSchool share their
 * leading filter parameters, so a pager can be sized with the first and filled with the second.
 */
using IxvoLia.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using IxvoLia.Model.Enums;
using SchoolTypeOptions = Beldevo.Year_2017_Rep.Model.Enums.SchoolTypeOptions;
using System.Xml.Linq;
using System.Data.Common;

namespace Beldevo.Year_2017_Rep.DataAccess.School
{
    /// <summary>
    /// In SelectSchool the search parameter searchdqdmordqmc has no default, while the matching
    /// parameter in Count (searchedDQDMorDQMC) defaults to null. Calls that omit it therefore
    /// compile only for Count.
    /// </summary>
    public interface IDALSchool
    {
        #region 共享
        /// <summary>
        /// <para>查询当前地区代码下符合学校学校主码或学校名称，高校级别列表，学校类别列表，财政隶属关系列表的记录集</para>
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="searchedDQDMorDQMC"></param>
        /// <param name="searchxxdmorxxmc">学校主码或学校名称</param>
        /// <param name="lsgxdms">隶属关系代码列表</param>
        /// <param name="xxlbdms">学校类别代码列表</param>
        /// <param name="cxfldms">财务隶属关系代码列表</param>
        /// <param name="index">查询行记录初始下标</param>
        /// <param name="length">查询行记录长度</param>
        /// <param name="sortColumn">排序的列名</param>
        /// <param name="order">排序规则</param>
        /// <param name="global">区分独立还是共享模式dd</param>
        /// <returns>查询记录集</returns>
        int Count(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, bool global, string searchedDQDMorDQMC = null, SchoolTypeOptions schoolTypeOption = SchoolTypeOptions.Null);
        /// <summary>
        /// <para>查询当前地区代码下符合学校学校主码或学校名称，高校级别列表，学校类别列表，财政隶属关系列表的记录集</para>
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="searchxxdmorxxmc">学校主码或学校名称</param>
        /// <param name="lsgxdms">隶属关系代码列表</param>
        /// <param name="xxlbdms">学校类别代码列表</param>
        /// <param name="cxfldms">财务隶属关系代码列表</param>
        /// <param name="index">查询行记录初始下标</param>
        /// <param name="length">查询行记录长度</param>
        /// <param name="sortColumn">排序的列名</param>
        /// <param name="order">排序规则</param>
        /// <param name="global">区分独立还是共享的标识</param>
        /// <param name="searchedDQDMorDQMC"></param>
        /// <returns>查询记录集</returns>
        ObservableCollection<ModelSchoolInfo> SelectSchool(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global, string searchdqdmordqmc, SchoolTypeOptions schoolTypeOption = SchoolTypeOptions.Null);

        #region 共享
        /// <summary>
        /// <para>查询共享下的学校信息</para>
        /// <para>取独立时，两条件符合；取共享时，合并地区代码下的所有共享数据库，两条件符合时也是合并</para>
        /// </summary>
        /// <param name="xxdm">要查询的学校代码</param>
        /// <param name="global">指示查询是独立还是共享，true为共享</param>
        /// <param name="datasetName"></param>
        /// <param name="datatableName"></param>
        /// <returns>查询记录集</returns>
        ModelSchoolInfo Select(string xxdm, bool global = false, string datasetName = "", string datatableName = "schoolinfo");

        /// <summary>
        /// Takes only xxdm and global. Unlike Select, this signature has no way to choose a dataset
        /// or table.
        /// </summary>
        ModelSchoolInfo SelectDetail(string xxdm, bool global = false);
        /// <summary>
        /// Returns a List rather than an ObservableCollection, like the two methods after it.
        /// </summary>
        List<ModelSchoolInfo> SelectAllDetailByDQDM(string dqdm);
        /// <summary>
        /// Overloaded further down by a version that filters with name arrays (lsgxmcs, xxlbmcs,
        /// cxflmcs) instead of short code arrays. That version also adds xxmcKey and
        /// lastYearDataBase.
        /// </summary>
        List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, short[] lsgxdms, short[] xxlbdms);
        List<ModelSchoolInfo> SelectAllMergedSchoolDetailByXXDM(string xxdm);

        /// <summary>
        /// <para>共享查询，展现以dqdm登录的学校信息，包含市辖</para>
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        ObservableCollection<ModelSchoolInfo> SelectEqual(string dqdm);
        #endregion

        #region 学校复制操作的相关方法
        /// <summary>
        /// <para>备份指定地区指定学校代码下的所有学校数据信息</para>
        /// <para>复制的目标数据库中必须存在用于学校数据复制的SchoolInfo表，否则将不能进行备份</para>
        /// <para>复制的目标数据库中必须存在用于处理代码的专业使用代码表，否则将不能进行备份</para>
        /// <para>但dwdm为''时，复制指定区代码下的所有学校的数据信息，复制操作的目标数据库仅仅限定为地市数据库和省级数据库</para>
        /// </summary>
        /// <param name="TargetDBName">进行复制操作的目标数据库的名称</param>
        /// <param name="dqdm">填报学校数据所在区域的所在该地区的系统登录用户的代码</param>
        /// <param name="dwdm">学校代码</param>
        /// <exception cref="SchoolNotExistException">学校数据库中不存在要复制的学校数据</exception>
        /// <exception cref="NotSpecialUseDBException">复制操作的目标数据库不是地市数据库和省级数据库中的任何一种类型</exception>
        void CopyInto(string TargetDBName, string dqdm, string dwdm = "");

        /// <summary>
        /// <para>备份指定地区指定学校代码下的所有学校数据信息</para>
        /// <para>复制的目标数据库中必须存在用于学校数据复制的SchoolInfo表，否则将不能进行备份</para>
        /// <para>复制的目标数据库中必须存在用于处理代码的专业使用代码表，否则将不能进行备份</para>
        /// <para>但dwdm为''时，复制指定区代码下的所有学校的数据信息，复制操作的目标数据库仅仅限定为地市数据库和省级数据库</para>
        /// </summary>
        /// <param name="TargetDBName">进行复制操作的目标数据库的名称</param>
        /// <param name="dqdm">填报学校数据所在区域的所在该地区的系统登录用户的代码</param>
        /// <param name="datasetName">数据表名</param>
        /// <param name="index">单位索引（用级数表示）</param>
        /// <exception cref="SchoolNotExistException">学校数据库中不存在要复制的学校数据</exception>
        /// <exception cref="NotSpecialUseDBException">复制操作的目标数据库不是地市数据库和省级数据库中的任何一种类型</exception>
        void CopyInto(string TargetDBName, string dqdm, string datasetName, int index);
        #endregion
        #endregion

        /// <summary>
        /// Takes one free-form filter string instead of typed filter arguments. Callers must build
        /// it in the form the implementation expects.
        /// </summary>
        DataTable SelectSchoolByWhere(string filer);
        /// <summary>
        /// Shares SelectSchool's leading parameters but returns a DataTable. It has no
        /// searchdqdmordqmc or schoolTypeOption parameter, so those two filters cannot be applied
        /// here.
        /// </summary>
        DataTable SelectSchoolDataTable(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global);

        /// <summary>
        /// Takes an array of xxdm values and returns all matches in one collection.
        /// </summary>
        ObservableCollection<ModelSchoolInfo> SelectSchools(string[] xxdms);

        DataTable SelectXXBS(string dqdm, int levelnum);

        /// <summary>
        /// Takes no arguments and returns XML as an XElement rather than a table.
        /// </summary>
        XElement SelectAllSchoolclassificationinfo();
        /// <summary>
        /// Runs under a caller-supplied DbTransaction; datatableName is required and datasetName
        /// defaults to an empty string.
        /// </summary>
        bool Insert(DbTransaction trans, ModelSchoolInfo model, string datatableName, string datasetName = "");
        List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, string[] lsgxmcs, string[] xxlbmcs, string[] cxflmcs, string xxmcKey, string lastYearDataBase);
        /// <summary>
        /// Checks xxdm against a database named by the caller rather than the current one,
        /// returning only true or false.
        /// </summary>
        bool ExistInSchoolInfo(string xxdm, string dataBaseName);
    }
}
