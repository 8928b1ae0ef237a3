// 创建时间：2017/1/20 星期五
using System.Data;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
namespace Beldevo.Year_2020_Rep.DataAccess.changedqdm
{
	/// <summary>
	/// 接口层IDALchangedqdm
	/// </summary>
	public interface IDALchangedqdm
	{   
        /// <summary>
        /// Single-record members are keyed by the string dqdmcurrentyear.
        /// </summary>
        bool Exists(string dqdmcurrentyear); 
        bool Add(Modelchangedqdm model); 
	    bool Update(Modelchangedqdm model); 
        bool Delete(string dqdmcurrentyear); 
        bool DeleteAll(); 
        /// <summary>
        /// Takes one string, not a collection, for several keys.
        /// </summary>
        bool DeleteList(string dqdmcurrentyearlist);
        Modelchangedqdm GetModel(string dqdmcurrentyear);
        Modelchangedqdm DataRowToModel(DataRow row);
        /// <summary>
        /// strWhere is a raw condition string.
        /// </summary>
        DataSet GetList(string strWhere);
        /// <summary>
        /// Takes a whole DataTable of rows.
        /// </summary>
        void Insert(DataTable changedDqdmDataTable);
        DataTable Select();

        int Count(); 
    }

    /// <summary>
    /// Repeats the members of IDALchangedqdm with the same Modelchangedqdm model.
    /// </summary>
    public interface IDALtransregionalschool
    {
        /// <summary>
        /// Checks by school code xxdm rather than by dqdmcurrentyear.
        /// </summary>
        bool ExistsIntransregionalschool(string xxdm);
        bool Exists(string dqdmcurrentyear);
        bool Add(Modelchangedqdm model);
        bool Update(Modelchangedqdm model);
        bool Delete(string dqdmcurrentyear);
        bool DeleteAll();
        bool DeleteList(string dqdmcurrentyearlist);
        Modelchangedqdm GetModel(string dqdmcurrentyear);
        Modelchangedqdm DataRowToModel(DataRow row);
        DataSet GetList(string strWhere);
        void Insert(DataTable changedDqdmDataTable);
        DataTable Select();
        /// <summary>
        /// Returns a DataTable filtered by one region code.
        /// </summary>
        DataTable SelectAddressList(string dqdm);
        int Count();
    }
}
