/*
 * Only signatures: reads come back as ObservableCollection<ModelAccountInfodbs>, a collection a
 * WPF list can bind to and watch, writes answer with a bool, and the year and database-name
 * lookups give plain lists.
 */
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

namespace IxvoLia.DataAccess
{
    /// <summary>
    /// The service that DALResolver binds for each DataBaseOptions: the members its implementations share.
    /// </summary>
    public interface IAccountdbsDAL
    {
        ObservableCollection<ModelAccountInfodbs> Select(int AccountID);
        bool InsertOrUpdate(ModelAccountInfodbs item);
        bool UpdateToUnselect(int accountID);
        bool Delete(ModelAccountInfodbs item);
        /// <summary>
        /// This overload of Select keys on a year and a nullable int type, so a caller may pass
        /// null for the type.
        /// </summary>
        ObservableCollection<ModelAccountInfodbs> Select(int year, int? type);
        IList<int> SelectYears();
        List<string> SelectAllAccountDBName();
    }
}
