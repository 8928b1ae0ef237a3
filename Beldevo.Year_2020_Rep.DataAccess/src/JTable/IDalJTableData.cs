using IxvoLia.JTableLibUnity.Model;
using System.Data.Common;
using IxvoLia.Model;
using IxvoLia.Model.Enums;

namespace Beldevo.Year_2020_Rep.DataAccess.JTable
{
    /// <summary>
    /// 日期: 2015-12-28
    /// 描述: 定义抽象访问JTableData数据表的访问接口
    /// </summary>
    public interface IDalJTableData
    {
        /// <summary>
        /// 根据单位代码判断j1_3f1和j1_2f1表中是否有记录数据
        /// 输入:
        ///     <param name="xxdm">单位代码</param>
        /// 输出:
        ///     <value>真假</value>
        /// </summary>
        bool J1_3f1AndJ1_2f1HaveData(string xxdm);


    }
}
