/*
 * Builds a static lookup from formula variable names to data column names by reading every report
 * mapping under the application's jtable/2015 folder. Each qualifying item yields one entry whose
 * key joins the report's Sign with either its zero-trimmed row and column or its column name.
 * GetDJBDataColumnName must run before VariableToDataColumnNameDic is read; each call replaces the
 * dictionary and reports failure through its return value rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;

namespace Beldevo.Module2015.Indicators
{
    public class DJBDataColumnMapping
    {
        static log4net.ILog log = log4net.LogManager.GetLogger(typeof(DJBDataColumnMapping));
        /// <summary>
        /// Stays null until the first call; after a failed call it keeps whatever entries were
        /// added before the error.
        /// </summary>
        public static Dictionary<string, string> VariableToDataColumnNameDic = null;
        public static bool GetDJBDataColumnName()
        {
            try
            {
                VariableToDataColumnNameDic = new Dictionary<string, string>();

                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jtable/2015");
                List<ModelJTableMapping> mappingLst = ReporterConfigratrue.ReadAllMapping(path);
                for (int iReport = 0; iReport < mappingLst.Count; iReport++)
                {
                    string sign = mappingLst[iReport].Sign;
                    for (int iItems = 0; iItems < mappingLst[iReport].Items.Count; iItems++)
                    {
                        // Readable data cells are keyed by position; hidden (UNVisiable) items are keyed by
                        // their column name instead.
                        if (mappingLst[iReport].Items[iItems].IsDataCell && mappingLst[iReport].Items[iItems].DataOption != ReadWriteOptions.UNVisiable)
                        {
                            string dataColumnName = mappingLst[iReport].Items[iItems].DataColumnName;
                            // OrgPos is expected as "row,col"; a value without a comma makes
                            // pos[1] throw, which the catch turns into a false result.
                            string[] pos = mappingLst[iReport].Items[iItems].OrgPos.Split(',');
                            string row = pos[0];
                            string col = pos[1];
                            // Strips leading zeros, so "003" becomes "3"; a string of only zeros
                            // never meets a non-zero digit and stays unchanged.
                            for (int j = 0; j < row.Count(); j++)
                            {
                                if (row[j] != '0')
                                {
                                    row = row.Substring(j);
                                    break;
                                }
                            }
                            for (int j = 0; j < col.Count(); j++)
                            {
                                if (col[j] != '0')
                                {
                                    col = col.Substring(j);
                                    break;
                                }
                            }
                            // For Sign S and OrgPos "003,012" this gives "var_S_3_12_var".
                            string variable = "var_" + sign + "_" + row + "_" + col + "_var";
                            // Add throws on a repeated key, so two items mapping to the same
                            // variable end the whole load with false.
                            VariableToDataColumnNameDic.Add(variable, dataColumnName);
                        }
                        else if (mappingLst[iReport].Items[iItems].DataOption == ReadWriteOptions.UNVisiable)
                        {
                            string dataColumnName = mappingLst[iReport].Items[iItems].DataColumnName;
                            string variable = "var_" + sign + "_" + dataColumnName + "_var";
                            VariableToDataColumnNameDic.Add(variable, dataColumnName);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                log.Error("获取基表数据库字段和位置的匹配关系出错", ex);
                return false;
                
            }
        }
    }
}
