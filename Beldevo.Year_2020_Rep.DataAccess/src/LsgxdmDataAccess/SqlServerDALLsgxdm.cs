/*
 * Reads rows of the lsgxdminfo table through the shared SqlHelper database helper, returning
 * either model objects built from a reader or a DataTable with renamed columns. Each method runs a
 * plain text query without parameters and builds its result from what comes back.
 */
using System;
using System.Data;
using System.Data.Common;
using IxvoLia.Model;
using IxvoLia.Configuration;
using System.Collections.ObjectModel;
using SqlHelper = IxvoLia.DataAccess.SqlHelper;
using Beldevo.Year_2020_Rep.DataAccess.Lsgxdm;

namespace LsgxdmDataAccess
{
    public class SqlServerDALLsgxdm : ILsgxdmDataAccess
    {
        #region 单数据层方法
        public ObservableCollection<ModelLsgxdmInfo> Select()
        {
            // If the table has no rows, the collection stays empty; otherwise each row becomes one
            // model built from the reader's current row.
            ObservableCollection<ModelLsgxdmInfo> list = new ObservableCollection<ModelLsgxdmInfo>();
            string strSql = "SELECT * FROM lsgxdminfo";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql, null))
            {
                while (reader.Read())
                {
                    list.Add(new ModelLsgxdmInfo(reader));
                }
            }

            return list;
        }
        /// <summary>
        /// 根据隶属关系代码查询单个实体值
        /// </summary>
        public ModelLsgxdmInfo Select(Int16 LSGXDM)
        {
            ModelLsgxdmInfo detail = null;
            // The code is formatted into the query text, so 12 gives where LSGXDM='12'.
            string strSql = string.Format("SELECT * FROM lsgxdminfo where LSGXDM='{0}'", LSGXDM);
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql, null))
            {
                // Only the first matching row is read; null is returned when none matches.
                if (reader.Read())
                {
                    detail = new ModelLsgxdmInfo(reader);
                }
            }
            return detail;
        }
		#endregion

		#region 数据层方法
		/// <summary>查询
		/// 查询所有数据
		/// </summary>
		/// <returns></returns>
		public DataTable SelectAll()
		{
			// The aliases make the DataTable's columns carry the Chinese labels instead of the
			// stored column names.
			string strSql = "SELECT lsgxdm as 隶属关系代码,lsgxmc as 隶属关系名称 FROM lsgxdminfo";
			return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, null);
		}
        #endregion
    }
}
