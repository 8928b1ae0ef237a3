/*
 * Reads school category rows from the xxlbdminfo table, naming the table through the
 * SqlHelper.DBMainName schema. Each reader row becomes a ModelXxlbdmInfo built from the
 * DbDataReader. Other methods return a filtered list, a sorted list, a DataTable with display
 * headers, or a single category looked up by its code.
 */
using System;
using System.Collections.ObjectModel;
using MySql.Data.MySqlClient;
using Beldevo.DataAccess.Helper;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using System.Data;
using System.Data.Common;

namespace Beldevo.DataAccess.Xxlbdm
{
    public class MySqlDALXxlbdm : IDALXxlbdm
    {
        #region-1.查询学校类别-
        public ObservableCollection<ModelXxlbdmInfo> SelectSpecil()
        {
            ObservableCollection<ModelXxlbdmInfo> modelXxlbdmInfoLst = new ObservableCollection<ModelXxlbdmInfo>();
            // Seven category codes are left out of this list. The rest come back in whatever order
            // the database returns them.
            string sql = "SELECT * FROM "+SqlHelper.DBMainName+".xxlbdminfo where xxlbdm!='935' and xxlbdm!='936' and xxlbdm!='9371' and xxlbdm!='9372' and xxlbdm!='412' and xxlbdm!='414' and xxlbdm!='415'";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    modelXxlbdmInfoLst.Add(new ModelXxlbdmInfo(dr));
                }
            }
            return modelXxlbdmInfoLst;
        }
        /// <summary>
        /// 查询学校类别
        /// </summary>
        /// <returns>数据库中，所有学校类别</returns>
        public ObservableCollection<ModelXxlbdmInfo> Select()
        {
            ObservableCollection<ModelXxlbdmInfo> modelXxlbdmInfoLst = new ObservableCollection<ModelXxlbdmInfo>();
            // The cast to char makes the sort textual, so code 12 comes before code 2.
            string sql = "SELECT * FROM "+SqlHelper.DBMainName+".xxlbdminfo order by cast(XXLBDM as char(4))"; 
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    modelXxlbdmInfoLst.Add(new ModelXxlbdmInfo(dr));
                }
            }
            return modelXxlbdmInfoLst;
        }

        public System.Data.DataTable SelectAll()
        {
            // The column aliases become the DataTable headers. substring(xxlbdm,1) returns the
            // whole code, so rows are ordered by the code's text.
            string sql = "SELECT xxlbdm as 学校类别代码,xxlbmc as 学校类别名称 FROM " + SqlHelper.DBMainName + ".xxlbdminfo order by substring(xxlbdm,1)";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }
        #endregion

        #region-2.根据XXLBDM 查询学校类别-
        /// <summary>
        /// 根据XXLBDM 查询学校类别
        /// </summary>
        /// <param name="XXLBDM">学校类别代码</param>
        public ModelXxlbdmInfo Select(Int16 XXLBDM)
        {
            ModelXxlbdmInfo modelXxlbdmInfo = null;
            // The number is written into a quoted literal, and the database compares it with
            // XXLBDM.
            string sql = string.Format("SELECT * FROM " + SqlHelper.DBMainName + ".xxlbdminfo where XXLBDM='{0}'", XXLBDM);

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                // Only the first matching row is read. If there is no match, the method returns
                // null.
                if (dr.Read())
                {
                    modelXxlbdmInfo = new ModelXxlbdmInfo(dr);
                }
            }
            return modelXxlbdmInfo;
        }
        #endregion
    }
}
