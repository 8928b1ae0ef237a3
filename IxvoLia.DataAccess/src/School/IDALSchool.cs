/*
 * Declares the school data operations that each database variant provides. A filtered school list
 * can be counted, paged and sorted, or exported as a table. Single schools can be looked up by
 * xxdm, and groups by dqdm or by lists of codes. Rows can be inserted within a caller's
 * transaction or copied into another database. Classification info can be read as XML.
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

namespace IxvoLia.DataAccess.School
{
    /// <summary>
    /// The service that DALResolver binds for each DataBaseOptions: the members its implementations share.
    /// </summary>
    public interface IDALSchool
    {
        /// <summary>
        /// Count takes SelectSchool's filter arguments but no index, length or sort ones, and here
        /// the region search text is optional.
        /// </summary>
        int Count(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, bool global, string searchedDQDMorDQMC = null);
        ObservableCollection<ModelSchoolInfo> SelectSchool(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global, string searchdqdmordqmc);
        /// <summary>
        /// The same school list as a table with Chinese column headings, for the Excel export of the school views (041).
        /// </summary>
        DataTable SelectSchoolDataTable(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global);
        /// <summary>
        /// Defaults declared on an interface member apply only to calls made through an IDALSchool
        /// reference. A call on the concrete class uses that class's own defaults.
        /// </summary>
        ModelSchoolInfo Select(string xxdm, bool global = false, string datasetName = "", string datatableName = "schoolinfo");
        DataTable SelectSchool(string dqdm);
        ObservableCollection<ModelSchoolInfo> SelectEqual(string dqdm);
        DataTable SelectSchoolByWhere(string filer);
        ModelSchoolInfo SelectDetail(string xxdm, bool global = false);
        List<ModelSchoolInfo> SelectAllDetailByDQDM(string dqdm);
        List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, short[] lsgxdms, short[] xxlbdms);
        List<ModelSchoolInfo> SelectAllMergedSchoolDetailByXXDM(string xxdm);
        bool Insert(DbTransaction trans, Model.ModelSchoolInfo model, string datatableName, string datasetName = "");
        void CopyInto(string TargetDBName, string dqdm, string dwdm = "");
        /// <summary>
        /// A call with three strings binds to the overload above; this one needs the int index.
        /// </summary>
        void CopyInto(string TargetDBName, string dqdm, string datasetName, int index);
        ObservableCollection<ModelSchoolInfo> SelectSchools(string[] xxdms);
        DataTable SelectXXBS(List<string> dqdms);
        DataTable SelectXXBS(string dqdm, int levelnum);
        XElement SelectAllSchoolclassificationinfo();
    }
}
