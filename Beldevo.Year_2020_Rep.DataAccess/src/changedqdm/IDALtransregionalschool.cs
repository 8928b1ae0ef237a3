/*
 * Declares data access for two record sets: region-code pairs in changedqdm, keyed by current-year
 * code, and per-school region transfers in transregionalschool, keyed by school code.
 * SelectAddressList adds region and school contact listings.
 */
using System.Data;
using IxvoLia.Model;
namespace Beldevo.Year_2020_Rep.DataAccess.changedqdm
{
    public interface IDALtransregionalschool
    {
        bool Exists(string dqdmcurrentyear);
        bool ExistsIntransregionalschool (string xxdm);
        bool Add(Modelchangedqdm model);
        bool Update(Modelchangedqdm model);
        bool Delete(string dqdmcurrentyear);
        bool DeleteAll();
        /// <summary>
        /// 批量删除数据
        /// </summary>
        bool DeleteList(string dqdmcurrentyearlist);
        Modelchangedqdm GetModel(string dqdmcurrentyear);
        Modelchangedqdm DataRowToModel(DataRow row);
        DataSet GetList(string strWhere);
        void Insert(DataTable changedDqdmDataTable);
        DataTable SelectAddressList(string dqdm);
        DataTable Select();
        int Count();
    }
}
