using IxvoLia.Model;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;

namespace Beldevo.Year_2017_Rep.DataAccess.Faxx
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDALFaxx
    {
        ObservableCollection<ModelFaxxInfo> SelectAll();
        bool Exist(string fangAnName);
        void Insert(ModelFaxxInfo fangAnIno);
        void Update(ModelFaxxInfo fangAnIno);
        bool Delete(ModelFaxxInfo fangAnInfo);
    }
}
