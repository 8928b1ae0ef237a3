using Beldevo.Model._2015;
using IxvoLia.Model;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Beldevo.DataAccess.JTableDataState
{
    /// <summary>
    /// The data-access contract that DALResolver binds per database; its members are the ones the
    /// implementing classes share.
    /// </summary>
    public interface IDALJTableDataState
    {
        ObservableCollection<ModelJTableDataState> Select(string dwdm);
        bool AddOrUpdate(DbTransaction trans, ModelJTableDataState item);
        bool UpdateVaildInfo(string dwdm, short State, short DataValid, string dataDBName="");
        bool Delete(DbTransaction trans, string dwdm, string dataDBName="");
    }
}
