using System.Collections.ObjectModel;
using System.Data.Common;
using IxvoLia.Model;

namespace Beldevo.Year_2020_Rep.DataAccess.JTableDataState
{
    /// <summary>
    /// Holds one data-state record per unit, read and written by unit code.
    /// </summary>
    public interface IDALJTableDataState
    {
        /// <summary>
        /// 描述: 根据单位代码查询数据表数据
        /// </summary>
        ObservableCollection<ModelJTableDataState> Select(string dwdm);

        /// <summary>
        /// 日期: 2015-03-28
        /// 描述: 新增或修改某个数据
        /// </summary>
        bool AddOrUpdate(DbTransaction trans, ModelJTableDataState item);

        /// <summary>
        /// 描述: 根据单位代码修改数据字段数据
        /// </summary>
        bool UpdateVaildInfo(string dwdm, short State, short DataValid, string dataDBName = "");

        /// <summary>
        /// 描述: 修改多个单位代码对应的的数据校验状态
        /// </summary>
        bool UpdateVaildInfo(string[] dwdms, short State, short DataValid, string dataDBName = "");

        /// <summary>
        /// 描述: 根据单位代码删除多个数据
        /// </summary>
        bool Delete(DbTransaction trans, string dwdm, string dataDBName = "");
        /// <summary>
        /// 修改数据校验表种的数据状态
        /// </summary>
        /// <param name="existsCustomFormulas">是否存在考核方案的公式，1表示存在;其他表示不存在</param>
        /// <param name="existsShangNianZhangTao">是否存在上年帐套，1标识存在;其他表示不存在</param>
        void UpdateJTableDataState(bool existsCustomFormulas, bool existsShangNianZhangTao);

        /// <summary>
        /// 日期: 2016-01-13
        /// 修改数据校验表中状态，当数据校验表中重复时
        /// </summary>
        bool UpdateJTableDataStateIfJTableDataRepeated();


        /// <summary>
        /// Like the repeated-data update above, this returns only whether it succeeded.
        /// </summary>
        bool UpdateJTableDataStateIfFuBiaoMissing();

        /// <summary>
        /// Counterpart of UpdateJTableDataStateIfFuBiaoMissing for the main table side.
        /// </summary>
        bool UpdateJTableDataStateIfZhuBiaoMissing();
    }
}
