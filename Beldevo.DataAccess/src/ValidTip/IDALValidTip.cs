using System.Collections.Generic;
using Beldevo.Model._2015;
using IxvoLia.Model;
using System.Collections.ObjectModel;
using Beldevo.Model.Enums;
using System.Data;
using System.Data.Common;

namespace Beldevo.DataAccess.ValidTip
{
    /// <summary>
    /// 错误信息
    /// </summary>
    public interface IDALValidTip
    {
        /// <summary>
        /// 修改错误信息
        /// </summary>
        /// <param name="__ModelValidtip">错误信息model</param>
        /// <returns></returns>
        bool UpdateModelValidtipList(List<ModelValidtip> __ModelValidtip);
        /// <summary>
        /// 修改错误信息内容
        /// </summary>
        /// <param name="item">错误信息对象</param>
        /// <param name="newTipContent">结果信息</param>
        /// <returns></returns>
        bool UpdateTipContent(ModelValidtip item, string newTipContent);


        /// <summary>
        /// 查询错误信息
        /// </summary>
        /// <param name="dwdm">单位代码</param>
        /// <param name="sortColumnName">排序</param>
        /// <param name="isAsc">升序</param>
        /// <param name="limitIndex">开始条数</param>
        /// <param name="limitLength">查询长度</param>
        /// <param name="zxxcfxxlb">中小学拆分学校类别</param>
        /// <param name="gjcf">高级中学拆分</param>
        /// <param name="ftype">地区或学校类型小于6为学校 大于等于6为地区</param>
        /// <param name="Reserved">级别</param>
        /// <returns></returns>
        ObservableCollection<ModelValidtip> Select(string dwdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, int? zxxcfxxlb = default(int?), int? gjcf = default(int?), int? ftype = default(int?), int? Reserved = default(int?), string table = "validtip");
       
        /// <summary>
        /// 地区和学校查询条数
        /// </summary>
        /// <param name="dwdm">单位代码</param>
        /// <param name="zxxcfxxlb">中小学拆分</param>
        /// <param name="gjcf">高级中学拆分</param>
        /// <param name="ftype">地区学校类型</param>
        /// <param name="Reserved">级别</param>
        /// <returns></returns>
        int Count(string dwdm, int? zxxcfxxlb = default(int?), int? gjcf = default(int?), int? ftype = default(int?), int? Reserved = default(int?), string table = "validtip");
        /// <summary>
        /// 调配查询列表
        /// </summary>
        /// <param name="dqdm">调配地区</param>
        /// <param name="sortColumnName">排序</param>
        /// <param name="isAsc">升序</param>
        /// <param name="limitIndex">开始条数</param>
        /// <param name="limitLength">查询长度</param>
        /// <param name="jbdms">级别</param>
        /// <param name="FormulaID">公式</param>
        /// <param name="dwdm">单位代码</param>
        /// <param name="ftype">类型</param>
        /// <returns></returns>
        ObservableCollection<ModelValidtip> SelectDQ(string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = default(int?), string table = "validtip");
        /// <summary>
        /// 调配查询条数
        /// </summary>
        /// <param name="dqdm">调配地区</param>
        /// <param name="jbdms">级别</param>
        /// <param name="FormulaID">公式</param>
        /// <param name="dwdm">单位代码</param>
        /// <param name="ftype">类型</param>
        /// <returns></returns>
        int CountDQ(string dqdm, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = default(int?), string table = "validtip");
        
        /// <summary>
        /// 通过单位代码删除错误信息
        /// </summary>
        /// <returns></returns>
        bool DeleteByDWDM(string DWDM);
        /// <summary>
        /// 根据DWDM删除错误信息
        /// </summary>
        /// <param name="trans">事务</param>
        /// <param name="dwdm">DWDM</param>
        /// <param name="dataDBName">dataDBName</param>
        /// <returns></returns>
        bool Delete(DbTransaction trans, string dwdm, string dataDBName = "");

        /// <summary>
        /// 查询队列
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="jbdms">级别代码</param>
        /// <param name="ftype">类型</param>
        /// <returns></returns>
        DataTable SelectDistinctDW(string dqdm, string[] jbdms = null, int? ftype = default(int?));
        
        /// <summary>
        /// 查询队列
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="jbdms">级别代码</param>
        /// <param name="ftype">类型</param>
        /// <returns></returns>
        DataTable SelectDistinctFormula(string dqdm, string[] jbdms = null, int? ftype = default(int?));
    }


}
