/*
 * Reads the xxlbdminfo code table and hands rows back either as ModelXxlbdmInfo objects or as a
 * DataTable, through two implementations of IXxlbdmDataAccess. The two classes run the same
 * queries and differ only in SQL dialect: the MySQL one qualifies the table with
 * SqlHelper.DBMainName. Each method builds a text command and runs it through DataBaseHelper, and
 * each reader-based method turns rows into models one at a time. The reader is disposed before the
 * result is returned, so callers get a fully built collection or model that no longer depends on
 * the connection.
 */
using System.Data;
using System.Data.Common;
using ft=IxvoLia.Model;


using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;
using IxvoLia.Model;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;
using System.Collections.ObjectModel;
using Beldevo.Year_2020_Rep.DataAccess.Xxlbdm;

namespace Beldevo.Year_2020_Rep.DataAccess.XxlbdmDataAccess
{
    /// <summary>
    /// 学校类别代码表
    /// </summary>
    public class SqlServerDALXxlbdm:IXxlbdmDataAccess
    {
        /// <summary>
        ///  获取学校类别代码表所有特殊的数据
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelXxlbdmInfo> SelectSpecil()
        {
            ObservableCollection<ModelXxlbdmInfo> collection = new ObservableCollection<ModelXxlbdmInfo>();
            // Leaves out exactly seven listed codes and has no ORDER BY, so row order is whatever
            // the server returns.
            string commandText = "SELECT * FROM xxlbdminfo where xxlbdm!='935' and xxlbdm!='936' and xxlbdm!='9371' and xxlbdm!='9372' and xxlbdm!='412' and xxlbdm!='414' and xxlbdm!='415'";
            // The using block closes the reader even if a row fails to map in the ModelXxlbdmInfo
            // constructor.
            using(DbDataReader dataReader =
                DataBaseHelper.ExecuteReader(CommandType.Text, commandText))
            {
                while (dataReader.Read())
                {
                    collection.Add(new ModelXxlbdmInfo(dataReader));
                }
            }
            return collection;
        }

        public ObservableCollection<ModelXxlbdmInfo> Select()
        {
            ObservableCollection<ModelXxlbdmInfo> collection = new ObservableCollection<ModelXxlbdmInfo>();
            // Casting to char(4) sorts codes as text, not as numbers: '9371' comes before '941'
            // even though 9371 is greater than 941.
            string commandText = "SELECT * FROM xxlbdminfo order by cast(XXLBDM as char(4))";
            using (DbDataReader dataReader =
                DataBaseHelper.ExecuteReader(CommandType.Text, commandText))
            {
                while (dataReader.Read())
                {
                    collection.Add(new ModelXxlbdmInfo(dataReader));
                }
            }
            return collection;
        }

        /// <summary>
        /// 获取学校类别代码表所有数据
        /// </summary>
        /// <returns></returns>
        public DataTable SelectAll()
        {
            // The columns are renamed to the Chinese header captions a grid would show. The sort
            // key keeps only the first three characters, so 9371 and 9372 tie with each other
            // under it, and the query leaves the order within that tie undefined.
            string commandText = "SELECT xxlbdm as 学校类别代码,xxlbmc as 学校类别名称 FROM xxlbdminfo order by substring(CONVERT(NVARCHAR,XXLBDM),1,3)";
            return DataBaseHelper.GetDataTable(CommandType.Text, commandText);
        }

        /// <summary>
        /// 获取学校类别代码表指定值的数据
        /// </summary>
        /// <param name="XXLBDM">学校类别代码</param>
        /// <returns></returns>
        public ModelXxlbdmInfo Select(short XXLBDM)
        {
            ModelXxlbdmInfo model = null;
            // The short is formatted into a quoted literal, for example 412 becomes XXLBDM='412'.
            string commandText = string.Format("SELECT * FROM xxlbdminfo where XXLBDM='{0}'",
                                               XXLBDM);
            using (DbDataReader dataReader =
                DataBaseHelper.ExecuteReader(CommandType.Text, commandText))
            {
                // Only the first matching row is read. If there is no match, model stays null, so
                // callers must handle a null result.
                if (dataReader.Read())
                {
                    model = new ModelXxlbdmInfo(dataReader);
                }
            }
            return model;
        }
    }

    /// <summary>
    /// 学校类别代码表
    /// </summary>
    public class MySqlDALXxlbdm : IXxlbdmDataAccess
    {
        /// <summary>
        ///  获取学校类别代码表所有特殊的数据
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelXxlbdmInfo> SelectSpecil()
        {
            ObservableCollection<ModelXxlbdmInfo> collection = new ObservableCollection<ModelXxlbdmInfo>();
            // Same seven-code filter as the SQL Server version, with the table qualified by
            // SqlHelper.DBMainName.
            string commandText = "SELECT * FROM " + SqlHelper.DBMainName + ".xxlbdminfo where xxlbdm!='935' and xxlbdm!='936' and xxlbdm!='9371' and xxlbdm!='9372' and xxlbdm!='412' and xxlbdm!='414' and xxlbdm!='415'";
            using (DbDataReader dataReader =
                DataBaseHelper.ExecuteReader(CommandType.Text, commandText))
            {
                while (dataReader.Read())
                {
                    collection.Add(new ModelXxlbdmInfo(dataReader));
                }
            }
            return collection;
        }

        public ObservableCollection<ModelXxlbdmInfo> Select()
        {
            ObservableCollection<ModelXxlbdmInfo> collection = new ObservableCollection<ModelXxlbdmInfo>();
            // Same text-based char(4) ordering as the SQL Server Select.
            string commandText = "SELECT * FROM " + SqlHelper.DBMainName + ".xxlbdminfo order by cast(XXLBDM as char(4))";
            using (DbDataReader dataReader =
                DataBaseHelper.ExecuteReader(CommandType.Text, commandText))
            {
                while (dataReader.Read())
                {
                    collection.Add(new ModelXxlbdmInfo(dataReader));
                }
            }
            return collection;
        }

        /// <summary>
        /// 获取学校类别代码表所有数据
        /// </summary>
        /// <returns></returns>
        public DataTable SelectAll()
        {
            // substring(xxlbdm,1) returns the whole value from position 1, so this sorts by the
            // full code as text rather than by a three-character prefix as the SQL Server
            // SelectAll does.
            string commandText = "SELECT xxlbdm as 学校类别代码,xxlbmc as 学校类别名称 FROM " + SqlHelper.DBMainName + ".xxlbdminfo order by substring(xxlbdm,1)";
            return DataBaseHelper.GetDataTable(CommandType.Text, commandText);
        }

        /// <summary>
        /// 获取学校类别代码表指定值的数据
        /// </summary>
        /// <param name="XXLBDM">学校类别代码</param>
        /// <returns></returns>
        public ModelXxlbdmInfo Select(short XXLBDM)
        {
            ModelXxlbdmInfo model = null;
            // The database prefix is joined on first, and only then is {0} filled with the code.
            // As in the SQL Server version, a missing row yields null.
            string commandText = string.Format("SELECT * FROM " + SqlHelper.DBMainName + ".xxlbdminfo where XXLBDM='{0}'",
                                               XXLBDM);
            using (DbDataReader dataReader =
                DataBaseHelper.ExecuteReader(CommandType.Text, commandText))
            {
                if (dataReader.Read())
                {
                    model = new ModelXxlbdmInfo(dataReader);
                }
            }
            return model;
        }
    }
}
