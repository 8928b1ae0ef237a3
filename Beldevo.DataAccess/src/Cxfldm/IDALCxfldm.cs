using System.Collections.ObjectModel;
using Beldevo.Model._2015;
using IxvoLia.Model;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Data.Common;

namespace Beldevo.DataAccess.Cxfldm
{
    /// <summary>
    /// The data-access contract that DALResolver binds per database; its members are the ones the
    /// implementing classes share.
    /// </summary>
    public interface IDALCxfldm
    {
        ObservableCollection<ModelCxfldmInfo> Select();
        ModelCxfldmInfo Select(short CXFLDM);
    }
}
