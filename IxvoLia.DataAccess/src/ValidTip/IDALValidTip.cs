/*
 * Declares the validtip data-access contract: writing a unit's check results, paging and counting
 * stored tips by unit or by region code, and a batch path through a validtiptemp table. Its MySQL
 * implementation, MySqlDALValidTip, builds each statement as text and runs it through
 * SqlHelper.DataBaseHelper.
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

namespace IxvoLia.DataAccess.ValidTip
{
    /// <summary>
    /// The service that DALResolver binds for each DataBaseOptions: the members its implementations share.
    /// </summary>
    public interface IDALValidTip
    {
        bool DeleteByDWDM(string DWDM);
        bool Delete(DbTransaction trans, string dwdm, string dataDBName = "");
        bool UpdateModelValidtipList(List<ModelValidtip> __ModelValidtip);
        /// <summary>
        /// In MySqlDALValidTip this removes every matching row from dt as a side effect and sets
        /// row to the last match, or to null when nothing matched.
        /// </summary>
        bool CheckRemoveForTipInfoExists(DataTable dt, string rowFilter, out ModelValidtip row);
        bool UpdateTipContent(ModelValidtip item, string newTipContent);
        ObservableCollection<ModelValidtip> Select(string dwdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, int? zxxcfxxlb = null, int? gjcf = null, int? ftype = null, bool? tipType = null, int? Reserved = null, string table = "validtip");
        int Count(string dwdm, int? zxxcfxxlb = null, int? gjcf = null, int? ftype = null, int? Reserved = null ,string table = "validtip");
        /// <summary>
        /// In the MySQL implementation dqdm is a code prefix match and each jbdms entry is an ORed
        /// substring match on JBDM.
        /// </summary>
        ObservableCollection<ModelValidtip> SelectDQ(string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool? tipType = null, string table = "validtip");
        int CountDQ(string dqdm, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool? tipType = null, string table = "validtip");
        DataTable SelectDistinctDW(string dqdm, string[] jbdms = null, int? ftype = null, bool? tipType = null);
        DataTable SelectDistinctFormula(string dqdm, string[] jbdms = null, int? ftype = null, bool? tipType = null);
        /// <summary>
        /// Copies from validtip into validtiptemp, so in the MySQL implementation the temp table
        /// must exist first (CreateVaildTipTemp).
        /// </summary>
        bool CopyTipContentToTemp(string dqdm, string dwdm = "");
        /// <summary>
        /// A null vaildateRange deletes every row under the region prefix, with no JBDM filter.
        /// </summary>
        bool DeleteByDQDM(DbTransaction trans, string dqdm, List<string> vaildateRange = null, string dataDBName = "");
        bool CreateVaildTipTemp();
        DataTable GetDateHaseTipContentByDWDM(string dwdm);
        DataTable GetDatTable();
        bool CopyDataFromTemp();
    }
}
