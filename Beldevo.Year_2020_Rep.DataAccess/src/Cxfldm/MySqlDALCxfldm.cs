/*
 * Reads the cxfldminfo lookup table through the shared DataBaseHelper in three shapes: every row
 * as ModelCxfldmInfo objects, a single row looked up by its CXFLDM code, or two columns as a
 * DataTable with renamed headings. Each model is built straight from the reader's current row, so
 * the model's constructor decides which columns it reads.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using IxvoLia.Model;
using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;
using IxvoLia.DataAccess.Cxfldm;

namespace Beldevo.Year_2020_Rep.DataAccess.Cxfldm
{
	/// <summary>
	/// 数据访问类:MySqlDALCxfldm
	/// </summary>
	public class MySqlDALCxfldm : IDALCxfldm
	{
		public MySqlDALCxfldm()
		{}
		#region  BasicMethod

		/// <summary>
		/// 获取常量中数据列表
		/// </summary>
		public ObservableCollection<ModelCxfldmInfo> Select()
		{
			// An empty table yields an empty collection, never null; the using block disposes the
			// reader once every row has been turned into a model.
			ObservableCollection<ModelCxfldmInfo> list = new ObservableCollection<ModelCxfldmInfo>();
			string sqlSelect = "SELECT * FROM cxfldminfo";
			using (DbDataReader dataRead = DataBaseHelper.ExecuteReader(sqlSelect))
			{
				while (dataRead.Read())
				{
					list.Add(new ModelCxfldmInfo(dataRead));
				}
			}
			return list;
		}
        /// <summary>
        /// 获取常量中数据列表
        /// </summary>
        public ModelCxfldmInfo Select(short CXFLDM)
        {
            ModelCxfldmInfo model = null;
            // The short is formatted as decimal text inside quotes, so a code of 5 produces
            // CXFLDM='5'.
            string sqlSelect = string.Format("SELECT * FROM cxfldminfo where CXFLDM='{0}'",CXFLDM);
            using (DbDataReader dataRead = DataBaseHelper.ExecuteReader(sqlSelect))
            {
                // Only the first matching row is used, and null is returned when no row has that
                // code.
                if (dataRead.Read())
                {
                    model = new ModelCxfldmInfo(dataRead);
                }
            }
            return model;
        }

        /// <summary>
        /// 获取常量中数据列表
        /// </summary>
        public DataTable SelectAll()
        {
            // The returned DataTable's column names are these two aliases, not cxfldm and cxflmc.
            string sqlSelect = "SELECT cxfldm as 城乡分类代码,cxflmc as 城乡分类名称 FROM cxfldminfo";
            return DataBaseHelper.GetDataTable(CommandType.Text, sqlSelect);
        }
	
		#endregion  BasicMethod
	}
}
