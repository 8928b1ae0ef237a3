using System.Data;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
namespace Beldevo.Year_2017_Rep.DataAccess.changedqdm
{
    /// <summary>
    /// 接口层changedqdm
    /// </summary>
    public interface IDALchangedqdm
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(string dqdmcurrentyear);
        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Add(Modelchangedqdm model);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Modelchangedqdm model);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(string dqdmcurrentyear);
        /// <summary>
        /// Removes every row, unlike Delete and DeleteList, which take keys.
        /// </summary>
        bool DeleteAll();
        /// <summary>
        /// 批量删除数据
        /// </summary>
        bool DeleteList(string dqdmcurrentyearlist);
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Modelchangedqdm GetModel(string dqdmcurrentyear);
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Modelchangedqdm DataRowToModel(DataRow row);
        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);
        /// <summary>
        /// Bulk insert from a table whose columns have to match the stored layout.
        /// </summary>
        void Insert(DataTable changedDqdmDataTable);

        /// <summary>
        /// Returns the whole table with no filter.
        /// </summary>
        DataTable Select();
        /// <summary>
        /// Row count of the same table.
        /// </summary>
        int Count();
    }
}
