/*
 * Declares the data-access contract for the Zb members: table reads filtered by region code, unit
 * code and several string arguments, lookups that return a single double, deletes and a truncate,
 * and a batch of SQL statements run together. Several members take a ConnectionBase, so the caller
 * opens and holds the connection and can run related reads on it; the other members take none.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Xml.Linq;
using Beldevo.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using IxvoLia.JTableLibUnity.Model;

namespace IxvoLia.DataAccess.Zbinfor
{
    /// <summary>
    /// The service that DALResolver binds for each DataBaseOptions: the members its implementations share.
    /// </summary>
    public interface IDALZb
    {
        /// <summary>
        /// Among the SelectDJB variants, SelectDJBWithDqdm takes dqdm after conn rather than
        /// second, so arguments cannot be reused by position when switching between them.
        /// </summary>
        DataTable SelectDJB(string tablename, string dqdm, ConnectionBase conn, string dwdm = null);
        DataTable SelectDJB(string tablename, string dqdm,string guoluLevel, ConnectionBase conn, string dwdm=null);
        DataTable SelectDJBWithDqdm(string tablename, string guoluLevel, ConnectionBase conn, string dqdm, string dwdm = null);
        DataTable SelectSumZB(string dqdm, int levalNum, string[] lsjbdms, int number, string tablename, ConnectionBase conn,string schoolGuoluLevel=null);
        /// <summary>
        /// This double-returning SelectJ5 runs on the caller's connection, while the DataTable
        /// overloads take none; the last overload also narrows by a list of lsgxdms.
        /// </summary>
        double SelectJ5(string dqdm, string var, ConnectionBase conn);
        DataTable SelectJ5(string dqdm);
        DataTable SelectJ5(string dqdm, List<string> lsgxdms);
        double SelectJB(string dqdm, string var, string lsgxdm, ConnectionBase conn);
        DataTable SelectJB(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> lsgxdms);
        /// <summary>
        /// Takes the statements as one list and reports the outcome of the whole run as a single
        /// Boolean.
        /// </summary>
        Boolean RunAsTransaction(List<string> lstSqls);
        /// <summary>
        /// The seven strings xzqh through dqbs appear in this same order in SelectJB,
        /// SelectData_bydwdm, SelectZ14Data_bydwdm and IsMatchedXian.
        /// </summary>
        DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, string lsgxdm = null);
        DataTable SelectData_bydwdm(string dqdm, string xxlbdm, string lsgxdm,string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs);
        DataTable SelectZ14Data_bydwdm(string dqdm, string xxlbdm, string lsgxdm,string lsgxdmlike1,string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs);
        DataTable SelectDataByxuhao_nodj(string dqdm, string tablename, List<string> xuhao, List<string> var, int casenum, ConnectionBase conn, string lsgxdmlike2 = null);
        DataTable SelectDelete();
        void DeleteData(string TableName);
        DataTable selectdatarunsql(string sql);
        ObservableCollection<ModelZBInfo> Select();
        string Selectbiaoti2(string TableName, string Lsjbdm);
        int GetLevelNum(string DQDM);
        DataTable SelectOne(string DBName, string dqdm);
        Boolean JUDGE();
        DataTable GetALLFXBTableForTime();
        ObservableCollection<ModelZBInfo> SelectDBSC();
        ObservableCollection<ModelZBInfo> SelectAll();
        DataTable GetTableZBInfo();
        Boolean TruncatezfxbTables();
        DataTable LoadDataTable(string tableDBName, string dqdm, string lsjbdm, string dwdm);
        DataTable SelectLastDataTableByDataBaseName(string dataBaseName, string tableDBName, string dqdm, string lsjbdm);
        void SaveJiaoYuBuLuRuShuJu(double value);
        double GetZ1JiaoYuBuLuRuShuJu();
        DataTable LoadDataTable_XZHZ(string tableDBName, string[] dqdmsArray, string lsjbdm);
        Boolean IsMatchedXian(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs);
        DataTable SelectJB(string dqdm);
        DataTable SelectJB(string xjdqdm, bool isXiangji);
        /// <summary>
        /// Overload of SelectData_nodj without the seven string filters; lsgxdm stays optional and
        /// last.
        /// </summary>
        DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string lsgxdm = null);
    }
}
