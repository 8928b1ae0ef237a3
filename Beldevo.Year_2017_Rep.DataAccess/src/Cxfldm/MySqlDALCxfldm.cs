/*
 * Reads the cxfldminfo table on MySQL through whichever helper SqlHelper.DataBaseHelper hands out.
 * It offers the table three ways: as an ObservableCollection of ModelCxfldmInfo, as one model
 * looked up by CXFLDM, or as a DataTable whose column names are display names.
 */
using System.Collections.ObjectModel;
using System.Data;
using IxvoLia.Model;


namespace Beldevo.Year_2017_Rep.DataAccess.Cxfldm
{
    public class MySqlDALCxfldm : IDALCxfldm
    {

        /// <summary>
        /// 查询所有城乡分类代码
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelCxfldmInfo> Select()
        {
            ObservableCollection<ModelCxfldmInfo> org = new ObservableCollection<ModelCxfldmInfo>();
            string sql = "SELECT * FROM cxfldminfo";
            // The shown helpers open this reader with CommandBehavior.CloseConnection, so
            // disposing it at the end of this block also closes its connection.
            using (System.Data.Common.DbDataReader sr = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                while (sr.Read())
                {
                    // Each row becomes its own model while the reader is still open, because the
                    // rows cannot be read once the block ends.
                    org.Add(new ModelCxfldmInfo(sr));
                }
            }
            return org;
        }


        /// <summary>
        /// 根据CXFLDM获取城乡分类代码
        /// </summary>
        /// <param name="CXFLDM"></param>
        /// <returns></returns>
        public ModelCxfldmInfo Select(short CXFLDM)
        {
            ModelCxfldmInfo cxfldm = null;
            // The number is formatted straight into the text, so CXFLDM 12 gives where
            // CXFLDM='12'.
            string sql = string.Format("SELECT * FROM cxfldminfo where CXFLDM='{0}'", CXFLDM);
            using (System.Data.Common.DbDataReader sr = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                // Only the first matching row is read. With no match the method returns null.
                if (sr.Read())
                {
                    cxfldm = new ModelCxfldmInfo(sr);
                }
            }
            return cxfldm;
        }


        public DataTable SelectAll()
        {
            //获取城乡分类代码记录到DataTable中,SQL语句中as指定的别名为显示到界面上显示的列名
            string sql = "SELECT cxfldm as 城乡分类代码,cxflmc as 城乡分类名称 FROM cxfldminfo";

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }
    }
}
