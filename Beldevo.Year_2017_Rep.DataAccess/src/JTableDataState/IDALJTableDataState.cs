using IxvoLia.Model;
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Collections.ObjectModel;

namespace Beldevo.Year_2017_Rep.DataAccess.JTableDataState
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDALJTableDataState
    {
        ObservableCollection<ModelJTableDataState> Select(string dwdm);
        bool AddOrUpdate(DbTransaction trans, ModelJTableDataState item);
        bool Delete(DbTransaction trans, string dwdm, string dataDBName = "");
        bool UpdateVaildInfo(string dwdm, short State, short DataValid, string dataDBName = "");
        bool UpdateVaildInfo(string[] dwdms, short State, short DataValid, string dataDBName = "");
    }
}
