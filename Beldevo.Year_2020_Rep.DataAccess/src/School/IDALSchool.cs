using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Xml.Linq;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model.Enums;
namespace Beldevo.Year_2020_Rep.DataAccess.School
{
    /// <summary>
    /// 日期: 2015-03-18
    /// 描述: 抽象访问SchoolInfo数据表的学校访问接口
    /// </summary>
    public interface IDALSchool
    {
        /// <summary>
        /// 日期: 2015-03-18
        /// 描述: 根据查询条件输出符合条件的学校的总数
        /// 输入:
        ///     <param name="dqdms"> 用于限定源表中符合的记录</param>
        ///     <param name="searchxxdmorxxmc"> 用于限定源表中符合的记录</param>
        ///     <param name="searchxxdmfirstchar"> 用于限定源表中符合的记录</param>
        ///     <param name="lsgxdms"> 用于限定源表中符合的记录</param>
        ///     <param name="xxlbdms"> 用于限定源表中符合的记录</param>
        ///     <param name="cxfldms">学校产权代码 </param>
        /// 输出:
        ///     <value>总数</value>
        /// </summary>
        int Count(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, bool global, string searchedDQDMorDQMC = null, SchoolTypeOptions schoolTypeOption = SchoolTypeOptions.AllSchools, bool bContainsFenXiao = false);

        /// <summary>
        /// 日期: 2015-03-18
        /// 描述: 根据查询条件输出符合条件的学校
        /// 输入:
        ///     <param name="dqdms"> 用于限定源表中符合的记录</param>
        ///     <param name="searchdqdmordqmc"> 用于限定源表中符合的地区代码或地区名称</param>
        ///     <param name="searchxxdmorxxmc"> 用于限定源表中符合的记录</param>
        ///     <param name="searchxxdmfirstchar"> 用于限定源表中符合的记录</param>
        ///     <param name="lsgxdms"> 用于限定源表中符合的记录</param>
        ///     <param name="xxlbdms"> 用于限定源表中符合的记录</param>
        ///     <param name="cxfldms">学校产权代码</param>
        ///     <param name="index">从结果的第几条记录开始获取</param> 
        /// <param name="length">一次从结果查询的记录的行数</param>
        /// 输出:
        ///     <value>List model</value>
        /// </summary>
        ObservableCollection<ModelSchoolInfo> SelectSchool(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global, string searchdqdmordqmc, SchoolTypeOptions schoolTypeOption = SchoolTypeOptions.AllSchools, bool bContainsFenXiao = false);

        /// <summary>
        /// Reads from schoolinfo unless a different table name is passed.
        /// </summary>
        ModelSchoolInfo Select(string xxdm, bool global = false, string datasetName = "", string datatableName = "schoolinfo");
        /// <summary>
        /// Detail form of Select, taking only the school code and the global flag.
        /// </summary>
        ModelSchoolInfo SelectDetail(string xxdm, bool global = false);
        /// <summary>
        /// Returns full detail for the schools under one region.
        /// </summary>
        List<ModelSchoolInfo> SelectAllDetailByDQDM(string dqdm);

        /// <summary>
        /// 根据多个地区和多个隶属关系，学校类别 查询学校
        /// </summary>
        List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, short[] lsgxdms, short[] xxlbdms);

        /// <summary>
        /// Returns the merged schools tied to one school code.
        /// </summary>
        List<ModelSchoolInfo> SelectAllMergedSchoolDetailByXXDM(string xxdm);

        /// <summary>
        /// 日期: 2015-06-27
        /// 描述: 根据dqdm来取符合条件的数据记录
        /// 输入:
        ///     <param name="dqdm"> 用于限定源表中符合的记录</param> 
        /// 输出:
        ///     <value>返回值</value>
        /// </summary>
        ObservableCollection<ModelSchoolInfo> SelectEqual(string dqdm);

        /// <summary>
        /// 学校信息在数据库之间拷贝
        /// <para> 新增存储过程</para>
        /// </summary>
        /// <param name="TargetDBName">目标数据库</param>
        /// <param name="dqdm">地区的代码</param>
        /// <param name="dwdm">单位代码,可空</param>
        void CopyInto(string TargetDBName, string dqdm, string dwdm = "");
        /// <summary>
        /// The index overload has no default for datasetName, unlike the three-argument form.
        /// </summary>
        void CopyInto(string TargetDBName, string dqdm, string datasetName, int index);
        /// <summary>
        /// filer is used as a WHERE condition as given, so the caller owns its content.
        /// </summary>
        DataTable SelectSchoolByWhere(string filer);
        /// <summary>
        /// DataTable form of SelectSchool; it lacks the region search, the type option and the
        /// branch-school flag.
        /// </summary>
        DataTable SelectSchoolDataTable(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global);

        /// <summary>
        /// 根据多个学校代码返回多个学校信息
        /// </summary>
        ObservableCollection<ModelSchoolInfo> SelectSchools(string[] xxdms);

        /// <summary>
        /// levelnum limits which region level is read.
        /// </summary>
        DataTable SelectXXBS(string dqdm, int levelnum);
        /// <summary>
        /// 日期: 2018-01-4
        /// 描述: 查询该地区下小学系列概念信息
        /// 输入:
        /// 输出:
        ///     <value>返回该信息</value>
        /// </summary>
        XElement SelectAllSchoolclassificationinfo();

        /// <summary>
        /// 日期: 2015-10-20
        /// 描述: 插入考核院校中的数据,事务方法
        /// 输入:
        ///     <param name="trans">数据库事务</param>
        ///     <param name="model">实体</param>
        ///     <param name="datatableName">插入schoolinfo表</param>
        /// 输出:
        ///     <value>是否插入成功的标记</value>
        /// </summary>
        bool Insert(DbTransaction trans, ModelSchoolInfo model, string datatableName, string datasetName = "");
        /// <summary>
        /// 根据指定学校名称关键字, 查找学校信息对象集合
        /// </summary>
        /// <param name="xxmcKey">学校名称部分关键字(不包括单位代码中的数字)</param>
        List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, string[] lsgxmcs, string[] xxlbmcs, string[] cxflmcs, string xxmcKey, string lastYearDataBase);

        /// <summary>
        /// 该学校是否存在历史文件中
        /// </summary>
        bool ExistInSchoolInfo(string xxdm, string dataBaseName);

        /// <summary>
        /// Takes its codes as one string and returns one string.
        /// </summary>
        string GetDqdms(string xxdms);

        /// <summary>
        /// Like GetDqdms, it works on a single string rather than an array.
        /// </summary>
        string GetLsgxdms(string lsgxdms);
    }
}
