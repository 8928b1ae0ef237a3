/*
 * Declares the data-access contract behind ModelZBInfo and a set of report tables. Most queries
 * return a DataTable keyed by dqdm and a table name. Many of them take a ConnectionBase, so the
 * caller chooses which connection is read. The contract also covers deletes, truncation, running
 * batches of SQL strings, and saving and reading one double value.
 */
using System.Collections.Generic;
using IxvoLia.Model;
using System.Collections.ObjectModel;
using System.Data;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;

namespace Beldevo.Year_2017_Rep.DataAccess.Zbinfor
{
    public interface IDALZb
    {
        DataTable SelectDJB(string tablename, string dqdm, string guoluLevel, ConnectionBase conn, string dwdm = null);
        DataTable SelectSumZB(string dqdm, int levalNum, string[] lsjbdms, int number, string tablename, ConnectionBase conn, string schoolGuoluLevel = null);
        DataTable SelectJ5(string dqdm);
        DataTable SelectJ5(string dqdm, List<string> lsgxdms);
        /// <summary>
        /// Unlike the SelectJB overloads further down, which return DataTable, this one returns a
        /// single double. It selects the value by the string var and lsgxdm.
        /// </summary>
        double SelectJB(string dqdm, string var, string lsgxdm, ConnectionBase conn);
        /// <summary>
        /// Takes raw SQL strings and reports the outcome as a bool rather than throwing through
        /// this signature.
        /// </summary>
        bool RunAsTransaction(List<string> sql);
        /// <summary>
        /// Overloaded further down by a shorter SelectData_nodj that replaces the seven region
        /// filter strings and reserved with one optional lsgxdm.
        /// </summary>
        DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, string reserved = null);
        DataTable SelectData_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs);
        DataTable SelectZ14Data_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs);
        DataTable SelectDataByxuhao_nodj(string dqdm, string tablename, List<string> xuhao, List<string> var, int casenum, ConnectionBase conn, string lsgxdmlike2 = null);
        DataTable SelectDelete();
        void DeleteData(string TableName);

        ObservableCollection<ModelZBInfo> Select();
        ObservableCollection<ModelZBInfo> SelectAll();
        string Selectbiaoti2(string TableName, string Lsjbdm);

        int GetLevelNum(string DQDM);

        DataTable SelectOne(string DBName, string dqdm);

        bool JUDGE();

        DataTable GetALLFXBTableForTime();

        ObservableCollection<ModelZBInfo> SelectDBSC();

       
        DataTable SelectDJBWithDqdm(string tablename, string guoluLevel, ConnectionBase conn, string dqdm, string dwdm);
        DataTable GetTableZBInfo();

        bool TruncatezfxbTables();

        DataTable LoadDataTable(string tableDBName, string dqdm, string lsjbdm, string dwdm);
        /// <summary>
        /// Paired with GetZ1JiaoYuBuLuRuShuJu, which reads back a double. Neither method takes a
        /// key, so both work on a single stored value.
        /// </summary>
        void SaveJiaoYuBuLuRuShuJu(double value);
        double GetZ1JiaoYuBuLuRuShuJu();

        DataTable SelectJB(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> lsgxdms);

        DataTable LoadDataTable_XZHZ(string tableDBName, string[] dqdmsArray, string lsjbdm);

        bool IsMatchedXian(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs);

        DataTable SelectLastDataTableByDataBaseName(string dataBaseName, string tableDBName, string dqdm, string lsjbdm);

        DataTable SelectJB(string dqdm);

        DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string lsgxdm = null);
        DataTable SelectJB(string xjdqdm, bool isXiangji);

        /// <summary>
        /// Extends the region-filter variant with seven List&lt;string&gt; filters, and the Z14
        /// variant after it does the same. Every list is required, so callers must pass a list for
        /// each.
        /// </summary>
        DataTable SelectData_ByDwdmXzhz(string dqdm, string tablename, List<string> var, ConnectionBase conn, string xxlbdm, string lsgxdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> xxdmList, List<string> xxlbdmList, List<string> lsgxdmList, List<string> gxsxdmList, List<string> xxbsList, List<string> mzxxList, List<string> phxList, List<string> zhlgList);
        DataTable SelectZ14Data_ByDwdmXzhz(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> xxdmList, List<string> xxlbdmList, List<string> lsgxdmList, List<string> gxsxdmList, List<string> xxbsList, List<string> mzxxList, List<string> phxList, List<string> zhlgList);
        /// <summary>
        /// dbname defaults to null, so the call can be made with no arguments.
        /// </summary>
        void Updatej2_1xxlb941(string dbname = null);
    }
}
