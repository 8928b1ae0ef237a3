/*
 * Builds and runs one MySQL INSERT…SELECT…GROUP BY statement that fills a summary table from a
 * source table, with every code-named column aggregated by the base-class helpers buildsql1 and
 * buildsql2. A switch on the lowercased table name supplies the source table, the target key
 * columns, the select expressions, the GROUP BY clause and, for some tables, an extra filter on
 * dqdm and sourcedqdm. GetJTableDJData then rewrites the dqdm expressions by string and regex
 * substitution, either into the '99B'-suffixed form or into a 6-or-9-character form.
 * GetJTableDJSchoolData does the same work keyed additionally by dwdm, without that dqdm
 * rewriting. For names starting with "j2", both methods remap xxlbdm through zxxcfxxlb, then join
 * the WHERE fragments, add regioninfo or schoolinfo joins as needed, and report success as a bool,
 * logging any failure.
 */
using static IxvoLia.DataAccess.SqlHelper;
using IxvoLia.DataAccess;
using IxvoLia.Model.Enums;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IxvoLia.View.buildforms
{
    /// <summary>
    /// (041: from the 2017 edition's copy, on 041's JTableDJProcess.)
    /// MySQL version of the summary-table builder. It builds a single INSERT…SELECT…GROUP BY
    /// statement from the source table chosen by JBDJName.
    /// </summary>
    public class MySqlJTableDJProcess : JTableDJProcess
    {
        /// <summary>
        /// 数据库选项
        /// </summary>
        public override DataBaseOptions DBOption => DataBaseOptions.MySql;

        /// <summary>
        /// 获得校代码的前6位dqdm
        /// </summary>
        public override bool GetJTableDJData(bool GenerateLevelNum3, string dqdm, string JBDJName, List<string> lsgxdms = null, List<string> xxlbdms = null, List<string> xxdms = null, string xzqh = null, string jjsx = null, string bjsx = null, string sxmz = null, string gmlq = null, string lptk = null, string dqbs = null, string xxbs = null, string jsz = null, string phx = null, string mzxx = null, string gxsx = null)
        {
            // Declared outside the try so the catch can log whatever statement was built; it stays
            // empty if the failure happens before the statement is finished.
            string sql = string.Empty;
            try
            {
                // The statement is assembled from these five text pieces. A name that matches no
                // case leaves all of them empty, and whatever error that produces is caught below
                // and reported as false.
                string tables = string.Empty;
                string JoinGroupCols = string.Empty;
                string JoinSELSET = string.Empty;
                string JoinGroupBy = string.Empty;
                string OtherCondition = string.Empty;

                // Matching is done on the lowercased name, but the INSERT target is JBDJName
                // exactly as passed. In each case JoinGroupCols lists the target key columns,
                // JoinSELSET gives the select expressions in the same order, and JoinGroupBy
                // groups on the matching source columns.
                switch (JBDJName.ToLower())
                {
                    // Plain cases group the source rows by dqdm and lsgxdm only and add no extra
                    // filter.
                    case "j1_2_dj_z1": tables = "j1_2"; JoinGroupCols = "dqdm,lsgxdm"; JoinSELSET = "j.dqdm,j.lsgxdm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm"; break;
                    case "j2_2_dj_z1": tables = "j2_2"; JoinGroupCols = "dqdm,lsgxdm"; JoinSELSET = "j.dqdm,j.lsgxdm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm"; break;
                    // These cases key the output on the source-side codes: sourcedqdm and
                    // sourcelsgxdm are selected under the target names dqdm and lsgxdm, and
                    // grouped on directly.
                    case "j1_2f2_dj_z1": tables = "j1_2f2"; JoinGroupCols = "dqdm,lsgxdm"; JoinSELSET = "j.sourcedqdm as dqdm,j.sourcelsgxdm as lsgxdm"; JoinGroupBy = "group by j.sourcedqdm,j.sourcelsgxdm";
                        // SUBSTRING is 1-based. A row is kept when sourcedqdm and dqdm share their
                        // first 6 characters, or when sourcedqdm has '00' at positions 3–4.
                        // Failing both, it is also kept if sourcedqdm shares its first 4
                        // characters with dqdm, dqdm has no '00' at 5–6 and sourcedqdm has '00'
                        // there. Example: sourcedqdm '110100000' with dqdm '110105000' fails the
                        // first two tests but passes the last, so it is kept.
                        OtherCondition = " \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\n SUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)                            \r\n)\r\n)\r\n)"; break;
                    case "j2_2f_dj_z1": tables = "j2_2f"; JoinGroupCols = "dqdm,lsgxdm"; JoinSELSET = "j.sourcedqdm as dqdm,j.sourcelsgxdm as lsgxdm"; JoinGroupBy = "group by j.sourcedqdm,j.sourcelsgxdm";
                        OtherCondition = " \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\n SUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)                            \r\n)\r\n)\r\n)"; break;
                    // The jb source stores the lsgxdm value in its reserved column, so that column
                    // is selected as lsgxdm and grouped on.
                    case "jb1_dj_z1": tables = "jb"; JoinGroupCols = "dqdm,lsgxdm"; JoinSELSET = " j.dqdm,j.reserved as lsgxdm "; JoinGroupBy = " group by j.dqdm,j.reserved"; break;

                    // The _dj variants widen the key to dqdm, lsgxdm, xxlbdm and cxfldm. The
                    // column order here must match JoinGroupCols, because INSERT…SELECT assigns
                    // values by position.
                    case "j1_2_dj": tables = "j1_2"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j2_2_dj": tables = "j2_2"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j1_2f2_dj": tables = "j1_2f2"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        OtherCondition = "\r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00' \r\n)\r\n)\r\n)\r\n)"; break;
                    case "j2_2f_dj": tables = "j2_2f"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        OtherCondition = "\r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n( \r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' AND\r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)"; break;
                    case "j1_3_dj": tables = "j1_3"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j1_3f2_dj": tables = "j1_3f2"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        // Apart from rows whose sourcedqdm is '999999999', this filter keeps only
                        // rows whose sourcedqdm and dqdm differ in the first 6 characters. The
                        // remaining tests then check the '00' pairs at positions 3–4 and 5–6 of
                        // each code. Example: dqdm '110000000' has '00' at 3–4, so any row whose
                        // first 6 characters differ from it passes.
                        OtherCondition = "\r\n(\r\n    j.sourcedqdm='999999999' or \r\n    (\r\n    j.sourcedqdm<>'999999999' and \r\n    SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n    (\r\n        SUBSTRING(j.dqdm,3,2)='00' or \r\n        (\r\n            SUBSTRING(j.dqdm,3,2)<>'00' and \r\n            (\r\n                (\r\n                SUBSTRING(j.dqdm,5,2)='00' and \r\n                SUBSTRING(j.sourcedqdm,3,2)<>'00'\r\n                )   \r\n                or \r\n                (\r\n                    SUBSTRING(j.dqdm,5,2)<>'00' and \r\n                    (\r\n                        SUBSTRING(j.sourcedqdm,3,2)<>'00' \r\n                        and \r\n                        (\r\n                            SUBSTRING(j.sourcedqdm,5,2)<>'00' or \r\n                            (\r\n                            SUBSTRING(j.dqdm,1,4)<>SUBSTRING(j.sourcedqdm,1,4) and \r\n                            SUBSTRING(j.sourcedqdm,5,2)<>'00'\r\n                            )\r\n                        )\r\n                    )\r\n                )\r\n            )\r\n        )\r\n    )\r\n)\r\n)"; break;
                    case "j2_3_dj": tables = "j2_3"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j2_3f_dj": tables = "j2_3f"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        OtherCondition = "\r\n(\r\n    j.sourcedqdm='999999999' or \r\n    (\r\n    j.sourcedqdm<>'999999999' and \r\n    SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n    (\r\n        SUBSTRING(j.dqdm,3,2)='00' or \r\n        (\r\n            SUBSTRING(j.dqdm,3,2)<>'00' and \r\n            (\r\n                (\r\n                SUBSTRING(j.dqdm,5,2)='00' and \r\n                SUBSTRING(j.sourcedqdm,3,2)<>'00'\r\n                )   \r\n                or \r\n                (\r\n                    SUBSTRING(j.dqdm,5,2)<>'00' and \r\n                    (\r\n                        SUBSTRING(j.sourcedqdm,3,2)<>'00' \r\n                        and \r\n                        (\r\n                            SUBSTRING(j.sourcedqdm,5,2)<>'00' or \r\n                            (\r\n                            SUBSTRING(j.dqdm,1,4)<>SUBSTRING(j.sourcedqdm,1,4) and \r\n                            SUBSTRING(j.sourcedqdm,5,2)<>'00'\r\n                            )\r\n                        )\r\n                    )\r\n                )\r\n            )\r\n        )\r\n    )\r\n)\r\n)"; break;
                    // Same source-side rekeying as the f cases above, but only sourcedqdm is
                    // substituted; lsgxdm stays the row's own value.
                    case "j1_3f2_dj_z4": tables = "j1_3f2"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        OtherCondition = "(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' or \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and \r\nSUBSTRING(j.dqdm,5,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)"; break;
                    // The _all_ variants keep dqdm, sourcedqdm, lsgxdm and sourcelsgxdm as
                    // separate output columns instead of replacing one with the other.
                    case "j1_3f2_all_dj_z4": tables = "j1_3f2"; JoinGroupCols = "dqdm,sourcedqdm,lsgxdm,sourcelsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm, j.cxfldm"; JoinGroupBy = "group by j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.cxfldm";
                        OtherCondition = "(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' or \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and \r\nSUBSTRING(j.dqdm,5,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)"; break;
                    case "j2_3f_dj_z4": tables = "j2_3f"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        OtherCondition = "\r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' or \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and \r\nSUBSTRING(j.dqdm,5,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)"; break;
                    // Only this case selects zxxcfxxlb as a column of its own, which makes it skip
                    // the xxlbdm remapping for "j2" names below.
                    case "j2_3f_dj_all_z4": tables = "j2_3f"; JoinGroupCols = "dqdm,sourcedqdm,lsgxdm,sourcelsgxdm,xxlbdm,zxxcfxxlb,cxfldm"; JoinSELSET = "j.dqdm,j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.zxxcfxxlb as zxxcfxxlb, j.cxfldm"; JoinGroupBy = "group by j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.zxxcfxxlb, j.cxfldm";
                        OtherCondition = "\r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' or \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and \r\nSUBSTRING(j.dqdm,5,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)"; break;
                    case "j1_1_dj": tables = "j1_1"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j2_1_dj": tables = "j2_1"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j1_4_dj": tables = "j1_4"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j2_4_dj": tables = "j2_4"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j1_2f1_dj": tables = "j1_2f1"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j1_3f1_dj": tables = "j1_3f1"; JoinGroupCols = "dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    // Like the _all_ z4 cases, this one keeps both code pairs as separate columns
                    // and applies the same 6/4-character filter as the f cases.
                    case "j1_2f2_all_dj_z1_z2": tables = "j1_2f2"; JoinGroupCols = "dqdm,lsgxdm,sourcedqdm,sourcelsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.sourcedqdm, j.sourcelsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        OtherCondition = " \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\n SUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)                            \r\n)\r\n)\r\n)"; break;
                    case "j2_2f_all_dj_z1_z2": tables = "j2_2f"; JoinGroupCols = "dqdm,lsgxdm,sourcedqdm,sourcelsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dqdm,j.lsgxdm,j.sourcedqdm, j.sourcelsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dqdm,j.lsgxdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        OtherCondition = " \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\n SUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)                            \r\n)\r\n)\r\n)"; break;
                }

                // When true, dqdm values are rewritten into a '99B'-suffixed form. The branch
                // taken depends on how sourcedqdm appears in JoinSELSET, and only the first
                // matching branch runs.
                if (GenerateLevelNum3)
                {
                    // This is the default GROUP BY replacement for j.sourcedqdm. A 9-character
                    // code keeps its first 6 characters plus '99B', and any other length gets
                    // '99B' appended. Example: '110105123' becomes '11010599B', and '110105' also
                    // becomes '11010599B'.
                    string sourceGroupExpr = " IF(LENGTH(j.sourcedqdm)=9,CONCAT_WS('', SUBSTRING(j.sourcedqdm,1,6), '99B'),CONCAT_WS('',j.sourcedqdm,'99B')) ";
                    // The pattern accepts any whitespace around "as", and its unescaped dot
                    // matches any character.
                    if (System.Text.RegularExpressions.Regex.IsMatch(JoinSELSET, @"j.sourcedqdm\s*as\s*dqdm"))
                    {
                        // The CASE applies '99B' only when the code is 9 characters with '00000'
                        // at positions 5–9, or when it is not 9 characters long; other 9-character
                        // codes pass through unchanged. Example: '110100000' becomes '11010099B',
                        // while '110105123' stays as it is.
                        JoinSELSET = System.Text.RegularExpressions.Regex.Replace(JoinSELSET, @"j.sourcedqdm\s*as\s*dqdm", "CASE WHEN (LENGTH(j.sourcedqdm) = 9 AND SUBSTR(j.sourcedqdm, 5,5)= '00000') THEN CONCAT_WS('', SUBSTRING(j.sourcedqdm,1,6), '99B') WHEN LENGTH(j.sourcedqdm) <> 9 THEN CONCAT_WS('',j.sourcedqdm,'99B') ELSE j.sourcedqdm END dqdm ");
                        // The GROUP BY switches to the same CASE expression, so each selected dqdm
                        // value is exactly one that the query groups on.
                        sourceGroupExpr = " CASE WHEN (LENGTH(j.sourcedqdm) = 9 AND SUBSTR(j.sourcedqdm, 5,5)= '00000') THEN CONCAT_WS('', SUBSTRING(j.sourcedqdm,1,6), '99B') WHEN LENGTH(j.sourcedqdm) <> 9 THEN CONCAT_WS('',j.sourcedqdm,'99B') ELSE j.sourcedqdm END ";
                        // The alias is dropped here, and since INSERT…SELECT maps columns by
                        // position, the value still lands in the lsgxdm target column.
                        if (System.Text.RegularExpressions.Regex.IsMatch(JoinSELSET, @"j.sourcelsgxdm\s*as\s*lsgxdm"))
                        {
                            JoinSELSET = System.Text.RegularExpressions.Regex.Replace(JoinSELSET, @"j.sourcelsgxdm\s*as\s*lsgxdm", @"j.sourcelsgxdm");
                        }
                    }
                    else if (System.Text.RegularExpressions.Regex.IsMatch(JoinSELSET, @"j.sourcedqdm\s*as\s*sourcedqdm"))
                    {
                        JoinSELSET = System.Text.RegularExpressions.Regex.Replace(JoinSELSET, @"j.sourcedqdm\s*as\s*sourcedqdm", " IF(LENGTH(j.sourcedqdm)=9,CONCAT_WS('', SUBSTRING(j.sourcedqdm,1,6), '99B'),CONCAT_WS('',j.sourcedqdm,'99B')) AS dqdm ");
                    }
                    else if (System.Text.RegularExpressions.Regex.IsMatch(JoinSELSET, @"j.sourcedqdm"))
                    {
                        JoinSELSET = System.Text.RegularExpressions.Regex.Replace(JoinSELSET, @"j.dqdm", " if(length(j.sourcedqdm)=9,concat_ws('', substring(j.sourcedqdm,1,6), '99B'),concat_ws('',j.sourcedqdm,'99B')) as dqdm ");
                    }
                    else if (JBDJName == @"j2_3f_dj" || JBDJName == "j1_3f2_dj")
                    {
                        if (System.Text.RegularExpressions.Regex.IsMatch(JoinSELSET, @"j.dqdm"))
                        {
                            // Codes of 9 characters with '00000' at positions 5–9, or paired with
                            // sourcedqdm '999999999', become their first 6 characters plus '99B'.
                            // A sourcedqdm whose length is not 9 makes the value dqdm plus '99B'.
                            JoinSELSET = System.Text.RegularExpressions.Regex.Replace(JoinSELSET, @"j.dqdm", " CASE WHEN (LENGTH(j.dqdm) = 9 AND SUBSTR(j.dqdm, 5, 5) = '00000') THEN CONCAT_WS('',SUBSTRING(j.dqdm, 1, 6),'99B') WHEN LENGTH(j.dqdm) = 9 AND j.sourcedqdm = '999999999' THEN CONCAT_WS('',SUBSTRING(j.dqdm, 1, 6),'99B') WHEN LENGTH(j.sourcedqdm) <> 9 THEN CONCAT_WS('', j.dqdm, '99B') END dqdm ");
                        }
                    }
                    // This only changes GROUP BY clauses that contain j.sourcedqdm; the grouping
                    // for the two names in the previous branch stays on j.dqdm.
                    JoinGroupBy = JoinGroupBy.Replace(@"j.sourcedqdm", sourceGroupExpr);
                }
                else
                {
                    // Without level 3, a dqdm with '00000' at positions 5–9 is kept whole and any
                    // other is cut to its first 6 characters. Example: '110100000' stays, while
                    // '110105123' becomes '110105'.
                    JoinSELSET = JoinSELSET.Replace(@"j.dqdm", " IF(SUBSTRING(j.dqdm,5,5)='00000',j.dqdm, SUBSTRING(j.dqdm,1,6)) as dqdm ");
                    // Grouping on the same expression as the select makes rows whose dqdm share a
                    // shortened value fall into one output row.
                    JoinGroupBy = JoinGroupBy.Replace(@"j.dqdm", " IF(SUBSTRING(j.dqdm,5,5)='00000',j.dqdm, SUBSTRING(j.dqdm,1,6)) ");
                }
                // This turns the dqdm and the optional code lists into WHERE fragments, which are
                // ANDed with the others below.
                var condition_list = condition(dqdm, lsgxdms, xxlbdms, xxdms);
                //删除回车换行及多余的空格
                if (!string.IsNullOrEmpty(OtherCondition)) OtherCondition = OtherCondition.Replace("\n", " ").Replace("\r", " ").Replace("  ", " ");
                #region 特殊处理
                // StartsWith is case-sensitive, so only names passed with a lowercase "j2" prefix
                // get the zxxcfxxlb handling.
                if (JBDJName.StartsWith("j2"))
                {
                    // IndexOf returns -1 when the text is absent, so this is skipped only when
                    // j.zxxcfxxlb appears after the first character, as in the j2_3f_dj_all_z4
                    // selection.
                    if (JoinSELSET.IndexOf("j.zxxcfxxlb") <= 0)
                    {
                        if (JoinSELSET.IndexOf(@"j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0 || JoinGroupBy.IndexOf(@"j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            // xxlbdm must be rewritten the same way in both the select and the
                            // GROUP BY, otherwise the selected value would not be a grouped one; a
                            // mismatch is rejected.
                            if (JoinSELSET.IndexOf(@"j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0 && JoinGroupBy.IndexOf(@"j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                // A zxxcfxxlb of 0 keeps xxlbdm; a value equal to xxlbdm also
                                // keeps xxlbdm; any other value replaces it. Example: xxlbdm 211
                                // with zxxcfxxlb 0 gives 211, and with 311 gives 311.
                                JoinSELSET = JoinSELSET.Replace(@"j.xxlbdm", " IF(j.zxxcfxxlb=0,j.xxlbdm,IF(j.zxxcfxxlb=j.xxlbdm,j.xxlbdm,j.zxxcfxxlb)) AS xxlbdm ");
                                JoinGroupBy = JoinGroupBy.Replace(@"j.xxlbdm", " IF(j.zxxcfxxlb=0,j.xxlbdm,IF(j.zxxcfxxlb=j.xxlbdm,j.xxlbdm,j.zxxcfxxlb)) ");
                            }
                            else
                            {
                                // This exception is caught by this method's own catch, so the
                                // caller sees false and the log holds an empty statement.
                                throw new ApplicationException(string.Format("叠加表{0}中学校类别代码需在源条件 和 分组中同时存在", JBDJName));
                            }
                        }
                    }

                    // OtherCondition starts as an empty string and is never null here. This filter
                    // drops rows whose nonzero zxxcfxxlb equals xxlbdm, so with the mapping above
                    // a nonzero zxxcfxxlb always becomes the output xxlbdm.
                    if (string.IsNullOrEmpty(OtherCondition.Trim()))
                    {
                        OtherCondition = @"  (j.zxxcfxxlb=0 OR (j.zxxcfxxlb<>0 AND j.xxlbdm<>j.zxxcfxxlb)) ";
                    }
                    else
                    {
                        // The zxxcfxxlb filter is ANDed in front of any filter the case already
                        // set.
                        OtherCondition = string.Format(@" (j.zxxcfxxlb=0 OR (j.zxxcfxxlb<>0 AND j.xxlbdm<>j.zxxcfxxlb)) and {0} ", OtherCondition);
                    }
                } 
                #endregion

                StringBuilder sb = new StringBuilder();
                // The target is the summary table named by JBDJName. Its key columns are followed
                // by the column list buildsql1 produces for the source table, and buildsql2 must
                // yield select expressions in the same order.
                sb.AppendFormat("INSERT INTO {0} ({1}, {2})", JBDJName, JoinGroupCols, buildsql1(tables, 17));
                sb.AppendFormat(" select {0},{1}", JoinSELSET, buildsql2(tables, 17));
                // The source table always takes the alias j, which every expression above depends
                // on.
                sb.AppendFormat(" from {0} j", tables);
                List<string> where = new List<string>();

                // These return optional region and school filter fragments. Whether each list is
                // empty decides which tables are joined below.
                var list1 = JoinRegion(xzqh, jjsx, bjsx, sxmz, gmlq, lptk, dqbs);
                var list2 = JoinSchool(xxbs, jsz, phx, mzxx, gxsx);


                where.AddRange(condition_list);
                where.Add(OtherCondition);
                where.AddRange(list1);
                where.AddRange(list2);
                // Outside the two listed names, level 3 also keeps only rows whose dqdm lacks
                // '00000' at positions 5–9 or whose sourcedqdm has it there.
                if (GenerateLevelNum3 && JBDJName != "j2_3f_dj" && JBDJName != "j1_3f2_dj")
                {
                    where.Add(string.Format(" (( SUBSTRING(j.dqdm,5,5)<>'00000' ) or SUBSTRING(j.sourcedqdm,5,5)='00000') "));
                }
                where.RemoveAll(itor => string.IsNullOrEmpty(itor));
                // Empty fragments, such as an unset OtherCondition, were removed just above. With
                // nothing left, neither WHERE nor any join is added, and the statement aggregates
                // the whole source table.
                if (where.Count > 0)
                {
                    if (list1.Count > 0 && list2.Count > 0)
                    {
                        // regioninfo is matched on dqdm shortened the same way as the non-level-3
                        // path (whole when positions 5–9 are '00000', otherwise the first 6), and
                        // schoolinfo is matched by xxdm against dwdm.
                        sb.AppendFormat(" join regioninfo r on IF(SUBSTRING(j.dqdm,5,5)='00000',j.dqdm, SUBSTRING(j.dqdm,1,6))=r.dqdm join schoolinfo s on s.xxdm=j.dwdm where {0}", string.Join(" and ", where));
                    }
                    else if (list1.Count > 0)
                    {
                        sb.AppendFormat(" join regioninfo r on IF(SUBSTRING(j.dqdm,5,5)='00000',j.dqdm, SUBSTRING(j.dqdm,1,6))=r.dqdm where {0}", string.Join(" and ", where));
                    }
                    else if (list2.Count > 0)
                    {
                        sb.AppendFormat(" join schoolinfo s on s.xxdm=j.dwdm where {0}", string.Join(" and ", where));
                    }
                    else
                    {
                        sb.AppendFormat(" where {0}", string.Join(" and ", where));
                    }
                }
                // GROUP BY comes after WHERE and ends the statement, so it must be appended last.
                sb.AppendFormat(" {0} ;", JoinGroupBy);

                sql = sb.ToString();
                // The affected-row count is not read; reaching the next line means the statement
                // ran without an exception.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);

                return true;

            }
            catch (Exception ex)
            {
                // Any failure, including the xxlbdm check above, is logged with the table name and
                // the SQL built so far, and then turned into false instead of being rethrown.
                log.Error(string.Format("生成叠加表{0}失败\r\n{1}", JBDJName, sql), ex);
                return false;
            }
        }

        /// <summary>
        /// Builds the same kind of summary as GetJTableDJData but keeps dwdm as the first key
        /// column, so rows are aggregated per dwdm as well as per code. The dqdm values are used as
        /// selected, with no level-dependent rewriting.
        /// </summary>
        public override bool GetJTableDJSchoolData(bool GenerateLevelNum4, string dqdm, string JBDJName, List<string> lsgxdms = null, List<string> xxlbdms = null, List<string> xxdms = null, string xzqh = null, string jjsx = null, string bjsx = null, string sxmz = null, string gmlq = null, string lptk = null, string dqbs = null, string xxbs = null, string jsz = null, string phx = null, string mzxx = null, string gxsx = null)
        {
            // Kept outside the try so the catch can log the statement; it stays empty if the
            // failure comes before the statement is finished.
            string sql = string.Empty;
            try
            {
                string tables = string.Empty;

                string JoinGroupCols = string.Empty;
                string JoinSELSET = string.Empty;
                string JoinGroupBy = string.Empty;
                string OtherCondition = string.Empty;

                // Each case mirrors the table with the same name in GetJTableDJData, with dwdm
                // added at the front of JoinGroupCols, JoinSELSET and JoinGroupBy.
                switch (JBDJName.ToLower())
                {
                    // The z1 cases here also keep xxlbdm as a key, which makes the "j2" xxlbdm
                    // remapping below apply to j2_2_dj_z1.
                    case "j1_2_dj_z1": tables = "j1_2"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm"; break;
                    case "j2_2_dj_z1": tables = "j2_2"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm"; break;
                    // The source-side codes are selected under the target names, and the filter is
                    // the same 6/4-character test as the summary version.
                    case "j1_2f2_dj_z1": tables = "j1_2f2"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm"; JoinSELSET = "j.dwdm as dwdm,j.sourcedqdm as dqdm,j.sourcelsgxdm as lsgxdm,j.xxlbdm"; JoinGroupBy = "group by j.dwdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm";
                        OtherCondition = " \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\n SUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)                            \r\n)\r\n)\r\n)"; break;
                    case "j2_2f_dj_z1":
                        tables = "j2_2f";
                        JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm"; JoinSELSET = "j.dwdm as dwdm,j.sourcedqdm as dqdm,j.sourcelsgxdm as lsgxdm,j.xxlbdm"; JoinGroupBy = "group by j.dwdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm"; OtherCondition = " \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\n SUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)                            \r\n)\r\n)\r\n)";
                        break;
                    // The jb source again supplies its lsgxdm value from the reserved column.
                    case "jb1_dj_z1":
                        tables = "jb";
                        JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm";
                        JoinSELSET = " j.dwdm,j.dqdm,j.reserved as lsgxdm,j.xxlbdm "; JoinGroupBy = " group by j.dwdm,j.dqdm,j.reserved,j.xxlbdm";
                        break;

                    case "j1_2_dj": tables = "j1_2"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j2_2_dj": tables = "j2_2"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j1_2f2_dj": tables = "j1_2f2"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm as dwdm,j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        OtherCondition = "\r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00' \r\n)\r\n)\r\n)\r\n)"; break;
                    case "j2_2f_dj": tables = "j2_2f";
                        JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm as dwdm,j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; OtherCondition = "\r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n( \r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' AND\r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)"; break;
                    case "j1_3_dj": tables = "j1_3"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j1_3f2_dj": tables = "j1_3f2"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        // Apart from rows whose sourcedqdm is '999999999', this keeps only rows
                        // whose sourcedqdm and dqdm differ in their first 6 characters, using the
                        // same nested '00' tests as the summary version.
                        OtherCondition = "\r\n(\r\n    j.sourcedqdm='999999999' or \r\n    (\r\n    j.sourcedqdm<>'999999999' and \r\n    SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n    (\r\n        SUBSTRING(j.dqdm,3,2)='00' or \r\n        (\r\n            SUBSTRING(j.dqdm,3,2)<>'00' and \r\n            (\r\n                (\r\n                SUBSTRING(j.dqdm,5,2)='00' and \r\n                SUBSTRING(j.sourcedqdm,3,2)<>'00'\r\n                )   \r\n                or \r\n                (\r\n                    SUBSTRING(j.dqdm,5,2)<>'00' and \r\n                    (\r\n                        SUBSTRING(j.sourcedqdm,3,2)<>'00' \r\n                        and \r\n                        (\r\n                            SUBSTRING(j.sourcedqdm,5,2)<>'00' or \r\n                            (\r\n                            SUBSTRING(j.dqdm,1,4)<>SUBSTRING(j.sourcedqdm,1,4) and \r\n                            SUBSTRING(j.sourcedqdm,5,2)<>'00'\r\n                            )\r\n                        )\r\n                    )\r\n                )\r\n            )\r\n        )\r\n    )\r\n)\r\n)"; break;
                    case "j2_3_dj": tables = "j2_3"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j2_3f_dj": tables = "j2_3f"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        OtherCondition = "\r\n(\r\n    j.sourcedqdm='999999999' or \r\n    (\r\n    j.sourcedqdm<>'999999999' and \r\n    SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n    (\r\n        SUBSTRING(j.dqdm,3,2)='00' or \r\n        (\r\n            SUBSTRING(j.dqdm,3,2)<>'00' and \r\n            (\r\n                (\r\n                SUBSTRING(j.dqdm,5,2)='00' and \r\n                SUBSTRING(j.sourcedqdm,3,2)<>'00'\r\n                )   \r\n                or \r\n                (\r\n                    SUBSTRING(j.dqdm,5,2)<>'00' and \r\n                    (\r\n                        SUBSTRING(j.sourcedqdm,3,2)<>'00' \r\n                        and \r\n                        (\r\n                            SUBSTRING(j.sourcedqdm,5,2)<>'00' or \r\n                            (\r\n                            SUBSTRING(j.dqdm,1,4)<>SUBSTRING(j.sourcedqdm,1,4) and \r\n                            SUBSTRING(j.sourcedqdm,5,2)<>'00'\r\n                            )\r\n                        )\r\n                    )\r\n                )\r\n            )\r\n        )\r\n    )\r\n)\r\n)"; break;
                    case "j1_3f2_dj_z4": tables = "j1_3f2"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm as dwdm,j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        OtherCondition = "(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' or \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and \r\nSUBSTRING(j.dqdm,5,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)"; break;
                    // Both dqdm and sourcedqdm, and both lsgxdm and sourcelsgxdm, stay as separate
                    // keys next to dwdm.
                    case "j1_3f2_all_dj_z4": tables = "j1_3f2"; JoinGroupCols = "dwdm,dqdm,sourcedqdm,lsgxdm,sourcelsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm, j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.cxfldm";
                        OtherCondition = "(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' or \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and \r\nSUBSTRING(j.dqdm,5,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)"; break;
                    case "j2_3f_dj_z4": tables = "j2_3f"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm as dwdm,j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        OtherCondition = "\r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' or \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and \r\nSUBSTRING(j.dqdm,5,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)"; break;
                    // Selecting j.zxxcfxxlb as its own column makes this case skip the xxlbdm
                    // remapping below.
                    case "j2_3f_dj_all_z4": tables = "j2_3f"; JoinGroupCols = "dwdm,dqdm,sourcedqdm,lsgxdm,sourcelsgxdm,xxlbdm,zxxcfxxlb,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.zxxcfxxlb as zxxcfxxlb, j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.zxxcfxxlb, j.cxfldm";
                        OtherCondition = "\r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' or \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and \r\nSUBSTRING(j.dqdm,5,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)"; break;
                    case "j1_1_dj": tables = "j1_1"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j2_1_dj": tables = "j2_1"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j1_4_dj": tables = "j1_4"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j2_4_dj": tables = "j2_4"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j1_2f1_dj": tables = "j1_2f1"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j1_3f1_dj": tables = "j1_3f1"; JoinGroupCols = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm"; break;
                    case "j1_2f2_all_dj_z1_z2": tables = "j1_2f2"; JoinGroupCols = "dwdm,dqdm,lsgxdm,sourcedqdm,sourcelsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.sourcedqdm, j.sourcelsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        OtherCondition = " \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\n SUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)                            \r\n)\r\n)\r\n)"; break;
                    case "j2_2f_all_dj_z1_z2": tables = "j2_2f"; JoinGroupCols = "dwdm,dqdm,lsgxdm,sourcedqdm,sourcelsgxdm,xxlbdm,cxfldm"; JoinSELSET = "j.dwdm,j.dqdm,j.lsgxdm,j.sourcedqdm, j.sourcelsgxdm,j.xxlbdm,j.cxfldm"; JoinGroupBy = "group by j.dwdm,j.dqdm,j.lsgxdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        OtherCondition = " \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\n SUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)                            \r\n)\r\n)\r\n)"; break;
                }

                // Unlike the summary method, the table name is also passed in, so condition can
                // shape its fragments for it.
                var condition_list = condition(dqdm, lsgxdms, xxlbdms, xxdms, JBDJName);
                //删除回车换行及多余的空格
                if (!string.IsNullOrEmpty(OtherCondition)) OtherCondition = OtherCondition.Replace("\n", " ").Replace("\r", " ").Replace("  ", " ");

                #region 特殊处理
                // Case-sensitive prefix test, so only names passed with a lowercase "j2" prefix
                // are affected.
                if (JBDJName.StartsWith("j2"))
                {
                    if (JoinSELSET.IndexOf("j.zxxcfxxlb") <= 0)
                    {
                        if (JoinSELSET.IndexOf(@"j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0 || JoinGroupBy.IndexOf(@"j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            if (JoinSELSET.IndexOf(@"j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0 && JoinGroupBy.IndexOf(@"j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                // Same mapping as the summary method: zxxcfxxlb of 0, or equal to
                                // xxlbdm, keeps xxlbdm, and any other value replaces it. Here
                                // zxxcfxxlb is written without the j alias.
                                JoinSELSET = JoinSELSET.Replace(@"j.xxlbdm", " IF(zxxcfxxlb=0,j.xxlbdm,IF(zxxcfxxlb=j.xxlbdm,j.xxlbdm,zxxcfxxlb)) AS xxlbdm ");
                                // The GROUP BY uses the same mapping, with every column written
                                // without the j alias.
                                JoinGroupBy = JoinGroupBy.Replace(@"j.xxlbdm", " IF(zxxcfxxlb=0,xxlbdm,IF(zxxcfxxlb=xxlbdm,xxlbdm,zxxcfxxlb)) ");
                            }
                            else
                            {
                                throw new ApplicationException(string.Format("叠加表{0}中学校类别代码需在源条件 和 分组中同时存在", JBDJName));
                            }
                        }
                    }

                    // The same zxxcfxxlb filter as the summary method: rows whose nonzero
                    // zxxcfxxlb equals xxlbdm are dropped.
                    if (string.IsNullOrEmpty(OtherCondition.Trim()))
                    {
                        OtherCondition = @"  (j.zxxcfxxlb=0 OR (j.zxxcfxxlb<>0 AND j.xxlbdm<>j.zxxcfxxlb)) ";
                    }
                    else
                    {
                        OtherCondition = string.Format(@" (j.zxxcfxxlb=0 OR (j.zxxcfxxlb<>0 AND j.xxlbdm<>j.zxxcfxxlb)) and {0} ", OtherCondition);
                    }
                }
                #endregion

                // The statement has the same shape as in GetJTableDJData: INSERT into JBDJName,
                // then select from the source table aliased as j.
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("INSERT INTO {0} ({1}, {2})", JBDJName, JoinGroupCols, buildsql1(tables, 17));
                sb.AppendFormat(" select {0},{1}", JoinSELSET, buildsql2(tables, 17));
                sb.AppendFormat(" from {0} j", tables);
                List<string> where = new List<string>();

                var list1 = JoinRegion(xzqh, jjsx, bjsx, sxmz, gmlq, lptk, dqbs);
                var list2 = JoinSchool(xxbs, jsz, phx, mzxx, gxsx);


                where.AddRange(condition_list);
                where.Add(OtherCondition);
                where.AddRange(list1);
                where.AddRange(list2);

                where.RemoveAll(itor => string.IsNullOrEmpty(itor));
                // Empty fragments were removed above. If none remain, there is no WHERE clause and
                // no join.
                if (where.Count > 0)
                {
                    // Joins are added only for non-empty region or school lists; regioninfo is
                    // matched on the 6-or-9-character form of dqdm, and schoolinfo on dwdm.
                    if (list1.Count > 0 && list2.Count > 0)
                    {
                        sb.AppendFormat(" join regioninfo r on IF(SUBSTRING(j.dqdm,5,5)='00000',j.dqdm, SUBSTRING(j.dqdm,1,6))=r.dqdm join schoolinfo s on s.xxdm=j.dwdm where {0}", string.Join(" and ", where));
                    }
                    else if (list1.Count > 0)
                    {
                        sb.AppendFormat(" join regioninfo r on IF(SUBSTRING(j.dqdm,5,5)='00000',j.dqdm, SUBSTRING(j.dqdm,1,6))=r.dqdm where {0}", string.Join(" and ", where));
                    }
                    else if (list2.Count > 0)
                    {
                        sb.AppendFormat(" join schoolinfo s on s.xxdm=j.dwdm where {0}", string.Join(" and ", where));
                    }
                    else
                    {
                        sb.AppendFormat(" where {0}", string.Join(" and ", where));
                    }
                }
                // GROUP BY is appended last, after any WHERE clause.
                sb.AppendFormat(" {0} ;", JoinGroupBy);

                sql = sb.ToString();
                // The affected-row count is ignored; returning true only means no exception was
                // thrown.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);

                return true;

            }
            catch (Exception ex)
            {
                // Errors are logged with the table name and the statement built so far, then
                // reported as false.
                log.Error(string.Format("生成校级叠加表{0}失败\r\n{1}", JBDJName, sql), ex);
                return false;
            }
        }
        /// <summary>
        /// The new modifier hides a log member inherited from the base class, so both methods in
        /// this class log under this type's logger name.
        /// </summary>
        private static new readonly ILog log = LogManager.GetLogger(typeof(MySqlJTableDJProcess));
    }
}
