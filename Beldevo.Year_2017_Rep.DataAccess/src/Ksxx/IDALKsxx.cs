/*
 * Declares the DataTable queries that each engine class runs against a named table. Two of them
 * share a long set of array and string filters, and the third takes dqdm plus the scalar string
 * filters only.
 */
using Beldevo.Year_2017_Rep.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Data;

namespace Beldevo.Year_2017_Rep.DataAccess.Ksxx
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDALKsxx
    {
        /// <summary>
        /// jtableColumns appears only in this member, and the multi-valued filters arrive as
        /// arrays.
        /// </summary>
        DataTable SelectXueXiao(string tableName, string dqdm, string[] cxfldmArray, string[] lsgxdmArray, string[] xxlbdmArray, string[] dwjwArray, string[] xxdmsArray, short[] gxsxArray, string mzxx, string phx, string[] xxbsArray, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, string[] jtableColumns, string[] zhlgArray);
        /// <summary>
        /// Takes the same filters as SelectXueXiao without jtableColumns, plus IsChaiFenQian, which
        /// defaults to false.
        /// </summary>
        DataTable SelectZXXCF(string tableName, string dqdm, string[] cxfldmArray, string[] lsgxdmArray, string[] xxlbdmArray, string[] dwjwArray, string[] xxdmArray, short[] gxsxArray, string mzxx, string phx, string[] xxbsArray, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, string[] zhlgArray, bool IsChaiFenQian = false);
        DataTable SelectFeiXueXiao(string tableName, string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs);
    }
}
