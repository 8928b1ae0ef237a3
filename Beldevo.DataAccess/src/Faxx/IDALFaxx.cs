using System.Collections.ObjectModel;
using System.Linq;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.DataAccess.Helper;
using Beldevo.Model.Enums;
using System.Data;
using System.Data.Common;

namespace Beldevo.DataAccess.Faxx
{
    /// <summary>
    /// The data-access contract that DALResolver binds per database; its members are the ones the
    /// implementing classes share.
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
