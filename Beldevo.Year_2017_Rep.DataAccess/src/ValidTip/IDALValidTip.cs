/*
 * Declares the data-access contract for validtip rows. It covers bulk inserts and updates from
 * ModelValidtip lists, paged selects with matching counts, and deletions by dwdm, dqdm or formula
 * ids. It also includes a temporary table handled by CreateVaildTipTemp, CopyTipContentToTemp and
 * CopyDataFromTemp. Table parameters default to "validtip", so the same calls can target another
 * table by name.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using IxvoLia.Model;
using System.Data.Common;

namespace Beldevo.Year_2017_Rep.DataAccess.ValidTip
{
    public interface IDALValidTip
    {
        bool UpdateModelValidtipList(List<ModelValidtip> __ModelValidtip, List<string> _FormulaIds);
        bool InsertModelValidtipListFromDbTipContent(List<ModelValidtip> __ModelValidtip);
        bool InsertModelValidtipListFromDbTipContentTempCheck(List<ModelValidtip> __ModelValidtip, List<ModelValidtip> AllModelModelValidtipList, object obj);
        bool UpdateTipContent(ModelValidtip item, string newTipContent);
        /// <summary>
        /// Count below takes the same filters except tipType. A page filtered by tipType can
        /// therefore hold fewer rows than Count reports.
        /// </summary>
        ObservableCollection<ModelValidtip> Select(string formulaRunIds, string dwdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, int? zxxcfxxlb = null, int? gjcf = null, int? ftype = null, bool? tipType = null, int? Reserved = null, string table = "validtip");
        int Count(string formulaRunIds, string dwdm, int? zxxcfxxlb = null, int? gjcf = null, int? ftype = null, int? Reserved = null, string table = "validtip");
        ObservableCollection<ModelValidtip> SelectDQ(int? dYOption, string formulaRunIds, string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool? tipType = null, string table = "validtip");

        /// <summary>
        /// Accepts the same filters as SelectDQ, including tipType, so counts and pages line up.
        /// </summary>
        int CountDQ(int? dYOption, string formulaRunIds, string dqdm, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool? tipType = null, string table = "validtip");
        bool DeleteByDWDM(string DWDM, string _FormulaIds);
        /// <summary>
        /// This method and DeleteByDQDM take a DbTransaction, so they can be combined with other
        /// writes. DeleteByDWDM and DeleteSystemFormula have no transaction parameter.
        /// </summary>
        bool Delete(DbTransaction trans, string dwdm, string dataDBName = "", string _FormulaIds = null, string JBDM = null);
        bool DeleteSystemFormula(string dwdm, string _FormulaIds);
        bool DeleteByDQDM(DbTransaction trans, string dqdm, List<string> vaildateRange = null, string dataDBName = "");
        DataTable SelectDistinctDW(string dqdm, string[] jbdms = null, int? ftype = null, bool? tipType = null);
        DataTable SelectDistinctFormula(int? dYOption, string dqdm, string[] jbdms = null, int? ftype = null, bool? tipType = null);
        bool CopyTipContentToTemp(string dqdm, string dwdm);

        bool CreateVaildTipTemp();

        DataTable GetDateHaseTipContentByDWDM(string dwdm);

        DataTable GetDatTable();
        bool CopyDataFromTemp();
    }
}
