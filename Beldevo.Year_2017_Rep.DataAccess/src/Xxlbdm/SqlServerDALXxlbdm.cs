/*
 * Reads school category rows from xxlbdminfo on SQL Server through SqlHelper.DataBaseHelper and
 * maps each reader row to a ModelXxlbdmInfo. The statements match the MySQL class except
 * SelectAll, which sorts on the first three characters of the code. The list methods return an
 * empty collection when no row matches, and Select(short) returns the first row found or null.
 */
using System.Collections.ObjectModel;
using Beldevo.Model;
using Beldevo.Model._2015;
using System.Data.Common;
using System.Data;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.DataAccess.Xxlbdm
{
    /// <summary>
    /// 学校类别服务(SqlServer)
    /// </summary>
    public class SqlServerDALXxlbdm:IDALXxlbdm
    {
        #region IDALXxlbdm 成员
        /// <summary>
        /// 查询学校类别
        /// </summary>
        /// <returns>学校类别集合</returns>
        public System.Collections.ObjectModel.ObservableCollection<ModelXxlbdmInfo> SelectSpecil()
        {
            ObservableCollection<ModelXxlbdmInfo> modelList = new ObservableCollection<ModelXxlbdmInfo>();
            // string.Format has no placeholders here, so the text passes through unchanged, and
            // the seven excluded codes are fixed in the SQL.
            string sqlSelectSpecil = string.Format(@"SELECT * FROM xxlbdminfo where xxlbdm!='935' and xxlbdm!='936' and xxlbdm!='9371' and xxlbdm!='9372' and xxlbdm!='412' and xxlbdm!='414' and xxlbdm!='415'");
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlSelectSpecil))
            {
                while (dr.Read())
                {
                    modelList.Add(new ModelXxlbdmInfo(dr));
                }
            }

            return modelList;
        }

        public ObservableCollection<ModelXxlbdmInfo> Select()
        {
            ObservableCollection<ModelXxlbdmInfo> modelList = new ObservableCollection<ModelXxlbdmInfo>();
            // char(4) turns the code into fixed-width text, so the order follows characters rather
            // than numeric value.
            string sqlSelect = string.Format(@"SELECT * FROM xxlbdminfo order by cast(XXLBDM as char(4))");
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlSelect))
            {
                while (dr.Read())
                {
                    modelList.Add(new ModelXxlbdmInfo(dr));
                }
            }

            return modelList;
        }

        /// <summary>
        /// 查询学校类别
        /// </summary>
        /// <returns>学校类别集合</returns>
        public System.Data.DataTable SelectAll()
        {
            // Only the first three characters decide the order, so codes sharing a three-character
            // prefix, such as 9371 and 9372, have no defined order between them.
            string sqlSelect = string.Format(@"SELECT xxlbdm as 学校类别代码,xxlbmc as 学校类别名称 FROM xxlbdminfo order by substring(xxlbdm,1,3)");
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlSelect);
        }

        /// <summary>
        /// 服务
        /// </summary>
        /// <param name="XXLBDM">学校类别代码</param>
        /// <returns>学校类别实体</returns>
        public ModelXxlbdmInfo Select(short XXLBDM)
        {
            ModelXxlbdmInfo model = null;
            // The first matching row wins, and a code with no row yields null.
            string sqlSelect = string.Format(@"SELECT * FROM xxlbdminfo where XXLBDM='{0}'",XXLBDM);
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlSelect))
            {
                if (dr.Read())
                {
                    model=new ModelXxlbdmInfo(dr);
                }
            }
            return model;
        }
        #endregion
    }
}
