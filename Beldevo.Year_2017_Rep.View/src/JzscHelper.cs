/*
 * Reports whether the given region has data in any last-year copy of the analysis tables. Through
 * the ref string, it names the checked tables that were found empty before the first one with
 * data.
 */
using System.Data;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using IxvoLia.JTableLib.Common;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Windows;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess.School;
using IxvoLia.Model.Enums;

namespace Beldevo.Year_2017_Rep.View
{
    public class JzscHelper
    {
        public static bool HasLastYearFxbData(string dqdm, ref string emptyLastYearTableNames)
        {
            bool hasLastYearData = false;
            IDALFxb dalFxb = DALResolver.Instance.Resolve<IDALFxb>();
            if (dalFxb != null)
            {
                DataTable dtFxbTable = dalFxb.SelectZhuBiao();
                if (dtFxbTable != null && dtFxbTable.Rows.Count > 0)
                {
                    // Column 0 of each row is a base table name. Only names starting with f2, f3,
                    // f6 or f7 are checked, in row order, against their "_lastyear" copy. For a
                    // row "F2A" the query hits "f2a_lastyear"; if that table is empty, the text
                    // gains "分析2A表,", with the first character removed and the case kept.
                    for (int i = 0; i < dtFxbTable.Rows.Count; i++)
                    {
                        string tablename = dtFxbTable.Rows[i][0].ToString().ToLower() + "_lastyear";
                        if (tablename.StartsWith("f2", StringComparison.CurrentCultureIgnoreCase)
                            || tablename.StartsWith("f3", StringComparison.CurrentCultureIgnoreCase)
                            || tablename.StartsWith("f6", StringComparison.CurrentCultureIgnoreCase)
                            || tablename.StartsWith("f7", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (dalFxb.ExistRecord(tablename, dqdm))//只判断地区对应的数据
                            {
                                hasLastYearData = true;
                                break;
                            }
                            else
                            {
                                emptyLastYearTableNames += string.Format("分析{0}表,", dtFxbTable.Rows[i][0].ToString().Remove(0, 1));
                            }
                        }
                    }
                }
            }
            // Drops the trailing ASCII or full-width comma left by the appends. Tables after the
            // first one with data are never listed.
            emptyLastYearTableNames = emptyLastYearTableNames.TrimEnd(',', '，');
            return hasLastYearData;
        }
    }

}
