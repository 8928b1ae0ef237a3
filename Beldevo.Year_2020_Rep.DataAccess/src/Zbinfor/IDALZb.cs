/*
 * Declares the data-access contract for indicator tables: reading region, unit and school data by
 * region code and filter arguments, loading and truncating tables, running generation SQL, and
 * updating school level numbers. Many queries take a ConnectionBase from the caller, so the caller
 * decides which database each query reads. Parameters left optional default to null, so callers
 * can omit them. Several names are overloaded and are told apart only by their parameter lists, so
 * adding an overload must not make an existing call ambiguous.
 */
using System;
using System.Data;
using System.Collections.Generic;
using IxvoLia.Model;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;
using System.Collections.ObjectModel;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.Zbinfor
{
     /// <summary>
    /// 增加IDAL布局
    /// </summary>
    public interface IDALZb
    {
          /// <summary>
          /// dwdm is optional and defaults to null, so callers can query by table, region and
          /// guoluLevel alone.
          /// </summary>
          DataTable SelectDJB(string tablename, string dqdm, string guoluLevel, ConnectionBase conn,string dwdm =null);

          /// <summary>
          /// lsjbdms is passed as an array, and schoolGuoluLevel may be omitted, in which case it
          /// is null.
          /// </summary>
          DataTable SelectSumZB(string dqdm, int levalNum, string[] lsjbdms, int number,string tablename,ConnectionBase conn,string schoolGuoluLevel = null);

          DataTable SelectJ5(string dqdm);

          /// <summary>
          /// This overload adds a list of lsgxdm codes. A call with only a region code binds to the
          /// one-argument SelectJ5 above.
          /// </summary>
          DataTable SelectJ5(string dqdm,List<string>lsgxdms);

          /// <summary>
          /// Unlike the other SelectJB overloads, which return a DataTable, this one returns a
          /// single double for one var and one lsgxdm.
          /// </summary>
          double SelectJB(string dqdm, string var, string lsgxdm, ConnectionBase conn);

          /// <summary>
          /// Takes a list of SQL statements and reports the outcome only as a bool.
          /// </summary>
          bool RunAsTransaction(List<String> sql);

        ///<summary>
        ///没钻取
        ///</summary>
        ///<param name="dqdm">地区代码</param>
        DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbs, string sqsz, string sdpkx, List<string> qhsxList,string reserved = null);

        ///<summary>
        ///两个参数，当根据行政标准钻取学校分表取学校数据的时候，此时传递的第一个参数是学校的代码（只能唯一确定一个学校）
        ///第二个参数是继续往下钻取学校的哪者体系，如果传递空值，则显示直属或者当前所钻取到的归属的所有学校数据
        ///</summary>
        ///<param name="dqdm">地区代码</param>
        ///<param name="lsgxdm">单位代码或者领属体系代码</param> 
        DataTable SelectData_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbs, string sqsz, string sdpkx, List<string> qhsxList);

        /// <summary>
        /// Has the same arguments as SelectData_bydwdm plus lsgxdmlike1.
        /// </summary>
        DataTable SelectZ14Data_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbList, string sqsz, string sdpkx, List<string> qhsxList);

        /// <summary>
        /// The casenum integer and the xuhao list are passed alongside the column list; lsgxdmlike2
        /// defaults to null.
        /// </summary>
        DataTable SelectDataByxuhao_nodj(string dqdm,string tablename, List<string> xuhao, List<string> var, int casenum,ConnectionBase conn,string lsgxdmlike2 = null);

        DataTable SelectDelete();

        ///<summary>
        ///删除数据
        ///</summary>
        ///<param name="TableName">名字</param>
        void DeleteData(string TableName);
        ///<summary>
        ///  查询fxb
        ///</summary>
        ObservableCollection<ModelZBInfo> Select();
        ///<summary>
        ///  查询fxbAll
        ///</summary>
        ObservableCollection<ModelZBInfo> SelectAll();
        ///<summary>
        ///  查询biaoti2
        ///</summary>
        ///<param name="TableName">jb表名</param>
        ///<param name="Lsjbdm">绑定ljbdm</param>
        string Selectbiaoti2(string TableName, string Lsjbdm);

        /// <summary>
        /// Returns an int for a region code.
        /// </summary>
        int GetLevelNum(string DQDM);

        DataTable SelectOne(string DBName, string dqdm);

        bool JUDGE();

        DataTable GetALLFXBTableForTime();

        //初始化db
        ObservableCollection<ModelZBInfo> SelectDBSC();

        /// <summary>
        /// Unlike SelectDJB, dqdm and dwdm are both required here and come after the connection.
        /// </summary>
        DataTable SelectDJBWithDqdm(string tablename, string guoluLevel, ConnectionBase conn, string dqdm, string dwdm);


        DataTable GetTableZBInfo();

        /// <summary>
        /// Takes no arguments and returns a bool; compare TruncateZbTables, which takes isXZHZ.
        /// </summary>
        bool TruncatezfxbTables();

        DataTable LoadDataTable(string tableDBName, string dqdm, string lsjbdm, string dwdm);

        /// <summary>
        /// Stores one double; the two GetJiaoYuBuLuRuShuJu overloads below read a double back, one
        /// from a named database and one with no argument.
        /// </summary>
        void SaveJiaoYuBuLuRuShuJu(double value);

        double GetJiaoYuBuLuRuShuJu(string dbName);

        double GetJiaoYuBuLuRuShuJu();

        /// <summary>
        /// Takes the same string filters as IsMatchedXian, plus a list of lsgxdm codes.
        /// </summary>
        DataTable SelectJB(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> lsgxdms, List<string> dqhbs, string sqsz, string sdpkx, List<string> qhsxList);

        /// <summary>
        /// Takes many region codes at once as an array, where LoadDataTable takes one.
        /// </summary>
        DataTable LoadDataTable_XZHZ(string tableDBName, string[] dqdmsArray,string lsjbdm);

        /// <summary>
        /// Returns a bool rather than rows for one region code and the filter set.
        /// </summary>
        bool IsMatchedXian(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbs, string sqsz, string sdpkx, List<string> qhsxList);

        DataTable SelectLastDataTableByDataBaseName(string dataBaseName, string tableDBName, string dqdm, string lsjbdm);

        DataTable SelectJB(string dqdm);

        /// <summary>
        /// This is the short overload of SelectData_nodj, with lsgxdm optional; the long one takes
        /// the full filter set.
        /// </summary>
        DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn,string lsgxdm=null);
        DataTable SelectJB(string xjdqdm, bool isXiangji);


        /// <summary>
        /// Filters come both as single strings and as lists, such as school codes, categories and
        /// affiliation codes.
        /// </summary>
        DataTable SelectData_ByDwdmXzhz(string dqdm, string tablename, List<string> var, ConnectionBase conn,string xxlbdm,string lsgxdm, string xzqh, 
            string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, 
            List<string> xxdmList, List<string> xxlbdmList, List<string> lsgxdmList, List<string> gxsxdmList, List<string> xxbsList, List<string> mzxxList, 
            List<string> phxList, List<string> zhlgList, List<string> xxhbList, List<string> dqhbList, string sqsz, string sdpkx, List<string> syldx, List<string> qhsxList);


        /// <summary>
        /// Has the same arguments as SelectData_ByDwdmXzhz plus lsgxdmlike1.
        /// </summary>
        DataTable SelectZ14Data_ByDwdmXzhz(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> var, 
            ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, 
            List<string> xxdmList, List<string> xxlbdmList, List<string> lsgxdmList, List<string> gxsxdmList, List<string> xxbsList, List<string> mzxxList, 
            List<string> phxList, List<string> zhlgList, List<string> xxhbList, List<string> dqhbList, string sqsz, string sdpkx, List<string> syldx, List<string> qhsxList);
      
        void ExecuteZbDqListGenerateSql(string sql,string dqdm,int levelnum,int isGenerateSchool);

        void ExecuteZbGenerateSql(string sql, int levelnum, int generateschool);

        /// <summary>
        /// Takes the same two integers as ExecuteZbGenerateSql and returns an array of DbParameter.
        /// </summary>
        System.Data.Common.DbParameter[] CreateParameter(int levelnum, int  generateschool);

        /// <summary>
        /// 更新学校的行政级别（针对特定的一张表）
        /// </summary>
        /// <param name="tableName"></param>
        void UpdateXueXiaoLevelNum(string tableName);

        /// <summary>
        /// 更新学校的行政级别（针对所有表）
        /// </summary>
        /// <param name="isXZHZ">是否行政汇总</param>
        void UpdateXueXiaoLevelNum(bool isXZHZ);
        
        /// <summary>
        /// The bool overload returns a result, while the list overload below is void and names the
        /// tables explicitly.
        /// </summary>
        bool TruncateZbTables(bool isXZHZ);

        void TruncateZbTable(List<string> tableNameList, bool isXZHZ);

        void UpdateXueXiaoLevelNum(List<string> tableNameList, bool isXZHZ);
        /// <summary>
        /// Has the same parameter list as LoadDataTable.
        /// </summary>
        DataTable LoadDataTableAllData(string tableDBName, string dqdm, string lsjbdm, string dwdm);
    }
}
