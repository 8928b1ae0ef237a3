using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Xml.Linq;
using Beldevo.Model;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using IxvoLia.JTableLibUnity.Model;

namespace IxvoLia.DataAccess.Faxx
{
    /// <summary>
    /// The service that DALResolver binds for each DataBaseOptions: the members its implementations share.
    /// </summary>
    public interface IDALFaxx
    {
        System.Collections.ObjectModel.ObservableCollection<ModelFaxxInfo> SelectAll();
        bool Exist(string fangAnName);
        void Insert(ModelFaxxInfo fangAnIno);
        void Update(ModelFaxxInfo fangAnIno);
        bool Delete(ModelFaxxInfo fangAnInfo);
    }
}
