/*
 * Reads the lsgxdminfo table through SqlHelper.DataBaseHelper and returns its rows in three ways:
 * as a collection of ModelLsgxdmInfo objects, as a single model looked up by code, or as a
 * DataTable with display captions.
 */
using System.Data;
using System.Data.Common;
using IxvoLia.Model;
using System.Collections.ObjectModel;

namespace Beldevo.Year_2017_Rep.DataAccess.Lsgxdm
{
    public class SqliteDALLsgxdm: IDALLsgxdm
    {

        /// <summary>
        /// Builds one model per reader row, in reader order. An empty table gives an empty
        /// collection, not null.
        /// </summary>
        public ObservableCollection<ModelLsgxdmInfo> Select()
        {
            ObservableCollection<ModelLsgxdmInfo> modelLsgxdmInfo = new ObservableCollection<ModelLsgxdmInfo>();
            string commandText = string.Format("SELECT * FROM `lsgxdminfo`");
            using (DbDataReader dataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, commandText))
            {
                while (dataReader.Read())
                {
                    modelLsgxdmInfo.Add(new ModelLsgxdmInfo(dataReader));
                }
            }
            return modelLsgxdmInfo;
        }

        public IxvoLia.Model.ModelLsgxdmInfo Select(short LSGXDM)
        {
            ModelLsgxdmInfo modelLsgxdmInfo = null;
            // The short code is written into a quoted literal, so 5 gives LSGXDM='5'.
            string commandText = string.Format("SELECT * FROM `lsgxdminfo` where LSGXDM='{0}'", LSGXDM);
            using (DbDataReader dataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, commandText))
            {
                // Only the first matching row becomes a model. Null is returned when no row
                // matches.
                if (dataReader.Read())
                {
                    modelLsgxdmInfo = new ModelLsgxdmInfo(dataReader);
                }
            }
            return modelLsgxdmInfo;
        }

        public System.Data.DataTable SelectAll()
        {
            // Only the code and name columns are returned, renamed with Chinese aliases for
            // display.
            string commandText = string.Format("SELECT lsgxdm as 隶属关系代码,lsgxmc as 隶属关系名称 FROM `lsgxdminfo`");
            return  SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, commandText);
        }
    }
}
