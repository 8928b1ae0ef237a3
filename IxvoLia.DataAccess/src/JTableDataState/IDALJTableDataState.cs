/*
 * Declares the operations on state rows keyed by dwdm. Callers can read them, add or update one
 * within a caller's transaction, delete one, and set State and DataValid for one code or several.
 * The optional dataDBName names another database to work in.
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

namespace IxvoLia.DataAccess.JTableDataState
{
    /// <summary>
    /// The service that DALResolver binds for each DataBaseOptions: the members its implementations share.
    /// </summary>
    public interface IDALJTableDataState
    {
        ObservableCollection<ModelJTableDataState> Select(string dwdm);
        bool AddOrUpdate(DbTransaction trans, ModelJTableDataState item);
        bool UpdateVaildInfo(string dwdm, short State, short DataValid, string dataDBName = "");
        bool Delete(DbTransaction trans, string dwdm, string dataDBName = "");
        /// <summary>
        /// This overload takes an array of codes where the overload above takes a single dwdm.
        /// </summary>
        bool UpdateVaildInfo(string[] dwdms, short State, short DataValid, string dataDBName = "");
    }
}
