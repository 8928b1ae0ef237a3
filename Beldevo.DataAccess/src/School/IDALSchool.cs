using System.Collections.Generic;
using Beldevo.Model._2015;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using Beldevo.Model.Enums;
using Beldevo.Model;

namespace Beldevo.DataAccess.School
{
    /// <summary>
    /// Contract for school lookup and copying. Count and the paged SelectSchool share the same
    /// region, keyword, first-letter and code-array filters, so a caller can page with one and
    /// total with the other; Count takes SelectSchool's searchdqdmordqmc as searchedDQDMorDQMC. The two SelectSchool overloads
    /// differ in both filter and result type: the array form returns bindable models, and the
    /// single-code form returns a DataTable. Select defaults to the "schoolinfo" table and an empty
    /// dataset name. Insert takes the transaction from the caller, so committing or rolling back
    /// belongs to whoever opened it. CopyInto defaults dwdm to an empty string.
    /// </summary>
    public interface IDALSchool
    { 
        #region 查询       
        /// <summary>
        /// 根据多个地区代码,调查单位代码查询Schoolinfo表中学校的总数
        /// 在没有选调查代码这查一把单位的select全国1.18
        /// </summary>
        /// <param name="dqdms">地区代码数组</param>
        /// <param name="searchxxdmorxxmc">单位名称及单位代码</param>
        /// <param name="searchxxdmfirstchar">单位名称或单位代码的首字母拼接？</param>
        /// <param name="lsgxdms">学校隶属关系代码</param>
        /// <param name="xxlbdms">学校类别代码</param>
        /// <param name="cxfldms">学校类别分类代码</param>
        /// <param name="global">1.21调查显示统计学校所在地数据</param>
        /// <param name="searchedDQDMorDQMC">地区代码或地区名称，同 SelectSchool 的 searchdqdmordqmc</param>
        /// <returns></returns>
        int Count(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, bool global, string searchedDQDMorDQMC = null);
        /// <summary>
        /// 根据地区代码查询学校
        /// </summary>
        /// <param name="dqdms">地区代码</param>
        /// <param name="searchxxdmorxxmc">单位名称及单位代码</param>
        /// <param name="searchxxdmfirstchar">单位名称或单位代码的首字母拼接？</param>
        /// <param name="lsgxdms">学校隶属关系代码</param>
        /// <param name="xxlbdms">学校类别代码</param>
        /// <param name="cxfldms">学校类别分类代码</param>
        /// <param name="index">分页查询起始记录数</param>
        /// <param name="length">分页查询记录多少</param>
        /// <param name="sortColumn">要排序的列名</param>
        /// <param name="order">排序方式</param>
        /// <returns>学校信息</returns>
        ObservableCollection<ModelSchoolInfo> SelectSchool(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global, string searchdqdmordqmc);

        /// <summary>
        /// 查询学校信息
        /// </summary>
        /// <param name="xxdm">学校代码</param>
        /// <returns></returns>
        ModelSchoolInfo Select(string xxdm, bool global = false, string datasetName = "", string datatableName = "schoolinfo");

        /// <summary>
        /// 根据学校代码查询详细的学校信息
        /// </summary>
        /// <param name="xxdm">学校代码</param>
        /// <returns></returns>
        ModelSchoolInfo SelectDetail(string xxdm, bool global = false);
        /// <summary>
        /// 查询全部的学校信息
        /// </summary>
        /// <returns></returns>
        List<ModelSchoolInfo> SelectAllDetail();

        /// <summary>
        /// 按地区代码
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        ObservableCollection<ModelSchoolInfo> SelectEqual(string dqdm);

        /// <summary>
        /// 查询学校信息(根据地区代码)
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        DataTable SelectSchool(string dqdm);

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="model">学校信息模型</param>
        /// <param name="datatableName">数据据表名字</param>
        /// <param name="datasetName">数据集名字</param>
        /// <param name="trans">数据库事务</param>
        /// <returns></returns>
        bool Insert(DbTransaction trans, ModelSchoolInfo model, string datatableName, string datasetName = "");

        /// <summary>
        /// 复制当前数据到目标数据库中
        /// </summary>
        /// <param name="TargetDBName">目标数据库名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dwdm">单位代码</param>
        void CopyInto(string TargetDBName, string dqdm, string dwdm = "");

        /// <summary>
        /// 根据where条件查询学校信息
        /// </summary>
        /// <param name="filer">字段查询语句</param>
        /// <returns></returns>
        DataTable SelectSchoolByWhere(string filer);

        /// <summary>
        /// 根据多个地区代码,调查单位代码查询Schoolinfo表中学校的总数
        /// 在没有选查代码这查一把单位的select datatable
        /// </summary>
        /// <param name="dqdms">地区代码数组</param>
        /// <param name="searchxxdmorxxmc">单位名称及单位代码</param>
        /// <param name="searchxxdmfirstchar">单位名称或单位代码的首字母拼接？</param>
        /// <param name="lsgxdms">学校隶属关系代码</param>
        /// <param name="xxlbdms">学校类别代码</param>
        /// <param name="cxfldms">学校类别分类代码</param>
        /// <param name="global">1.21调查显示统计学校所在地数据</param>
        /// <returns></returns>
        DataTable SelectSchoolDataTable(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global);

        #endregion
    }
}
