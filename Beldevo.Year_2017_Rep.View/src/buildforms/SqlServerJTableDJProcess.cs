/*
 * Builds and runs one SQL Server INSERT … SELECT … GROUP BY statement that fills the table named
 * by JBDJName from a source table chosen by that name. Both methods follow the same path. A switch
 * on the lower-cased name sets the source table, target columns, select expressions, GROUP BY
 * clause and an optional region filter. String rewrites then adjust the region and school-category
 * expressions. Filter lists from inherited helpers are joined with AND, and regioninfo and
 * schoolinfo are joined only when their own filters exist. GetJTableDJData writes an empty dwdm
 * and groups across units, while GetJTableDJSchoolData keeps one row per dwdm; failures are logged
 * through the static logger and returned as false.
 */
using Beldevo.Year_2017_Rep.Common;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Beldevo.Year_2017_Rep.DataAccess;

namespace Beldevo.Year_2017_Rep.View.buildforms
{
    /// <summary>
    /// 年报SQLServer数据表处理类
    /// </summary>
    public class SqlServerJTableDJProcess : JTableDJProcess
    {
        /// <summary>
        /// Reports SQL Server as the dialect this subclass targets; the statements below rely on
        /// SQL Server forms such as SUBSTRING, LEN and + for string concatenation.
        /// </summary>
        public override DataBaseOptions DBOption
        {
            get { return DataBaseOptions.SqlServer; }
        }

        /// <summary>
        /// Returns true only when the generated statement ran without throwing. Any exception is
        /// caught and logged, including the ArgumentException for an unknown name and the
        /// ApplicationException from the xxlbdm check, so callers see false rather than an
        /// exception. Every summary case puts the literal '' in the first select slot, so dwdm is
        /// written empty and rows are grouped by region and category codes only, never by unit.
        /// GenerateLevelNum3 switches between two different rewrites of the region-code column.
        /// </summary>
        public override bool GetJTableDJData(bool GenerateLevelNum3, bool isXzhz, string dqdm, string JBDJName, List<string> lsgxdms = null, List<string> xxlbdms = null, List<string> xxdms = null, string xzqh = null, string jjsx = null, string bjsx = null, string sxmz = null, string gmlq = null, string lptk = null, string dqbs = null, string xxbs = null, string jsz = null, string phx = null, string mzxx = null, string gxsx = null, string zhlg = null, List<string> cxfldms = null)
        {
            // Stays false unless ExecuteNonQuery returns normally; the catch block leaves it
            // untouched.
            bool result = false;
            // Declared outside the try so the catch can log whatever SQL was built; it is still
            // empty if the failure happens before the statement text is assembled.
            string commandTxt = string.Empty;

            #region 生成叠加表
            try
            {
                // Source table; it is aliased as j in the FROM clause, so every expression in s,
                // group and preSourceCon refers to j.
                string preTableName = string.Empty;
                // Comma-separated target column list. It maps by position to the items in s, so
                // each case must keep the two lists the same length and in the same order.
                string fs = string.Empty;
                // Select expressions paired one-to-one with fs. Later steps rewrite this text with
                // regex and plain string replaces, so the exact spellings chosen here, such as
                // "j.sourcedqdm as dqdm", decide which rewrite applies.
                string s = string.Empty;
                // Full GROUP BY clause, appended after the WHERE. Its column references must match
                // the non-aggregated expressions in s once both have been rewritten.
                string group = string.Empty;
                // Extra WHERE predicate comparing the source row's dqdm with its sourcedqdm; it
                // stays empty for cases that need no such filter and is dropped later if still
                // empty.
                string preSourceCon = string.Empty;
                // Matching ignores case here, but later checks such as StartsWith("j2") and the
                // equality tests against "j2_3f_dj" and "j1_3f2_dj" compare the name exactly as
                // passed. The INSERT target also uses the name exactly as passed.
                switch (JBDJName.ToLower())
                {
                    #region 1_2_J_Z1
                    // The z1 summary cases group only by dqdm and lsgxdm, producing three target
                    // columns: an empty dwdm plus the two grouping keys.
                    case "j1_2_dj_z1":
                        preTableName = "j1_2";
                        group = "group by j.dqdm,j.lsgxdm";
                        fs = "dwdm,dqdm,lsgxdm";
                        s = "'',j.dqdm,j.lsgxdm";
                        break;
                    #endregion

                    #region 2_2_J_Z1
                    case "j2_2_dj_z1":
                        preTableName = "j2_2";
                        group = "group by j.dqdm,j.lsgxdm";
                        fs = "dwdm,dqdm,lsgxdm";
                        s = "'',j.dqdm,j.lsgxdm";
                        break;
                    #endregion

                    #region 1_2F2_J_Z1
                    // Reads from j1_2f2 but groups by the source-side codes and writes them into
                    // dqdm and lsgxdm through the aliases. Those aliases are what the regex
                    // rewrites look for when GenerateLevelNum3 is set.
                    case "j1_2f2_dj_z1":
                        preTableName = "j1_2f2";
                        group = "group by j.sourcedqdm,j.sourcelsgxdm";
                        fs = "dwdm,dqdm,lsgxdm";
                        s = "'',j.sourcedqdm as dqdm,j.sourcelsgxdm as lsgxdm";
                        // A row passes in one of three ways. First, the first six characters of
                        // sourcedqdm and dqdm match. Second, they differ and sourcedqdm characters
                        // 3–4 are '00'. Third, those characters are not '00', the first four
                        // characters match, dqdm characters 5–6 are not '00' and sourcedqdm
                        // characters 5–6 are '00'. Example: dqdm '123456000' with sourcedqdm
                        // '123400000' fails the six-character match and the '00' test at 3–4, then
                        // passes the third branch. With sourcedqdm '125600000' the first four
                        // characters differ, so the row is dropped.
                        preSourceCon = @" 
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND
(
SUBSTRING(j.sourcedqdm,3,2)='00' OR 
(
 SUBSTRING(j.sourcedqdm,3,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND 
SUBSTRING(j.dqdm,5,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,5,2)='00'
)                            
)
)
)";
                        break;
                    #endregion

                    #region 2_2F_J_Z1
                    // Same grouping and region filter as the j1_2f2 z1 case, but read from j2_2f;
                    // the j2 prefix also brings in the zxxcfxxlb handling below.
                    case "j2_2f_dj_z1":
                        preTableName = "j2_2f";
                        group = "group by j.sourcedqdm,j.sourcelsgxdm";
                        fs = "dwdm,dqdm,lsgxdm";
                        s = "'',j.sourcedqdm as dqdm,j.sourcelsgxdm as lsgxdm";
                        preSourceCon = @" 
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND
(
SUBSTRING(j.sourcedqdm,3,2)='00' OR 
(
 SUBSTRING(j.sourcedqdm,3,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND 
SUBSTRING(j.dqdm,5,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,5,2)='00'
)                            
)
)
)";
                        break;
                    #endregion

                    #region JB1_2_J_Z1
                    // Table jb has no lsgxdm in these expressions; its reserved column is grouped
                    // on and written into the lsgxdm target column through the alias.
                    case "jb1_dj_z1":
                        preTableName = "jb";
                        group = " group by j.dqdm,j.reserved";
                        fs = "dwdm,dqdm,lsgxdm";
                        s = " '',j.dqdm,j.reserved as lsgxdm ";
                        break;
                    #endregion

                    #region 1_2_J
                    // The plain cases group by dqdm, lsgxdm, xxlbdm and cxfldm and need no region
                    // filter, so preSourceCon stays empty for them.
                    case "j1_2_dj":
                        preTableName = "j1_2";
                        group = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 2_2_J
                    case "j2_2_dj":
                        preTableName = "j2_2";
                        group = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 1_2F2_J
                    // The source region is written as dqdm, but the lsgxdm kept here is the row's
                    // own lsgxdm, not sourcelsgxdm as in the z1 variant.
                    case "j1_2f2_dj":
                        preTableName = "j1_2f2";
                        group = "group by j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @"
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND 
(
SUBSTRING(j.sourcedqdm,3,2)='00' OR 
(
SUBSTRING(j.sourcedqdm,3,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND 
SUBSTRING(j.dqdm,5,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,5,2)='00' 
)
)
)
)";
                        break;
                    #endregion

                    #region 2_2F_J
                    case "j2_2f_dj":
                        preTableName = "j2_2f";
                        group = "group by j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @"
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND
( 
SUBSTRING(j.sourcedqdm,3,2)='00' OR 
(
SUBSTRING(j.sourcedqdm,3,2)<>'00' AND
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND 
SUBSTRING(j.dqdm,5,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,5,2)='00'
)
)
)
)";
                        break;
                    #endregion

                    #region 1_3_J
                    case "j1_3_dj":
                        preTableName = "j1_3";
                        group = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 1_3f2_J
                    // Keeps the row's own dqdm as the grouping key and filters with a different
                    // region test from the f2/f cases above.
                    case "j1_3f2_dj":
                        preTableName = "j1_3f2";
                        group = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        // A row passes when sourcedqdm equals the literal '999999999'. It also
                        // passes when sourcedqdm differs from that literal and from dqdm in the
                        // first six characters, and then: dqdm characters 3–4 are '00'; or dqdm
                        // characters 5–6 are '00' and sourcedqdm characters 3–4 are not; or dqdm
                        // characters 5–6 are not '00' and sourcedqdm characters 3–4 and 5–6 are
                        // both not '00'. Example: dqdm '123456789' with sourcedqdm '129900000'
                        // fails the last branch because sourcedqdm characters 5–6 are '00'.
                        preSourceCon = @"
(
    j.sourcedqdm='999999999' or 
    (
    j.sourcedqdm<>'999999999' and 
    SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and 
    (
        SUBSTRING(j.dqdm,3,2)='00' or 
        (
            SUBSTRING(j.dqdm,3,2)<>'00' and 
            (
                (
                SUBSTRING(j.dqdm,5,2)='00' and 
                SUBSTRING(j.sourcedqdm,3,2)<>'00'
                )   
                or 
                (
                    SUBSTRING(j.dqdm,5,2)<>'00' and 
                    (
                        SUBSTRING(j.sourcedqdm,3,2)<>'00' 
                        and 
                        (
                            SUBSTRING(j.sourcedqdm,5,2)<>'00' or 
                            (
                            SUBSTRING(j.dqdm,1,4)<>SUBSTRING(j.sourcedqdm,1,4) and 
                            SUBSTRING(j.sourcedqdm,5,2)<>'00'
                            )
                        )
                    )
                )
            )
        )
    )
)
)";
                        break;
                    #endregion

                    #region 2_3_J
                    case "j2_3_dj":
                        preTableName = "j2_3";
                        group = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 2_3f_J
                    // Same shape and region filter as j1_3f2_dj, but read from j2_3f.
                    case "j2_3f_dj":
                        preTableName = "j2_3f";
                        group = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @"
(
    j.sourcedqdm='999999999' or 
    (
    j.sourcedqdm<>'999999999' and 
    SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and 
    (
        SUBSTRING(j.dqdm,3,2)='00' or 
        (
            SUBSTRING(j.dqdm,3,2)<>'00' and 
            (
                (
                SUBSTRING(j.dqdm,5,2)='00' and 
                SUBSTRING(j.sourcedqdm,3,2)<>'00'
                )   
                or 
                (
                    SUBSTRING(j.dqdm,5,2)<>'00' and 
                    (
                        SUBSTRING(j.sourcedqdm,3,2)<>'00' 
                        and 
                        (
                            SUBSTRING(j.sourcedqdm,5,2)<>'00' or 
                            (
                            SUBSTRING(j.dqdm,1,4)<>SUBSTRING(j.sourcedqdm,1,4) and 
                            SUBSTRING(j.sourcedqdm,5,2)<>'00'
                            )
                        )
                    )
                )
            )
        )
    )
)
)";
                        break;
                    #endregion

                    #region 1_3f2_J_Z4
                    // The z4 variant of j1_3f2 swaps to the source-side region code as dqdm and
                    // uses the six-character/four-character region test from the f2 cases, not the
                    // test used by j1_3f2_dj.
                    case "j1_3f2_dj_z4":
                        preTableName = "j1_3f2";
                        group = "group by j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @"(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and 
(
SUBSTRING(j.sourcedqdm,3,2)='00' or 
(
SUBSTRING(j.sourcedqdm,3,2)<>'00' and 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and 
SUBSTRING(j.dqdm,5,2)<>'00' and 
SUBSTRING(j.sourcedqdm,5,2)='00'
)
)
)
)";
                        break;
                    #endregion

                    #region 1_2f2_all_dj_z4
                    // The all variants keep dqdm, sourcedqdm, lsgxdm and sourcelsgxdm as separate
                    // columns. Because sourcedqdm appears unaliased, the level-3 rewrite takes the
                    // branch that replaces j.dqdm rather than the one for "as dqdm".
                    case "j1_3f2_all_dj_z4":
                        preTableName = "j1_3f2";
                        group = "group by j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,sourcedqdm,lsgxdm,sourcelsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm, j.cxfldm";
                        preSourceCon = @"(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and 
(
SUBSTRING(j.sourcedqdm,3,2)='00' or 
(
SUBSTRING(j.sourcedqdm,3,2)<>'00' and 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and 
SUBSTRING(j.dqdm,5,2)<>'00' and 
SUBSTRING(j.sourcedqdm,5,2)='00'
)
)
)
)";
                        break;
                    #endregion

                    #region 2_3f_J_Z4
                    case "j2_3f_dj_z4":
                        preTableName = "j2_3f";
                        group = "group by j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @"
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and 
(
SUBSTRING(j.sourcedqdm,3,2)='00' or 
(
SUBSTRING(j.sourcedqdm,3,2)<>'00' and 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and 
SUBSTRING(j.dqdm,5,2)<>'00' and 
SUBSTRING(j.sourcedqdm,5,2)='00'
)
)
)
)";
                        break;
                    #endregion

                    #region 2_3f_J_all_Z4
                    // The only case that selects j.zxxcfxxlb. That makes the check further down
                    // skip the xxlbdm CASE rewrite, so xxlbdm and zxxcfxxlb are written as two raw
                    // grouped columns.
                    case "j2_3f_dj_all_z4":
                        preTableName = "j2_3f";
                        group = "group by j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.zxxcfxxlb, j.cxfldm";
                        fs = "dwdm,dqdm,sourcedqdm,lsgxdm,sourcelsgxdm,xxlbdm,zxxcfxxlb,cxfldm";
                        s = "'',j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.zxxcfxxlb as zxxcfxxlb, j.cxfldm";
                        preSourceCon = @"
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and 
(
SUBSTRING(j.sourcedqdm,3,2)='00' or 
(
SUBSTRING(j.sourcedqdm,3,2)<>'00' and 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and 
SUBSTRING(j.dqdm,5,2)<>'00' and 
SUBSTRING(j.sourcedqdm,5,2)='00'
)
)
)
)";
                        break;
                    #endregion

                    #region 1_1_J
                    // Plain per-region grouping of j1_1 with no region filter; the cases down to
                    // j1_3f1_dj share this exact shape and differ only in source table.
                    case "j1_1_dj":
                        preTableName = "j1_1";
                        group = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 2_1_J
                    case "j2_1_dj":
                        preTableName = "j2_1";
                        group = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 1_4_J
                    case "j1_4_dj":
                        preTableName = "j1_4";
                        group = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 2_4_J
                    case "j2_4_dj":
                        preTableName = "j2_4";
                        group = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 1_2F1_J
                    case "j1_2f1_dj":
                        preTableName = "j1_2f1";
                        group = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 1_3f1_J
                    case "j1_3f1_dj":
                        preTableName = "j1_3f1";
                        group = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 1_2F2_J_Z1_Z2
                    // Groups by both the row's own and the source-side region and lsgxdm codes;
                    // its region filter is the same one used by the f2 z1 cases.
                    case "j1_2f2_all_dj_z1_z2":
                        preTableName = "j1_2f2";
                        group = "group by j.dqdm,j.lsgxdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,sourcedqdm,sourcelsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.sourcedqdm, j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @" 
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND
(
SUBSTRING(j.sourcedqdm,3,2)='00' OR 
(
 SUBSTRING(j.sourcedqdm,3,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND 
SUBSTRING(j.dqdm,5,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,5,2)='00'
)                            
)
)
)";
                        break;
                    #endregion

                    #region 2_2F_J_Z1_Z2
                    case "j2_2f_all_dj_z1_z2":
                        preTableName = "j2_2f";
                        group = "group by j.dqdm,j.lsgxdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,sourcedqdm,sourcelsgxdm,xxlbdm,cxfldm";
                        s = "'',j.dqdm,j.lsgxdm,j.sourcedqdm, j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @" 
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND
(
SUBSTRING(j.sourcedqdm,3,2)='00' OR 
(
 SUBSTRING(j.sourcedqdm,3,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND 
SUBSTRING(j.dqdm,5,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,5,2)='00'
)                            
)
)
)";
                        break;
                    #endregion

                    // Any name not listed above throws here. The catch below turns that into a
                    // logged error and a false return.
                    default:
                        throw new ArgumentException(string.Format("{0}的生成方法不存在！", JBDJName));
                }

                // In this branch, after the select rewrites, every "j.sourcedqdm," in the GROUP BY
                // is replaced with the derived '99B' expression followed by the raw j.sourcedqdm.
                // Keeping the raw column grouped lets SQL Server accept any select expression
                // computed from it, including the different CASE forms used in s.
                if (GenerateLevelNum3)
                {
                    // Matches the alias spelling "j.sourcedqdm as dqdm" with any whitespace. The
                    // dot is a regex wildcard, so it matches any single character there.
                    var reg93 = @"j.sourcedqdm\s*as\s*dqdm";
                    if (System.Text.RegularExpressions.Regex.IsMatch(s, reg93))
                    {
                        // The derived dqdm works as follows. A 9-character code whose characters
                        // 5–9 are '00000' keeps its first six characters plus '99B': '123400000'
                        // gives '12340099B'. A code of any other length gets '99B' appended:
                        // '123456' gives '12345699B'. Any other 9-character code, such as
                        // '123456789', is kept unchanged.
                        s = System.Text.RegularExpressions.Regex.Replace(s, reg93, "CASE WHEN (LEN(j.sourcedqdm) = 9 AND SUBSTRING(j.sourcedqdm, 5,5)= '00000') THEN SUBSTRING(j.sourcedqdm,1,6)+'99B'  WHEN LEN(j.sourcedqdm) <> 9 THEN j.sourcedqdm+'99B' ELSE j.sourcedqdm END  dqdm ");
                        //修改“型区类”代码为源条件“型区类”代码且lsgxdm存在
                        var reg931 = @"j.sourcelsgxdm\s*as\s*lsgxdm";
                        if (System.Text.RegularExpressions.Regex.IsMatch(s, reg931))
                        {
                            // Drops the lsgxdm alias so the select emits the bare source column.
                            // INSERT still places it in the lsgxdm target by position, because fs
                            // is unchanged.
                            s = System.Text.RegularExpressions.Regex.Replace(s, reg931, @"j.sourcelsgxdm");
                        }
                    }
                    else if (System.Text.RegularExpressions.Regex.IsMatch(s, @"j.sourcedqdm\s*as\s*sourcedqdm"))
                    {
                        // Here the derived value always ends in '99B'. A 9-character code keeps
                        // its first six characters ('123456789' gives '12345699B'), and any other
                        // length is appended to in full.
                        s = System.Text.RegularExpressions.Regex.Replace(s, @"j.sourcedqdm\s*as\s*sourcedqdm", " case when len(j.sourcedqdm)=9 then SUBSTRING(j.sourcedqdm,1,6)+'99B' else j.sourcedqdm+'99B' END AS sourcedqdm ");
                    }
                    else if (System.Text.RegularExpressions.Regex.IsMatch(s, @"j.sourcedqdm"))
                    {
                        // Reached when s names j.sourcedqdm without a dqdm alias, as in the all
                        // cases. The row's own j.dqdm select item is replaced by a value derived
                        // from j.sourcedqdm and aliased dqdm, so both the dqdm and sourcedqdm
                        // targets then come from sourcedqdm. The j.dqdm kept in the GROUP BY is
                        // left as it is.
                        s = System.Text.RegularExpressions.Regex.Replace(s, @"j.dqdm", " case when len(j.sourcedqdm)=9 then SUBSTRING(j.sourcedqdm,1,6)+'99B' else j.sourcedqdm+'99B' END AS dqdm ");
                    }
                    //上级汇总表dqdm=999999999且sourcedqdm不等于999999999的情况单独考虑
                    else if (JBDJName == "j2_3f_dj" || JBDJName == "j1_3f2_dj")
                    {
                        // Rows with a 9-character dqdm ending in '00000' become the first six
                        // characters plus '99B'. Rows with a 9-character dqdm and sourcedqdm
                        // '999999999' take the same form: '123456789' gives '12345699B'. Rows
                        // whose sourcedqdm is not 9 characters get '99B' appended to dqdm. The
                        // CASE has no ELSE, so any other row yields NULL.
                        if (System.Text.RegularExpressions.Regex.IsMatch(s, @"j.dqdm"))
                        {
                            //重新生成查询字段
                            s = System.Text.RegularExpressions.Regex.Replace(s, @"j.dqdm", " CASE WHEN (len(j.dqdm) = 9 AND SUBSTRING(j.dqdm, 5, 5) = '00000') THEN SUBSTRING(j.dqdm, 1, 6)+'99B' WHEN len(j.dqdm) = 9 AND j.sourcedqdm = '999999999' THEN SUBSTRING(j.dqdm, 1, 6)+'99B' WHEN len(j.sourcedqdm) <> 9 THEN j.dqdm+ '99B' END dqdm ");
                            // Replacing "j.dqdm," with the same CASE keeps the GROUP BY key
                            // identical to the select expression. The trailing comma means only an
                            // occurrence followed by another column is matched.
                            group = group.Replace("j.dqdm,", @" CASE WHEN (len(j.dqdm) = 9 AND SUBSTRING(j.dqdm, 5, 5) = '00000') THEN SUBSTRING(j.dqdm, 1, 6)+'99B' WHEN len(j.dqdm) = 9 AND j.sourcedqdm = '999999999' THEN SUBSTRING(j.dqdm, 1, 6)+'99B' WHEN len(j.sourcedqdm) <> 9 THEN j.dqdm+ '99B' END, ");
                        }
                    }
                    //修改groupby中sourcedqdm为目标dqdm
                    group = group.Replace("j.sourcedqdm,", " case when len(j.sourcedqdm)=9 then SUBSTRING(j.sourcedqdm,1,6)+'99B' else j.sourcedqdm+'99B' END,j.sourcedqdm ,");
                }
                //生成第一层时将6位区域代码处理和第一层保持一致 
                else
                {
                    // A plain string replace that does not touch "j.sourcedqdm", so the aliased
                    // source-side cases keep their raw codes. Example: '123400000' stays as it is
                    // because characters 5–9 are '00000', while '123456789' is cut to '123456'.
                    s = s.Replace("j.dqdm", @" CASE WHEN SUBSTRING(j.dqdm,5,5)='00000' THEN j.dqdm ELSE SUBSTRING(j.dqdm,1,6) END AS DQDM ");
                    // Uses the same CASE without the alias, so each SELECT item still has a
                    // matching GROUP BY key.
                    group = group.Replace("j.dqdm", @" CASE WHEN SUBSTRING(j.dqdm,5,5)='00000' THEN j.dqdm ELSE SUBSTRING(j.dqdm,1,6) END ");
                }
                // The returned list is added first to the WHERE conditions; its entries are
                // combined with AND like every other filter.
                var conditions = condition(JBDJName, dqdm, lsgxdms, xxlbdms, xxdms, cxfldms);
                #region 20121122
                if (!string.IsNullOrEmpty(preSourceCon))
                {
                    // Turns the multi-line predicate into one line. Each double space is replaced
                    // once per pass, so longer runs of spaces are shortened rather than fully
                    // collapsed.
                    preSourceCon = preSourceCon.Replace("\n", " ").Replace("\r", " ").Replace("  ", " ");
                }
                #endregion
                // Applies only to names whose text as passed begins with lower-case "j2". A name
                // that matched the switch only through ToLower skips this block.
                if (JBDJName.StartsWith("j2"))
                {
                    // Any occurrence of j.zxxcfxxlb past the first character of s skips the CASE
                    // rewrite, leaving xxlbdm raw in both select and group.
                    if (s.IndexOf("j.zxxcfxxlb") <= 0)
                    {
                        // The rewrite must hit s and group together, otherwise SQL Server would
                        // reject a select expression that is not grouped. The z1 cases carry
                        // xxlbdm in neither, so they pass through untouched.
                        if (s.IndexOf("j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0 || group.IndexOf("j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            if (s.IndexOf("j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0 && group.IndexOf("j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                // Example: zxxcfxxlb 0 with xxlbdm 211 gives 211. zxxcfxxlb 211
                                // with xxlbdm 211 gives 211. zxxcfxxlb 311 with xxlbdm 211 gives
                                // 311.
                                s = s.Replace("j.xxlbdm", " CASE WHEN j.zxxcfxxlb=0 THEN j.xxlbdm WHEN j.zxxcfxxlb= j.xxlbdm THEN j.xxlbdm ELSE j.zxxcfxxlb END AS xxlbdm ");
                                group = group.Replace("j.xxlbdm", " CASE WHEN j.zxxcfxxlb=0 THEN j.xxlbdm WHEN j.zxxcfxxlb= j.xxlbdm THEN j.xxlbdm ELSE j.zxxcfxxlb END ");
                            }
                            else
                            {
                                // Thrown only when exactly one of s and group contains j.xxlbdm.
                                // It is caught below, so the method logs it and returns false.
                                throw new ApplicationException(string.Format("叠加表{0}中学校类别代码需在源条件 和 分组中同时存在", JBDJName));
                            }
                        }
                    }
                    // Every j2 statement keeps only rows whose zxxcfxxlb is 0 or differs from
                    // xxlbdm. Any region predicate chosen in the switch is ANDed after this test.
                    if (string.IsNullOrEmpty(preSourceCon.Trim()))
                    { preSourceCon = @"  (j.zxxcfxxlb=0 OR (j.zxxcfxxlb<>0 AND j.xxlbdm<>j.zxxcfxxlb)) "; }
                    else
                    { preSourceCon = string.Format(" (j.zxxcfxxlb=0 OR (j.zxxcfxxlb<>0 AND j.xxlbdm<>j.zxxcfxxlb)) and {0} ", preSourceCon); }
                }
                StringBuilder sb = new StringBuilder();
                // Table and column names are placed directly into the statement text. Because
                // INSERT pairs columns by position, fs followed by the buildsql1 columns must line
                // up with s followed by the buildsql2 expressions.
                sb.AppendFormat("INSERT INTO {0} ({1}, {2})", JBDJName, fs, buildsql1(preTableName));
                // s comes first so its items fill the fs columns, then the buildsql2 expressions
                // fill the remaining target columns.
                sb.AppendFormat("select  {0},{1}", s, buildsql2(preTableName));
                // The alias j matches every expression built above.
                sb.AppendFormat(" from {0} j", preTableName);
                // Filters are collected in a fixed order: condition results, the region predicate,
                // region-table filters, then school-table filters. Together they form one AND
                // chain.
                List<string> cons = new List<string>();
                // Only the counts of these two lists decide whether regioninfo and schoolinfo are
                // joined; their entries are also added to the filter list.
                var regionConds = JoinRegion(xzqh, jjsx, bjsx, sxmz, gmlq, lptk, dqbs);
                var schoolCons = JoinSchool(xxbs, jsz, phx, mzxx, gxsx, zhlg);
                cons.AddRange(conditions);
                cons.Add(preSourceCon);
                cons.AddRange(regionConds);
                cons.AddRange(schoolCons);

                // Example: dqdm '123400000' with sourcedqdm '123456789' fails both tests and is
                // excluded. dqdm '123456789' passes whatever sourcedqdm holds.
                if (GenerateLevelNum3 && JBDJName != "j2_3f_dj" && JBDJName != "j1_3f2_dj")//desc：当生成的叠加表不是2_3f_dj或1_3f2_dj时 地区代码末五位不为0或源地区代码末五位为0
                    cons.Add(string.Format(" (( SUBSTRING(j.dqdm,5,5)<>'00000' ) or SUBSTRING(j.sourcedqdm,5,5)='00000') "));//DESC：为适应3.0表中dqdm为区域代码

                // Removes empty entries, such as an unset preSourceCon, so string.Join never
                // produces a dangling "and". If nothing remains, no WHERE and no joins are
                // emitted.
                cons.RemoveAll(itor => string.IsNullOrEmpty(itor));
                if (cons.Count > 0)
                {
                    // Region filters join regioninfo on the raw j.dqdm, shortened to six
                    // characters unless characters 5–9 are '00000'. This key is independent of any
                    // level-3 rewrite of the selected dqdm. School filters join schoolinfo on xxdm
                    // = dwdm.
                    if (regionConds.Count > 0 && schoolCons.Count > 0)
                        sb.AppendFormat(" join regioninfo r on CASE WHEN SUBSTRING(j.dqdm,5,5)='00000' THEN j.DQDM ELSE SUBSTRING(j.dqdm,1,6) END=r.dqdm join schoolinfo s on s.xxdm=j.dwdm where {0}", string.Join(" and ", cons));
                    else if (regionConds.Count > 0)
                        sb.AppendFormat(" join regioninfo r on CASE WHEN SUBSTRING(j.dqdm,5,5)='00000' THEN j.DQDM ELSE SUBSTRING(j.dqdm,1,6) END=r.dqdm where {0}", string.Join(" and ", cons));
                    else if (schoolCons.Count > 0)
                        sb.AppendFormat(" join schoolinfo s on s.xxdm=j.dwdm where {0}", string.Join(" and ", cons));
                    else
                        sb.AppendFormat(" where {0}", string.Join(" and ", cons));
                }
                // Appended after the WHERE, so filters are applied before grouping. The statement
                // ends with a semicolon.
                sb.AppendFormat(" {0} ;", group);
                commandTxt = sb.ToString();
                // Runs the whole statement as one command; nothing is returned except through the
                // exception path.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(commandTxt);
                result = true;
            }
            catch (Exception ex)
            {
                // Logs the table name and the exact SQL text, if it was built, together with the
                // exception; the method then falls through to return false.
                log.Error(string.Format("生成叠加表{0}失败\r\n{1}", JBDJName, commandTxt), ex);
            }
            return result;
            #endregion
        }

        /// <summary>
        /// The per-unit counterpart of GetJTableDJData. Each select list starts with j.dwdm and
        /// every GROUP BY includes it, so the target gets one row per unit and key combination.
        /// Unlike the summary method, it does no region-code rewriting and adds no level-3 filter.
        /// It returns true only when execution succeeds, and logs and returns false on any
        /// exception.
        /// </summary>
        public override bool GetJTableDJSchoolData(bool GenerateLevelNum4, bool isXzhz, string dqdm, string JBDJName, List<string> lsgxdms = null, List<string> xxlbdms = null, List<string> xxdms = null, string xzqh = null, string jjsx = null, string bjsx = null, string sxmz = null, string gmlq = null, string lptk = null, string dqbs = null, string xxbs = null, string jsz = null, string phx = null, string mzxx = null, string gxsx = null, string zhlg = null, List<string> cxfldms = null)
        {
            bool result = false;
            string commandTxt = string.Empty;

            #region 生成叠加表
            try
            {
                string preTableName = string.Empty;
                string fs = string.Empty;
                string s = string.Empty;
                string group = string.Empty;
                string preSourceCon = string.Empty;
                // Case names and source tables mirror the summary method, but each fs gains dwdm
                // as a real grouped column. The z1 cases also carry xxlbdm.
                switch (JBDJName.ToLower())
                {
                    #region 1_2_J_Z1
                    // Adds dwdm and xxlbdm to the z1 grouping, so the j2 variant of this case
                    // meets the xxlbdm check below.
                    case "j1_2_dj_z1":
                        preTableName = "j1_2";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm";
                        break;
                    #endregion

                    #region 2_2_J_Z1
                    case "j2_2_dj_z1":
                        preTableName = "j2_2";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm";
                        break;
                    #endregion

                    #region 1_2F2_J_Z1
                    // Source-side codes are aliased into dqdm and lsgxdm and written without
                    // change, because this method has no '99B' rewrite.
                    case "j1_2f2_dj_z1":
                        preTableName = "j1_2f2";
                        group = "group by j.dwdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm";
                        s = "j.dwdm as dwdm,j.sourcedqdm as dqdm,j.sourcelsgxdm as lsgxdm,j.xxlbdm";
                        preSourceCon = @" 
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND
(
SUBSTRING(j.sourcedqdm,3,2)='00' OR 
(
 SUBSTRING(j.sourcedqdm,3,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND 
SUBSTRING(j.dqdm,5,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,5,2)='00'
)                            
)
)
)";
                        break;
                    #endregion

                    #region 2_2F_J_Z1   2013年添加j2_2f_dj_z1
                    case "j2_2f_dj_z1":
                        preTableName = "j2_2f";
                        group = "group by j.dwdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm";
                        s = "j.dwdm as dwdm,j.sourcedqdm as dqdm,j.sourcelsgxdm as lsgxdm,j.xxlbdm";
                        preSourceCon = @" 
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND
(
SUBSTRING(j.sourcedqdm,3,2)='00' OR 
(
 SUBSTRING(j.sourcedqdm,3,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND 
SUBSTRING(j.dqdm,5,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,5,2)='00'
)                            
)
)
)";
                        break;
                    #endregion

                    #region JB1_2_J_Z1
                    // As in the summary method, jb's reserved column fills the lsgxdm target.
                    case "jb1_dj_z1":
                        preTableName = "jb";
                        group = " group by j.dwdm,j.dqdm,j.reserved,j.xxlbdm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm";
                        s = " j.dwdm,j.dqdm,j.reserved as lsgxdm,j.xxlbdm";
                        break;
                    #endregion

                    #region 1_2_J
                    case "j1_2_dj":
                        preTableName = "j1_2";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 2_2_J
                    case "j2_2_dj":
                        preTableName = "j2_2";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 1_2F2_J
                    case "j1_2f2_dj":
                        preTableName = "j1_2f2";
                        group = "group by j.dwdm,j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm as dwdm,j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @"
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND 
(
SUBSTRING(j.sourcedqdm,3,2)='00' OR 
(
SUBSTRING(j.sourcedqdm,3,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND 
SUBSTRING(j.dqdm,5,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,5,2)='00' 
)
)
)
)";
                        break;
                    #endregion

                    #region 2_2F_J   2013年更新
                    case "j2_2f_dj":
                        preTableName = "j2_2f";
                        group = "group by j.dwdm,j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm as dwdm,j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @"
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND
( 
SUBSTRING(j.sourcedqdm,3,2)='00' OR 
(
SUBSTRING(j.sourcedqdm,3,2)<>'00' AND
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND 
SUBSTRING(j.dqdm,5,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,5,2)='00'
)
)
)
)";
                        break;
                    #endregion

                    #region 1_3_J
                    case "j1_3_dj":
                        preTableName = "j1_3";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 1_3f2_J
                    // Same region test as the summary j1_3f2_dj case, applied per unit.
                    case "j1_3f2_dj":
                        preTableName = "j1_3f2";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @"
(
    j.sourcedqdm='999999999' or 
    (
    j.sourcedqdm<>'999999999' and 
    SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and 
    (
        SUBSTRING(j.dqdm,3,2)='00' or 
        (
            SUBSTRING(j.dqdm,3,2)<>'00' and 
            (
                (
                SUBSTRING(j.dqdm,5,2)='00' and 
                SUBSTRING(j.sourcedqdm,3,2)<>'00'
                )   
                or 
                (
                    SUBSTRING(j.dqdm,5,2)<>'00' and 
                    (
                        SUBSTRING(j.sourcedqdm,3,2)<>'00' 
                        and 
                        (
                            SUBSTRING(j.sourcedqdm,5,2)<>'00' or 
                            (
                            SUBSTRING(j.dqdm,1,4)<>SUBSTRING(j.sourcedqdm,1,4) and 
                            SUBSTRING(j.sourcedqdm,5,2)<>'00'
                            )
                        )
                    )
                )
            )
        )
    )
)
)";
                        break;
                    #endregion

                    #region 2_3_J
                    case "j2_3_dj":
                        preTableName = "j2_3";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 2_3f_J
                    case "j2_3f_dj":
                        preTableName = "j2_3f";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @"
(
    j.sourcedqdm='999999999' or 
    (
    j.sourcedqdm<>'999999999' and 
    SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and 
    (
        SUBSTRING(j.dqdm,3,2)='00' or 
        (
            SUBSTRING(j.dqdm,3,2)<>'00' and 
            (
                (
                SUBSTRING(j.dqdm,5,2)='00' and 
                SUBSTRING(j.sourcedqdm,3,2)<>'00'
                )   
                or 
                (
                    SUBSTRING(j.dqdm,5,2)<>'00' and 
                    (
                        SUBSTRING(j.sourcedqdm,3,2)<>'00' 
                        and 
                        (
                            SUBSTRING(j.sourcedqdm,5,2)<>'00' or 
                            (
                            SUBSTRING(j.dqdm,1,4)<>SUBSTRING(j.sourcedqdm,1,4) and 
                            SUBSTRING(j.sourcedqdm,5,2)<>'00'
                            )
                        )
                    )
                )
            )
        )
    )
)
)";
                        break;
                    #endregion

                    #region 1_3f2_J_Z4
                    case "j1_3f2_dj_z4":
                        preTableName = "j1_3f2";
                        group = "group by j.dwdm,j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm as dwdm,j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @"(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and 
(
SUBSTRING(j.sourcedqdm,3,2)='00' or 
(
SUBSTRING(j.sourcedqdm,3,2)<>'00' and 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and 
SUBSTRING(j.dqdm,5,2)<>'00' and 
SUBSTRING(j.sourcedqdm,5,2)='00'
)
)
)
)";
                        break;
                    #endregion

                    #region 1_2f2_all_dj_z4
                    // Writes both the row's own and the source-side region and lsgxdm codes per
                    // unit, with no derivation applied to either.
                    case "j1_3f2_all_dj_z4":
                        preTableName = "j1_3f2";
                        group = "group by j.dwdm,j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,sourcedqdm,lsgxdm,sourcelsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm, j.cxfldm";
                        preSourceCon = @"(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and 
(
SUBSTRING(j.sourcedqdm,3,2)='00' or 
(
SUBSTRING(j.sourcedqdm,3,2)<>'00' and 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and 
SUBSTRING(j.dqdm,5,2)<>'00' and 
SUBSTRING(j.sourcedqdm,5,2)='00'
)
)
)
)";
                        break;
                    #endregion

                    #region 2_3f_J_Z4
                    case "j2_3f_dj_z4":
                        preTableName = "j2_3f";
                        group = "group by j.dwdm,j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm as dwdm,j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @"
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and 
(
SUBSTRING(j.sourcedqdm,3,2)='00' or 
(
SUBSTRING(j.sourcedqdm,3,2)<>'00' and 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and 
SUBSTRING(j.dqdm,5,2)<>'00' and 
SUBSTRING(j.sourcedqdm,5,2)='00'
)
)
)
)";
                        break;
                    #endregion

                    #region 2_3f_J_all_Z4
                    // The only per-unit case that selects j.zxxcfxxlb, so xxlbdm is not rewritten
                    // into the CASE form below.
                    case "j2_3f_dj_all_z4":
                        preTableName = "j2_3f";
                        group = "group by j.dwdm,j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.zxxcfxxlb, j.cxfldm";
                        fs = "dwdm,dqdm,sourcedqdm,lsgxdm,sourcelsgxdm,xxlbdm,zxxcfxxlb,cxfldm";
                        s = "j.dwdm,j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.zxxcfxxlb as zxxcfxxlb, j.cxfldm";
                        preSourceCon = @"
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and 
(
SUBSTRING(j.sourcedqdm,3,2)='00' or 
(
SUBSTRING(j.sourcedqdm,3,2)<>'00' and 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and 
SUBSTRING(j.dqdm,5,2)<>'00' and 
SUBSTRING(j.sourcedqdm,5,2)='00'
)
)
)
)";
                        break;
                    #endregion

                    #region 1_1_J
                    case "j1_1_dj":
                        preTableName = "j1_1";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 2_1_J
                    case "j2_1_dj":
                        preTableName = "j2_1";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 1_4_J
                    case "j1_4_dj":
                        preTableName = "j1_4";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 2_4_J
                    case "j2_4_dj":
                        preTableName = "j2_4";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 1_2F1_J
                    case "j1_2f1_dj":
                        preTableName = "j1_2f1";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 1_3f1_J
                    case "j1_3f1_dj":
                        preTableName = "j1_3f1";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    #endregion

                    #region 1_2F2_J_Z1_Z2
                    case "j1_2f2_all_dj_z1_z2":
                        preTableName = "j1_2f2";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,sourcedqdm,sourcelsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.sourcedqdm, j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @" 
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND
(
SUBSTRING(j.sourcedqdm,3,2)='00' OR 
(
 SUBSTRING(j.sourcedqdm,3,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND 
SUBSTRING(j.dqdm,5,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,5,2)='00'
)                            
)
)
)";
                        break;
                    #endregion

                    #region 2_2F_J_Z1_Z2
                    case "j2_2f_all_dj_z1_z2":
                        preTableName = "j2_2f";
                        group = "group by j.dwdm,j.dqdm,j.lsgxdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        fs = "dwdm,dqdm,lsgxdm,sourcedqdm,sourcelsgxdm,xxlbdm,cxfldm";
                        s = "j.dwdm,j.dqdm,j.lsgxdm,j.sourcedqdm, j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        preSourceCon = @" 
(
SUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR 
(
SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND
(
SUBSTRING(j.sourcedqdm,3,2)='00' OR 
(
 SUBSTRING(j.sourcedqdm,3,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND 
SUBSTRING(j.dqdm,5,2)<>'00' AND 
SUBSTRING(j.sourcedqdm,5,2)='00'
)                            
)
)
)";
                        break;
                    #endregion

                    // Unknown names throw here and end up as a logged failure and a false return.
                    default:
                        throw new ArgumentException(string.Format("{0}的生成方法不存在！", JBDJName));
                }

                // Unlike the summary method, JBDJName is passed a second time as a trailing
                // argument.
                var conditions = condition(JBDJName, dqdm, lsgxdms, xxlbdms, xxdms, cxfldms, JBDJName);
                #region 20121122
                if (!string.IsNullOrEmpty(preSourceCon))
                {
                    // Same flattening as in the summary method, before the predicate is combined
                    // with the j2 filter.
                    preSourceCon = preSourceCon.Replace("\n", " ").Replace("\r", " ").Replace("  ", " ");
                }
                #endregion

                // The same j2-only step as in the summary method, gated on the name exactly as
                // passed.
                if (JBDJName.StartsWith("j2"))
                {
                    // Leaves xxlbdm raw when s mentions j.zxxcfxxlb past its first character.
                    if (s.IndexOf("j.zxxcfxxlb") <= 0)
                    {
                        if (s.IndexOf("j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0 || group.IndexOf("j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            if (s.IndexOf("j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0 && group.IndexOf("j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                s = s.Replace("j.xxlbdm", " CASE WHEN j.zxxcfxxlb=0 THEN j.xxlbdm WHEN j.zxxcfxxlb= j.xxlbdm THEN j.xxlbdm ELSE j.zxxcfxxlb END AS xxlbdm ");
                                group = group.Replace("j.xxlbdm", " CASE WHEN j.zxxcfxxlb=0 THEN j.xxlbdm WHEN j.zxxcfxxlb= j.xxlbdm THEN j.xxlbdm ELSE j.zxxcfxxlb END ");
                            }
                            else
                            {
                                throw new ApplicationException(string.Format("叠加表{0}中学校类别代码需在源条件 和 分组中同时存在", JBDJName));
                            }
                        }
                    }
                    // j2 tables always get the zxxcfxxlb row filter, ANDed before any region
                    // predicate.
                    if (string.IsNullOrEmpty(preSourceCon.Trim()))
                    { preSourceCon = @"  (j.zxxcfxxlb=0 OR (j.zxxcfxxlb<>0 AND j.xxlbdm<>j.zxxcfxxlb)) "; }
                    else
                    { preSourceCon = string.Format(" (j.zxxcfxxlb=0 OR (j.zxxcfxxlb<>0 AND j.xxlbdm<>j.zxxcfxxlb)) and {0} ", preSourceCon); }
                }

                StringBuilder sb = new StringBuilder();

                // The INSERT column list takes its extra columns from buildsql1 and the select list
                // their sums from buildsql2, so the two stay the same length.
                sb.AppendFormat("INSERT INTO {0} ({1}, {2})", JBDJName, fs, buildsql1(preTableName));
                // The per-unit select list starts with j.dwdm, which fills the dwdm target
                // position.
                sb.AppendFormat("select  {0},{1}", s, buildsql2(preTableName));
                // All expressions above refer to the source table through this alias.
                sb.AppendFormat(" from {0} j", preTableName);
                List<string> cons = new List<string>();
                var regionConds = JoinRegion(xzqh, jjsx, bjsx, sxmz, gmlq, lptk, dqbs);
                var schoolCons = JoinSchool(xxbs, jsz, phx, mzxx, gxsx, zhlg);
                cons.AddRange(conditions);
                cons.Add(preSourceCon);
                cons.AddRange(regionConds);
                cons.AddRange(schoolCons);
                // Empty filters are dropped so the AND chain stays well formed; with none left,
                // the statement has no WHERE.
                cons.RemoveAll(itor => string.IsNullOrEmpty(itor));
                if (cons.Count > 0)
                {
                    // The regioninfo key is built from the raw j.dqdm, shortened to six characters
                    // unless characters 5–9 are '00000', and the school join is on unit code.
                    if (regionConds.Count > 0 && schoolCons.Count > 0)
                        sb.AppendFormat(" join regioninfo r on CASE WHEN SUBSTRING(j.dqdm,5,5)='00000' THEN j.DQDM ELSE SUBSTRING(j.dqdm,1,6) END=r.dqdm join schoolinfo s on s.xxdm=j.dwdm where {0}", string.Join(" and ", cons));
                    else if (regionConds.Count > 0)
                        sb.AppendFormat(" join regioninfo r on CASE WHEN SUBSTRING(j.dqdm,5,5)='00000' THEN j.DQDM ELSE SUBSTRING(j.dqdm,1,6) END=r.dqdm where {0}", string.Join(" and ", cons));
                    else if (schoolCons.Count > 0)
                        sb.AppendFormat(" join schoolinfo s on s.xxdm=j.dwdm where {0}", string.Join(" and ", cons));
                    else
                        sb.AppendFormat(" where {0}", string.Join(" and ", cons));
                }
                sb.AppendFormat(" {0} ;", group);
                commandTxt = sb.ToString();
                // A single non-query execution; the method reports success only if this returns
                // normally.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(commandTxt);
                result = true;
            }
            catch (Exception ex)
            {
                // Records the table name and the SQL text built so far, then returns false.
                log.Error(string.Format("生成叠加表{0}失败\r\n{1}", JBDJName, commandTxt), ex);
            }
            return result;
            #endregion
        }

        /// <summary>
        /// Shared by both methods' catch blocks; the logger is keyed on this type, so its entries
        /// can be filtered by class name in log4net configuration.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(SqlServerJTableDJProcess));
    }
}
