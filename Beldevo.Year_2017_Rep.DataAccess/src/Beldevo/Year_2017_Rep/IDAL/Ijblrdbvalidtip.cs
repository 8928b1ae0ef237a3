using System.Data;
using System.Collections.ObjectModel;
using IxvoLia.Model; 
using Beldevo.Year_2017_Rep.Model;
namespace Beldevo.Year_2017_Rep.IDAL
{
    /// <summary>
    /// 接口层jblrdbvalidtip
    /// </summary>
    public interface Ijblrdbvalidtip
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(string DWDM,string DQDM,string JBDM,string ZBDM);
        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Add(Beldevo.Year_2017_Rep.Model.jblrdbvalidtip model);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Beldevo.Year_2017_Rep.Model.jblrdbvalidtip model);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(string DWDM,string DQDM,string JBDM,string ZBDM);
        /// <summary>
        /// JBDM defaults to null; the composite-key Delete instead needs all four keys.
        /// </summary>
        bool DeleteByDWDM(string DWDM, string JBDM = null);
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Beldevo.Year_2017_Rep.Model.jblrdbvalidtip GetModel(string DWDM,string DQDM,string JBDM,string ZBDM);
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Beldevo.Year_2017_Rep.Model.jblrdbvalidtip DataRowToModel(DataRow row);
        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);
        /// <summary>
        /// <para>填报基本建设，绘制校验状况报表</para>
        /// <para>查询出某地区某基本码的所有校验信息(JBDM == null时)</para>
        /// <para>查询出某单位学校特定基本码下的校验信息(JBDM != null时)</para>
        /// </summary>
        /// <returns>记录集</returns>
        ObservableCollection<jblrdbvalidtip> Selectjblrdbvalidtip(string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, string jbdm = null, string dwdm = null, string zbdm = null, string changeReason = null, bool? commentType = null, string table = "jblrdbvalidtip");

        /// <summary>
        /// Count counterpart of Selectjblrdbvalidtip with the same filters and table default; keep
        /// the two in step so paging totals agree.
        /// </summary>
        int Countjblrdbvalidtip(string dqdm, string jbdm = null, string dwdm = null, string zbdm = null, string changeReason = null, bool? commentType = null, string table = "jblrdbvalidtip");


        /// <summary>
        /// 查询某个单位代码的校验信息（复制专用）
        /// </summary>
        /// <param name="dqdm">查询dqdm范围下数据</param>
        /// <param name="sortColumnName">排序列名</param>
        /// <param name="isAsc">是否升序</param>
        /// <param name="jbdm">指定查询JBDM条件</param>
        /// <param name="commentType">区分是备注还是校验类型，true：备注，false：校验，null：备注和校验都查</param>
        /// <param name="dwdm">指定查询单位代码</param>
        /// <param name="zmdm">指定查询指标代码</param> 
        /// <param name="changereason">指定查询变化原因</param>
        /// <returns></returns>
        DataTable SelectDistinctByShowSwitch(string dqdm, string sortColumnName, bool isAsc, string jbdm = null, bool? commentType = null, string dwdm = null, string zmdm = null, string changereason = null);
    }
}
