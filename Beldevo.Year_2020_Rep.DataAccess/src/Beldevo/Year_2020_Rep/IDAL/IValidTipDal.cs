using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using IxvoLia.Model;
using Beldevo.Year_2020_Rep.Model;

namespace Beldevo.Year_2020_Rep.IDAL
{
    /// <summary>
    /// 接口层IValidTipDal
    /// </summary>
    public interface IValidTipDal
    {

        #region  BasicMethod 基本方法


        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Add(Beldevo.Year_2020_Rep.Model.ValidTip3 model);

        /// <summary>
        /// 修改数据
        /// </summary>
        bool Update(Beldevo.Year_2020_Rep.Model.ValidTip3 model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(string DWDM, string DQDM, string JBDM, string ZBDM);

        /// <summary>
        /// 删除某个学校的某个表中的数据。调用的时候如果第二个参数传递为空,则是删除某个学校的所有表中的数据。
        /// </summary>
        /// <param name="DWDM">单位代码</param>
        /// <param name="JBDM">机构表代码</param>
        /// <returns></returns>
        bool DeleteByDWDM(string DWDM, string JBDM=null);
        /// <summary>
        /// 得到一个实体
        /// </summary>
        Beldevo.Year_2020_Rep.Model.ValidTip3 GetModel(string DWDM, string DQDM, string JBDM, string ZBDM);


        /// <summary>
        /// 从数据行表中得到一个实体
        /// </summary>
        ValidTip3 DataRowToModel(DataRow row);





        #region 数据展示


        /// <summary>
        /// 多条件查询数据
        /// </summary>
        ObservableCollection<ValidTip3> Selectjblrdbvalidtip(string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, string jbdm = null, string dwdm = null, string zbdm = null, string changeReason = null, bool? commentType = null, string table = "jblrdbvalidtip");

        /// <summary>
        /// 求多条件查询的行数
        /// </summary>
        int Countjblrdbvalidtip(string dqdm, string jbdm = null, string dwdm = null, string zbdm = null, string changeReason = null, bool? commentType = null, string table = "jblrdbvalidtip");


        /// <summary>
        /// 根据显示和隐藏数据这个开关，返回的数据集中应该不同的变动原因
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="sortColumnName">排序字段名</param>
        /// <param name="isAsc">升序还是降序</param>
        /// <param name="jbdm">机构代码</param>
        /// <param name="commentType">评议员类型</param>
        /// <param name="dwdm">单位代码</param>
        /// <param name="zmdm">指标代码</param>
        /// <param name="changereason">变动原因</param>
        /// <returns></returns>
        DataTable SelectDistinctByShowSwitch(string dqdm, string sortColumnName, bool isAsc, string jbdm = null, bool? commentType = null, string dwdm = null, string zmdm = null, string changereason = null);

        #endregion

        /// <summary>
        /// 创建一个没有数据的临时表jblrdbvalidtiptemp
        /// </summary>
        void CreateJblrdbvalidtipTemp();

        /// <summary>
        /// 得到某个学校最近两年的数据
        /// </summary>
        /// <param name="tipModel">jblrdbvalidtip模型</param>
        /// <param name="comparedSetting">比较设置</param>
        /// <returns>jblrdbvalidtip集合</returns>
        List<ValidTip3> GetCurrentAndLastYearData(ValidTip3 tipModel, ModelComparedSetting comparedSetting);


        /// <summary>
        /// 将要更新的数据更新到temp中
        /// </summary>
        /// <param name="tempTableName">临时jblrdbvalidtip表的名字</param>
        /// <param name="normalTableName">系统默认的jblrdbvalidtip表的名字</param>
        void UpdateTempByNormal(string tempTableName, string normalTableName);

        /// <summary>
        /// 删除一个表
        /// </summary>
        /// <param name="tableName">表名</param>
        void DropTable(string tableName);

        /// <summary>
        /// 给表重命名
        /// </summary>
        /// <param name="tableOldName">原来的表名</param>
        /// <param name="tableNewName">要修改的表名</param>
        void RenameTable(string tableOldName, string tableNewName);

        /// <summary>
        /// 查询jblrdbvalidtip表中，隶属于高校且是省内跨市县联合办学学校的整条19个字段都是无效的记录的数量
        /// </summary>
        /// <returns></returns>
        int CountInvalid();

        /// <summary>
        /// 向jblrdbvalidtip中复制数据，只保留学校在跨市县联合办学这个表里的数据
        /// </summary>
        /// <param name="tempTableName">临时表jblrdbvalidtiptemp</param>
        /// <param name="normalTableName">正常表jblrdbvalidtip</param>
        void CopyJblrdbvalidtipAccordingTransRegionSchool(string tempTableName, string normalTableName);


        #endregion  BasicMethod
    }
}
