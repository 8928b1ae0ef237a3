using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.DataAccess.Cxfldm
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDALCxfldm
    {
        ObservableCollection<ModelCxfldmInfo> Select();
        ModelCxfldmInfo Select(Int16 CXFLDM);
        DataTable SelectAll();
    }
}
