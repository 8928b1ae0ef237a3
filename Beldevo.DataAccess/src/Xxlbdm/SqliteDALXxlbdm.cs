/*
 * Reads school category rows from the SQLite table xxlbdminfo through SqlHelper.DataBaseHelper.
 * Three reads map rows to ModelXxlbdmInfo, and SelectAll returns a DataTable. The four reads share
 * no state, and each closes its reader before returning.
 */
using System.Collections.ObjectModel;
using Beldevo.Common;
using Beldevo.Model;
using Beldevo.Model._2015;
using System.Data.Common;
using System.Data;

namespace Beldevo.DataAccess.Xxlbdm
{
    public class SqliteDALXxlbdm:IDALXxlbdm
    {
        public System.Collections.ObjectModel.ObservableCollection<ModelXxlbdmInfo> SelectSpecil()
        {
            ObservableCollection<ModelXxlbdmInfo> list = new ObservableCollection<ModelXxlbdmInfo>();
            // Seven xxlbdm codes are left out; otherwise the result matches Select().
            string strWhere1920 = " where xxlbdm!=\"935\" and xxlbdm!=\"936\" and xxlbdm!=\"9371\" and xxlbdm!=\"9372\" and xxlbdm!=\"412\" and xxlbdm!=\"414\" and xxlbdm!=\"415\"";
            string sql = "SELECT * FROM  `xxlbdminfo`" + strWhere1920;
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    list.Add(new ModelXxlbdmInfo(dr));
                }
            }
            return list;
        }

        public System.Collections.ObjectModel.ObservableCollection<ModelXxlbdmInfo> Select()
        {
            ObservableCollection<ModelXxlbdmInfo> list = new ObservableCollection<ModelXxlbdmInfo>();
            string sql = "SELECT * FROM  `xxlbdminfo`";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    list.Add(new ModelXxlbdmInfo(dr));
                }
            }
            return list;
        }
        public DataTable SelectAll()
        {
            // The aliases become the DataTable column headings, and only the code and name columns
            // come back.
            const string sql = "SELECT xxlbdm as 学校类别代码,xxlbmc as 学校类别名称 FROM  `xxlbdminfo`";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 根据学校类别代码查询
        /// </summary>
        /// <param name="XXLBDM"></param> 
        /// <returns></returns>
        public ModelXxlbdmInfo Select(short XXLBDM)
        {
            ModelXxlbdmInfo xxlbdminfo = null;
            // The short is written inside quotes, e.g. XXLBDM='12'. Only the first matching row is
            // mapped, and null is returned when none matches.
            string sql = string.Format("SELECT * FROM  `xxlbdminfo` where XXLBDM='{0}'", XXLBDM);
            using (var dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                if (dr.Read())
                {
                    xxlbdminfo = new ModelXxlbdmInfo(dr);
                }
            }
            return xxlbdminfo;
        }
    }
}
