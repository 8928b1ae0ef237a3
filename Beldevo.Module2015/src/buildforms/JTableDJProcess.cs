/*
 * Rebuilds a summary table by emptying it and refilling it from a source table with one INSERT …
 * SELECT that sums every mapped data column per group. GetJTableDJData picks the source table, key
 * columns, grouping and an extra row filter from a fixed switch on the target table name. It can
 * shorten area codes, then combines filters from condition and JoinRegion and adds the data column
 * lists from GetColumns through buildsql1 and buildsql2. The generated SQL uses MySQL syntax (IF,
 * backticks, 1-based SUBSTRING). Both statements go to the data access layer's RunAsTransaction,
 * and any exception is logged and turned into false.
 */
using Beldevo.DataAccess.Zbinfor;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Beldevo.Configuration;

namespace Beldevo.Module2015.buildforms
{
    /// <summary>
    /// Static helper that keeps no state between calls; each call builds its SQL from its
    /// parameters, the shared logger and the column mapping for the current user's year.
    /// </summary>
    public class JTableDJProcess
    {
        /// <summary>
        /// Shared logger; GetJTableDJData writes its failures here instead of rethrowing them.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(JTableDJProcess));
        /// <summary>
        /// Resolved once when the type is initialized and shared by every call; GetJTableDJData
        /// resolves its own instance when it runs the SQL.
        /// </summary>
        private static IDALZb dalzb = Beldevo.DataAccess.DALResolver.Instance.Resolve<IDALZb>();


        /// <summary>
        /// 数据叠加
        /// </summary>
        /// <param name="GenerateLevelNum3">是否保留三级地区代码</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="JBDJName">要叠加的表 j1_2_dj_z1，j2_3f_dj</param>
        /// <param name="lsgxdms">学校隶属关系</param>
        /// <param name="xxlbdms">学校类别</param>
        /// <param name="xxdms">学校代码</param>
        /// <param name="xzqh">行政区划</param>
        /// <returns>是否叠加成功</returns>
        public static bool GetJTableDJData(bool GenerateLevelNum3, string dqdm, string JBDJName, List<string> lsgxdms = null, List<string> xxlbdms = null, List<string> xxdms = null,string xzqh = null,string jjsx = null,string bjsx = null,string sxmz = null,string gmlq = null,string lptk = null)
        {
            // All SQL building runs inside this try, so a null JBDJName (ToLower throws), a failed
            // mapping lookup or the explicit ApplicationException below all end as a logged false
            // rather than an exception.
            try
            {
                string resultSql = string.Empty;
                // Statements run in list order: the TRUNCATE goes in first and the INSERT second,
                // so the target table is emptied before it is refilled.
                List<string> exSql = new List<string>();

                // sourceName is the table read from. targetCond lists the insert key columns and
                // targetColumn the matching select expressions, so the two must keep the same
                // count and order. srcColumn holds the whole GROUP BY clause. sourcelsgxdmCond is
                // an extra WHERE predicate that stays empty when a case sets none.
                string sourceName = string.Empty;
                string targetCond = string.Empty;
                string targetColumn = string.Empty;
                string srcColumn = string.Empty;
                string sourcelsgxdmCond= string.Empty;
                //数据叠加时分组条件时  dqdm,lsgxdm为  JTableName j1_2_dj_z1 中的字段
                switch (JBDJName.ToLower())
                {
                    // The name is lowercased before matching, so case is ignored. A name with no
                    // case leaves every string empty, and the later column lookup then runs with
                    // an empty table name.
                    case "j1_2_dj_z1":
                        sourceName = "j1_2";
                        targetCond = "dqdm,lsgxdm";
                        targetColumn = "j.dqdm,j.lsgxdm";
                        srcColumn = "group by j.dqdm,j.lsgxdm";
                        break;
                    case "j2_2_dj_z1":
                        sourceName = "j2_2";
                        targetCond = "dqdm,lsgxdm";
                        targetColumn = "j.dqdm,j.lsgxdm";
                        srcColumn = "group by j.dqdm,j.lsgxdm";
                        break;
                    case "j1_2f2_dj_z1":
                        sourceName = "j1_2f2";
                        targetCond = "dqdm,lsgxdm";
                        // Here the output dqdm and lsgxdm come from the source-side columns, so
                        // rows are grouped by sourcedqdm and sourcelsgxdm instead of the row's own
                        // codes.
                        targetColumn = "j.sourcedqdm as dqdm,j.sourcelsgxdm as lsgxdm";
                        srcColumn = "group by j.sourcedqdm,j.sourcelsgxdm";
                        // Keeps a row when the first six characters of sourcedqdm and dqdm match.
                        // Otherwise the row is kept only if sourcedqdm has '00' in characters 3-4,
                        // or if it shares dqdm's first four characters and has '00' in characters
                        // 5-6 while dqdm does not. Example: dqdm '110105000' with sourcedqdm
                        // '110100000' passes the last branch. Every later case that sets this
                        // predicate repeats it, apart from j1_3f2_dj and j2_3f_dj.
                        sourcelsgxdmCond = " \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\n SUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)                            \r\n)\r\n)\r\n)";
                        break;
                    case "j2_2f_dj_z1":
                        sourceName = "j2_2f";
                        targetCond = "dqdm,lsgxdm";
                        targetColumn = "j.sourcedqdm as dqdm,j.sourcelsgxdm as lsgxdm";
                        srcColumn = "group by j.sourcedqdm,j.sourcelsgxdm";
                        sourcelsgxdmCond = " \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\n SUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)                            \r\n)\r\n)\r\n)";
                        break;
                    case "jb1_dj_z1":
                        sourceName = "jb";
                        targetCond = "dqdm,lsgxdm";
                        // For jb the lsgxdm key is taken from the reserved column, both in the
                        // select and in the grouping.
                        targetColumn = " j.dqdm,j.reserved as lsgxdm";
                        srcColumn = " group by j.dqdm,j.reserved";
                        break;
                    case "j1_2_dj":
                        sourceName = "j1_2";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    case "j2_2_dj":
                        sourceName = "j2_2";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    case "j1_2f2_dj":
                        sourceName = "j1_2f2";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        // Only dqdm comes from the source side here; lsgxdm stays the row's own
                        // value, and the grouping follows the same choice.
                        targetColumn = "j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        sourcelsgxdmCond = "\r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00' \r\n)\r\n)\r\n)\r\n)";
                        break;
                    case "j2_2f_dj":
                        sourceName = "j2_2f";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        sourcelsgxdmCond = "\r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n( \r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' AND\r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)";
                        break;
                    case "j1_3_dj":
                        sourceName = "j1_3";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    case "j1_3f2_dj":
                        sourceName = "j1_3f2";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        // This predicate differs from the one above. It keeps rows whose
                        // sourcedqdm equals the nine-character literal. Otherwise it keeps rows
                        // whose first six characters differ from dqdm's and that pass nested tests
                        // on the '00' segments in characters 3-4 and 5-6 of both codes. It only
                        // filters rows: the output key is still dqdm, not sourcedqdm.
                        sourcelsgxdmCond = "\r\n(\r\n    j.sourcedqdm='999999999' or \r\n    (\r\n    j.sourcedqdm<>'999999999' and \r\n    SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n    (\r\n        SUBSTRING(j.dqdm,3,2)='00' or \r\n        (\r\n            SUBSTRING(j.dqdm,3,2)<>'00' and \r\n            (\r\n                (\r\n                SUBSTRING(j.dqdm,5,2)='00' and \r\n                SUBSTRING(j.sourcedqdm,3,2)<>'00'\r\n                )   \r\n                or \r\n                (\r\n                    SUBSTRING(j.dqdm,5,2)<>'00' and \r\n                    (\r\n                        SUBSTRING(j.sourcedqdm,3,2)<>'00' \r\n                        and \r\n                        (\r\n                            SUBSTRING(j.sourcedqdm,5,2)<>'00' or \r\n                            (\r\n                            SUBSTRING(j.dqdm,1,4)<>SUBSTRING(j.sourcedqdm,1,4) and \r\n                            SUBSTRING(j.sourcedqdm,5,2)<>'00'\r\n                            )\r\n                        )\r\n                    )\r\n                )\r\n            )\r\n        )\r\n    )\r\n)\r\n)";
                        break;
                    case "j2_3_dj":
                        sourceName = "j2_3";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    case "j2_3f_dj":
                        sourceName = "j2_3f";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        // Same predicate as j1_3f2_dj, with the row's own dqdm as output key.
                        sourcelsgxdmCond = "\r\n(\r\n    j.sourcedqdm='999999999' or \r\n    (\r\n    j.sourcedqdm<>'999999999' and \r\n    SUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n    (\r\n        SUBSTRING(j.dqdm,3,2)='00' or \r\n        (\r\n            SUBSTRING(j.dqdm,3,2)<>'00' and \r\n            (\r\n                (\r\n                SUBSTRING(j.dqdm,5,2)='00' and \r\n                SUBSTRING(j.sourcedqdm,3,2)<>'00'\r\n                )   \r\n                or \r\n                (\r\n                    SUBSTRING(j.dqdm,5,2)<>'00' and \r\n                    (\r\n                        SUBSTRING(j.sourcedqdm,3,2)<>'00' \r\n                        and \r\n                        (\r\n                            SUBSTRING(j.sourcedqdm,5,2)<>'00' or \r\n                            (\r\n                            SUBSTRING(j.dqdm,1,4)<>SUBSTRING(j.sourcedqdm,1,4) and \r\n                            SUBSTRING(j.sourcedqdm,5,2)<>'00'\r\n                            )\r\n                        )\r\n                    )\r\n                )\r\n            )\r\n        )\r\n    )\r\n)\r\n)";
                        break;
                    case "j1_3f2_dj_z4":
                        sourceName = "j1_3f2";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        sourcelsgxdmCond = "(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' or \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and \r\nSUBSTRING(j.dqdm,5,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)";
                        break;

                    case "j1_3f2_all_dj_z4":
                        sourceName = "j1_3f2";
                        // The all variants keep both the row's own and the source-side dqdm and
                        // lsgxdm as separate key columns and group on all of them.
                        targetCond = "dqdm,sourcedqdm,lsgxdm,sourcelsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm, j.cxfldm";
                        srcColumn = "group by j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.cxfldm";
                        sourcelsgxdmCond = "(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' or \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and \r\nSUBSTRING(j.dqdm,5,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)";
                        break;

                    case "j2_3f_dj_z4":
                        sourceName = "j2_3f";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.sourcedqdm as dqdm,j.lsgxdm as lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.sourcedqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        sourcelsgxdmCond = "\r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' or \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and \r\nSUBSTRING(j.dqdm,5,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)";
                        break;
                    case "j2_3f_dj_all_z4":
                        sourceName = "j2_3f";
                        // Also keeps zxxcfxxlb as its own key zxxcfxxlbdm. Because targetColumn
                        // then contains j.zxxcfxxlb, the xxlbdm rewrite for j2 tables below is
                        // skipped for this case.
                        targetCond = "dqdm,sourcedqdm,lsgxdm,sourcelsgxdm,xxlbdm,zxxcfxxlbdm,cxfldm";
                        targetColumn = "j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.zxxcfxxlb as zxxcfxxlbdm, j.cxfldm";
                        srcColumn = "group by j.dqdm, j.sourcedqdm,j.lsgxdm,j.sourcelsgxdm, j.xxlbdm,j.zxxcfxxlb, j.cxfldm";
                        sourcelsgxdmCond = "\r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) or \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) and \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' or \r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) and \r\nSUBSTRING(j.dqdm,5,2)<>'00' and \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)\r\n)\r\n)\r\n)";
                        break;

                    case "j1_1_dj":
                        sourceName = "j1_1";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    case "j2_1_dj":
                        sourceName = "j2_1";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    case "j1_4_dj":
                        sourceName = "j1_4";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    case "j2_4_dj":
                        sourceName = "j2_4";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    case "j1_2f1_dj":
                        sourceName = "j1_2f1";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;
                    case "j1_3f1_dj":
                        sourceName = "j1_3f1";
                        targetCond = "dqdm,lsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.xxlbdm,j.cxfldm";
                        break;

                    case "j1_2f2_all_dj_z1_z2":
                        sourceName = "j1_2f2";
                        targetCond = "dqdm,lsgxdm,sourcedqdm,sourcelsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.sourcedqdm, j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        sourcelsgxdmCond = " \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\n SUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)                            \r\n)\r\n)\r\n)";
                        break;

                    case "j2_2f_all_dj_z1_z2":
                        sourceName = "j2_2f";
                        targetCond = "dqdm,lsgxdm,sourcedqdm,sourcelsgxdm,xxlbdm,cxfldm";
                        targetColumn = "j.dqdm,j.lsgxdm,j.sourcedqdm, j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        srcColumn = "group by j.dqdm,j.lsgxdm,j.sourcedqdm,j.sourcelsgxdm,j.xxlbdm,j.cxfldm";
                        sourcelsgxdmCond = " \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)=SUBSTRING(j.dqdm,1,6) OR \r\n(\r\nSUBSTRING(j.sourcedqdm,1,6)<>SUBSTRING(j.dqdm,1,6) AND\r\n(\r\nSUBSTRING(j.sourcedqdm,3,2)='00' OR \r\n(\r\n SUBSTRING(j.sourcedqdm,3,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,1,4)=SUBSTRING(j.dqdm,1,4) AND \r\nSUBSTRING(j.dqdm,5,2)<>'00' AND \r\nSUBSTRING(j.sourcedqdm,5,2)='00'\r\n)                            \r\n)\r\n)\r\n)";
                        break;



                }
                //不保留三级地区代码
                if (!GenerateLevelNum3)
                {

                    // Shortens area codes. A dqdm whose characters 5-9 are all zeros stays whole;
                    // any other is cut to its first six characters, so '110105123' becomes
                    // '110105' while '110100000' stays. The same expression replaces the GROUP BY
                    // column so select and grouping agree. Only the text j.dqdm is replaced, and
                    // j.sourcedqdm does not contain it, so source-side keys stay unchanged.
                    targetColumn = targetColumn.Replace("j.dqdm", "IF(SUBSTRING(j.dqdm,5,5)='00000',j.dqdm, SUBSTRING(j.dqdm,1,6)) as dqdm");
                    srcColumn = srcColumn.Replace("j.dqdm", "IF(SUBSTRING(j.dqdm,5,5)='00000',j.dqdm, SUBSTRING(j.dqdm,1,6))");
                }

                // Filters from the caller's area prefix and code lists; see condition for how each
                // becomes a predicate.
                List<string> lsCond = condition(dqdm, lsgxdms, xxlbdms, xxdms);

                if (!string.IsNullOrEmpty(sourcelsgxdmCond))
                {
                    // Turns the multi-line predicate into one line; a single Replace pass only
                    // halves runs of spaces, which the SQL parser accepts either way.
                    sourcelsgxdmCond = sourcelsgxdmCond.Replace("\n", " ").Replace("\r", " ").Replace("  ", " ");
                }

                // For j2 tables the school category can be overridden by zxxcfxxlb, both in the
                // key and in the row filter.
                if (JBDJName.StartsWith("j2"))
                {

                    if (targetColumn.IndexOf("j.zxxcfxxlb") > 0)
                    {


                    }else if (targetColumn.IndexOf("j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0 || srcColumn.IndexOf("j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        // Select and GROUP BY get the same expression: a zxxcfxxlb of 0, or one
                        // equal to xxlbdm, keeps xxlbdm, and any other value replaces it. Example:
                        // xxlbdm 211 with zxxcfxxlb 0 gives 211, and with zxxcfxxlb 312 gives 312.
                        // Rewriting only one side would make the select disagree with the
                        // grouping, hence the exception otherwise.
                        if (targetColumn.IndexOf("j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0 && srcColumn.IndexOf("j.xxlbdm", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            targetColumn = targetColumn.Replace("j.xxlbdm", " IF(zxxcfxxlb=0,xxlbdm,IF(zxxcfxxlb=xxlbdm,xxlbdm,zxxcfxxlb)) AS xxlbdm ");
                            srcColumn = srcColumn.Replace("j.xxlbdm", " IF(zxxcfxxlb=0,xxlbdm,IF(zxxcfxxlb=xxlbdm,xxlbdm,zxxcfxxlb)) ");
                        }
                        else
                        {

                            // Caught by the outer handler, so the message is logged and the caller
                            // sees false.
                            throw new ApplicationException(string.Format("叠加表{0}中学校类别代码需在源条件 和 分组中同时存在", JBDJName));
                        }

                    }

                    // Adds the j2 row filter, which drops rows whose zxxcfxxlb is non-zero and
                    // equal to xxlbdm. It is placed before any existing predicate and joined to it
                    // with and.
                    if (string.IsNullOrEmpty(sourcelsgxdmCond.Trim()))
                    {
                        sourcelsgxdmCond = "  (j.zxxcfxxlb=0 OR (j.zxxcfxxlb<>0 AND j.xxlbdm<>j.zxxcfxxlb)) ";
                    }
                    else {

                        sourcelsgxdmCond = string.Format(" (j.zxxcfxxlb=0 OR (j.zxxcfxxlb<>0 AND j.xxlbdm<>j.zxxcfxxlb)) and {0} ", sourcelsgxdmCond);
                    }

        

                }
                // TRUNCATE empties the whole target table, so a run with narrower filters still
                // replaces every earlier row.
                exSql.Add(string.Format("TRUNCATE  TABLE {0};", JBDJName));
                StringBuilder strsql = new StringBuilder();
                // Inserts the key columns followed by every data column of the source table's
                // mapping. The select must list them in the same order, which holds because
                // buildsql1 and buildsql2 read the same mapping.
                strsql.AppendFormat("INSERT INTO {0} ({1}, {2})", JBDJName, targetCond, buildsql1(sourceName, 17));
                strsql.AppendFormat("select  {0},{1}", targetColumn, buildsql2(sourceName, 17));
                strsql.AppendFormat(" from {0} j", sourceName);
                List<string> lsCondition = new List<string>();

                // Region predicates name regioninfo columns without an alias, so they only work
                // together with the join added below.
                List<string> region = JoinRegion(xzqh,jjsx,bjsx,sxmz,gmlq,lptk);
                lsCondition.AddRange(lsCond);
                lsCondition.Add(sourcelsgxdmCond);
                lsCondition.AddRange(region);
                // Drops empty entries, such as an unset sourcelsgxdmCond, so no blank term is
                // joined with and.
                lsCondition.RemoveAll(itor => string.IsNullOrEmpty(itor));
                if (lsCondition.Count > 0)
                {
                    // Region filters need regioninfo. It is joined on dqdm shortened the same way
                    // as when GenerateLevelNum3 is false, whatever that flag's value.
                    if (region.Count>0)
                    {
                        strsql.AppendFormat(" join regioninfo r on IF(SUBSTRING(j.dqdm,5,5)='00000',j.dqdm, SUBSTRING(j.dqdm,1,6))=r.dqdm where {0}", string.Join(" and ", lsCondition));
                    }
                    else
                    {

                        strsql.AppendFormat(" where {0}", string.Join(" and ", lsCondition));
                    }
                }
                // srcColumn is the GROUP BY clause, so it must come after any WHERE; with no
                // filters it follows the FROM directly.
                strsql.AppendFormat(" {0} ;", srcColumn);
                resultSql = strsql.ToString();
                exSql.Add(resultSql);

                IDALZb dataAccess = Beldevo.DataAccess.DALResolver.Instance.Resolve<IDALZb>();
                // Both statements are passed together, and reaching the next line is the only path
                // to true.
                dataAccess.RunAsTransaction(exSql);
                return true;
            }
            catch (Exception ex)
            {
                // The caller gets only false; the table name and the exception go to the log.
                log.Error(string.Format("生成叠加表{0}失败", JBDJName), ex);
                return false;
            }

        }

        /// <summary>
        /// Builds one equality predicate per non-empty region attribute, each value passed through
        /// EscapeSqlValue. Null or empty arguments add nothing, so all-empty input returns an empty
        /// list, and the caller then skips the regioninfo join.
        /// </summary>
        private static List<string> JoinRegion(string xzqh, string jjsx, string bjsx, string sxmz, string gmlq, string lptk)
        {
            StringBuilder strsql = new StringBuilder();

            List<string> conds = new List<string>();

            if (!string.IsNullOrEmpty(xzqh))
            {
                conds.Add(string.Format(" xzqh='{0}' ", EscapeSqlValue(xzqh)));
            }
            
            if (!string.IsNullOrEmpty(jjsx))
            {
                conds.Add(string.Format(" jjsx='{0}' ", EscapeSqlValue(jjsx)));
            }
            if (!string.IsNullOrEmpty(bjsx))
            {
                conds.Add(string.Format(" bjsx='{0}' ", EscapeSqlValue(bjsx)));
            }
            if (!string.IsNullOrEmpty(sxmz))
            {
                conds.Add(string.Format(" sxmz='{0}' ", EscapeSqlValue(sxmz)));
            }
            if (!string.IsNullOrEmpty(gmlq))
            {
                conds.Add(string.Format(" gmlq='{0}' ", EscapeSqlValue(gmlq)));
            }
            if (!string.IsNullOrEmpty(lptk))
            {
                conds.Add(string.Format(" lptk='{0}' ", EscapeSqlValue(lptk)));
            }

            return conds;

        }

        /// <summary>
        /// Returns predicates for the caller to join with and: an area prefix match, plus one
        /// parenthesized OR group for each non-empty list. For example, lsgxdms {'10','20'} becomes
        /// (( j.lsgxdm='10' ) or ( j.lsgxdm='20' )). Null and empty lists add nothing.
        /// </summary>
        private static List<string> condition(string dqdm, List<string> lsgxdms, List<string> xxlbdms, List<string> xxdms)
        {
            List<string> lscon = new List<string>();
            // An empty dqdm or the value '00' adds no area filter; any other value matches codes
            // that start with it through LIKE.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                lscon.Add(string.Format(" j.dqdm like '{0}%' ", EscapeSqlValue(dqdm)));
            }
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                List<string> lsgxcondition = new List<string>();

                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    lsgxcondition.Add(string.Format(" (j.lsgxdm='{0}' )", EscapeSqlValue(lsgxdms[i])));
                }
                lscon.Add(string.Format("({0})", string.Join(" or ", lsgxcondition)));
            }
            if (xxlbdms != null && xxlbdms.Count > 0)
            {
                List<string> lsgxcondition = new List<string>();

                for (int i = 0; i < xxlbdms.Count; i++)
                {
                    lsgxcondition.Add(string.Format(" (j.xxlbdm='{0}' )", EscapeSqlValue(xxlbdms[i])));
                }
                lscon.Add(string.Format("({0})", string.Join(" or ", lsgxcondition)));
            }
            if (xxdms != null && xxdms.Count > 0)
            {
                List<string> lsgxcondition = new List<string>();

                for (int i = 0; i < xxdms.Count; i++)
                {
                    lsgxcondition.Add(string.Format(" (j.xxdm='{0}' )", EscapeSqlValue(xxdms[i])));
                }
                lscon.Add(string.Format("({0})", string.Join(" or ", lsgxcondition)));
            }

            return lscon;
        }

        /// <summary>
        /// Doubles each backslash and each single quote before the value is placed between quotes,
        /// so a'b\c becomes a''b\\c; null is returned unchanged.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }


        /// <summary>
        /// Plain column list for the INSERT; it shares GetColumns with buildsql2, so both lists
        /// come out in the same order.
        /// </summary>
        private static string buildsql1(string tablename, int n)
        {
            return GetColumns(tablename, string.Empty);
        }
        /// <summary>
        /// Select list with each data column written as sum(`col`) as `col`, in the same order as
        /// buildsql1's list.
        /// </summary>
        private static string buildsql2(string tablename, int n)
        {
            return GetColumns(tablename, "sum");

        }

        /// <summary>
        /// Reads the column mapping for the current user's year and the lowercased table name and
        /// keeps only items flagged as data cells, in mapping order. An empty func gives backticked
        /// names; otherwise each name is wrapped in that function and aliased back to itself. If no
        /// item is a data cell the result is an empty string.
        /// </summary>
        private static string GetColumns(string tablename, string func)
        {
            ModelJTableMapping jtable = IxvoLia.JTableLibUnity.ReporterConfigratrue.GetMapping(Configuration.UserContext.Instance.CurrentYear, tablename.ToLower());
            List<ModelJTableMappingItem> items = jtable.Items;
            StringBuilder sb = new StringBuilder();
            List<string> sbcolumnlist = new List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                ModelJTableMappingItem item = items[i];
                if (item.IsDataCell)
                {
                    if (string.IsNullOrEmpty(func))
                    {
                        sbcolumnlist.Add(string.Format(" `{0}` ", item.DataColumnName));
                    }
                    else
                    {
                        sbcolumnlist.Add(string.Format(" {1}(`{0}`) as `{0}` ", item.DataColumnName, func));
                    }
                }
            }
            return string.Join(",", sbcolumnlist);
        }

    }
}
