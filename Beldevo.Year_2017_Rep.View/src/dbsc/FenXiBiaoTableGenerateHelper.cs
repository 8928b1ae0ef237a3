/*
 * Static helpers build a GcSpreadSheet or a DataTable for one table described by a ModelFXBInfo
 * record, and leave the actual loading to fxbPresentViewModel_2015. Both sheet builders fetch two
 * embedded byte-array resources named TableName + "ssxml" and TableName + "mapping". For certain
 * table families they pull a digits-and-underscores run out of TableNameEX, then pass everything
 * to LoadFXBSync. The XZHZ builder raises the shared static flag FxbHelper.PresentForXZHZ only
 * around its own load and clears it in finally. Exceptions are logged or swallowed and become a
 * null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.Model;
using System.Windows;
using Beldevo.Year_2017_Rep.View.bbcx;
using GrapeCity.Windows.SpreadSheet.UI;
using GrapeCity.Windows.SpreadSheet;
using GrapeCity.Windows.SpreadSheet.Data;
using Beldevo.Year_2017_Rep.View.Properties;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.JTableLibUnity;
using log4net;
using System.Data;
using System.Text.RegularExpressions;
using Beldevo.Year_2017_Rep.Common;


namespace Beldevo.Year_2017_Rep.View.dbsc
{
    public class FenXiBiaoTableGenerateHelper
    {
        private static ILog log = LogManager.GetLogger(typeof(FenXiBiaoTableGenerateHelper));
        /// <summary>
        /// Finds the first "digits_digits" run, e.g. "F5_3_1_1" gives "5_3", because the greedy \d+
        /// stops at the second underscore.
        /// </summary>
        private static Regex schooldifRegex = new Regex("(\\d+_\\d+)");
        /// <summary>
        /// Three-part form for tables starting with F2: "F2_3_1" gives "2_3_1".
        /// </summary>
        private static Regex schooldifRegex2 = new Regex("(\\d+_\\d+_\\d+)");

        /// <summary>
        /// Returns null when the table name is unknown (after a message box), when either resource
        /// is missing, or on any exception. IsEmptySheet is only written once loading succeeds.
        /// </summary>
        public static GcSpreadSheet GenerateFenXiBiaoSpreadSheet(string dqdm, string tableNameEX, bool shengj, bool shij, bool xianj, ref bool IsEmptySheet, bool exportHasZY = true)
        {
            GcSpreadSheet gcSpreadSheet = null;
            try
            {
                string biaoti = string.Empty;
                ModelFXBInfo modelFxbInfo = null;
                // If no IDALFxb is resolved, modelFxbInfo stays null and the name-error path below
                // is taken.
                IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                if (dal != null)
                {
                    modelFxbInfo = dal.GetFxbInfoByTableNameEX(tableNameEX);
                }
                if (modelFxbInfo == null)
                {
                    MessageBox.Show("分析表表名错误");
                    return null;
                }
                biaoti = modelFxbInfo.BIAOTI2;
                // For TableName "F5_3" the resources looked up are "F5_3ssxml" and "F5_3mapping".
                // Both must exist or the method returns null without a sheet.
                string ssxmlresourceName = string.Format("{0}ssxml", modelFxbInfo.TableName);
                var ssxml = Resources.ResourceManager.GetObject(ssxmlresourceName) as byte[];
                string mappingresourceName = string.Format("{0}mapping", modelFxbInfo.TableName);
                var mapping = Resources.ResourceManager.GetObject(mappingresourceName) as byte[];
                if (ssxml == null) return null;
                if (mapping == null) return null;
                string schooldif = string.Empty;

                //如果是院校专业表需要加载查询的专业因为需要加载一部分excel的列
                //判断是F2还是其他表
                if (modelFxbInfo.TableName.StartsWith("F5", StringComparison.OrdinalIgnoreCase) || 
                    modelFxbInfo.TableName.StartsWith("F7", StringComparison.OrdinalIgnoreCase) ||
                    modelFxbInfo.TableName.StartsWith("F9", StringComparison.OrdinalIgnoreCase) ||
                    modelFxbInfo.TableName.StartsWith("F2_3", StringComparison.OrdinalIgnoreCase) ||
                    modelFxbInfo.TableName.StartsWith("F2_4", StringComparison.OrdinalIgnoreCase))
                {
                    // Only the F2_3/F2_4 tables use the three-part pattern; F5, F7 and F9 use the
                    // two-part one.
                    Regex regex = modelFxbInfo.TableName.StartsWith("F2", StringComparison.OrdinalIgnoreCase) ? schooldifRegex2 : schooldifRegex;
                    var regexMatch = regex.Match(modelFxbInfo.TableNameEX);
                    //正则表达式应该只会有一个组（因为正则里只有一组括起来的）
                    if (regexMatch != null && regexMatch.Groups.Count > 1)
                    {
                        schooldif = regexMatch.Groups[1].Value;
                    }
                }

                fxbPresentViewModel_2015 viewModel = new fxbPresentViewModel_2015();
                viewModel.ExportHasZY = exportHasZY;
                gcSpreadSheet = new GcSpreadSheet();
                // The final two flags differ from the XZHZ call, which passes false, false.
                viewModel.LoadFXBSync(biaoti, gcSpreadSheet, schooldif, shengj, shij, xianj, dqdm, modelFxbInfo.TableName, ssxml, mapping, false, true);
                IsEmptySheet = viewModel.IsEmptyGC;
                if (!IsEmptySheet)
                {
                    // Recomputes emptiness from the data: the sheet counts as non-empty only if
                    // some column whose name starts with lowercase "f" holds a non-null, non-zero
                    // value.
                    bool isempty = true;
                    for (int i = 0; i < viewModel.FenXiBiaoDataTable.Rows.Count; i++)
                    {
                        DataRow row = viewModel.FenXiBiaoDataTable.Rows[i];
                        if (row != null)
                        {
                            // The break below leaves only this inner loop. The outer loop keeps
                            // scanning, but isempty can never return to true.
                            for (int j = 0; j < viewModel.FenXiBiaoDataTable.Columns.Count; j++)
                            {
                                DataColumn col = viewModel.FenXiBiaoDataTable.Columns[j];
                                // StartsWith("f") is case-sensitive here, so a column named "F1"
                                // is not checked.
                                if (col.ColumnName.StartsWith("f"))
                                {
                                    if (!Convert.IsDBNull(row[col.ColumnName]) && Convert.ToDouble(row[col.ColumnName]) != 0)
                                    {
                                        isempty = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    IsEmptySheet = isempty;
                }


            }
            catch (Exception ex)
            {
                log.Error("获取分析表出现错误", ex);
                return null;
            }
            return gcSpreadSheet;
        }

        /// <summary>
        /// Accepts a code string separated by ASCII or full-width commas, e.g. "11,12，13" becomes
        /// ["11","12","13"]. Empty pieces are dropped. A null or empty string leaves the list null.
        /// </summary>
        public static GcSpreadSheet GenerateFenXiBiaoSpreadSheetXZHZPrint(string dqdms, ModelFXBInfo fxbInfo, bool shengj, bool shij, bool xianj)
        {
            List<string> dqdmlist = null;
            if (!string.IsNullOrEmpty(dqdms))
            {
                string[] dqdmsarray = dqdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (dqdmsarray != null)
                {
                    dqdmlist = dqdmsarray.ToList();
                }
            }
            return GenerateFenXiBiaoSpreadSheetXZHZ(dqdmlist, fxbInfo, shengj, shij, xianj);
        }
        /// <summary>
        /// The flag is set before any early return, so the finally block resets it on every path,
        /// including the null-fxbInfo exit.
        /// </summary>
        public static GcSpreadSheet GenerateFenXiBiaoSpreadSheetXZHZ(List<string> dqdms, ModelFXBInfo fxbInfo, bool shengj, bool shij, bool xianj)
        {
            GcSpreadSheet gcSpreadSheet = null;
            try
            {
                FxbHelper.PresentForXZHZ = true;

                string biaoti = string.Empty;
                if (fxbInfo == null)
                {
                    return null;
                }

                biaoti = fxbInfo.BIAOTI2;
                string ssxmlresourceName = string.Format("{0}ssxml", fxbInfo.TableName);
                var ssxml = Resources.ResourceManager.GetObject(ssxmlresourceName) as byte[];
                string mappingresourceName = string.Format("{0}mapping", fxbInfo.TableName);
                var mapping = Resources.ResourceManager.GetObject(mappingresourceName) as byte[];
                if (ssxml == null) return null;
                if (mapping == null) return null;
                string schooldif = string.Empty;

                //如果是院校专业表需要加载查询的专业因为需要加载一部分excel的列
                //判断是F2还是其他表
                if (fxbInfo.TableName.StartsWith("F5", StringComparison.OrdinalIgnoreCase) ||
                    fxbInfo.TableName.StartsWith("F7", StringComparison.OrdinalIgnoreCase) ||
                    fxbInfo.TableName.StartsWith("F9", StringComparison.OrdinalIgnoreCase) ||
                    fxbInfo.TableName.StartsWith("F2_3", StringComparison.OrdinalIgnoreCase) ||
                    fxbInfo.TableName.StartsWith("F2_4", StringComparison.OrdinalIgnoreCase))
                {
                    Regex regex = fxbInfo.TableName.StartsWith("F2", StringComparison.OrdinalIgnoreCase) ? schooldifRegex2 : schooldifRegex;
                    var regexMatch = regex.Match(fxbInfo.TableNameEX);
                    //正则表达式应该只会有一个组（因为正则里只有一组括起来的）
                    if (regexMatch != null && regexMatch.Groups.Count > 1)
                    {
                        schooldif = regexMatch.Groups[1].Value;
                    }
                }

                // The most specific level wins: xianj gives 2, else shij gives 1, else shengj
                // gives 0. With no flag set it stays -1.
                int xzhzLevelNum = -1;
                if (xianj)
                {
                    xzhzLevelNum = 2;
                }
                else if (shij)
                {
                    xzhzLevelNum = 1;
                }
                else if (shengj)
                {
                    xzhzLevelNum = 0;
                }
                fxbPresentViewModel_2015 viewModel = new fxbPresentViewModel_2015();
                gcSpreadSheet = new GcSpreadSheet();
                // Appends "00" to the caller's own list, so a list reused across calls gains
                // another "00" each time. A null list throws here, and the method returns null
                // through the catch.
                dqdms.Add("00");
                viewModel.DQDMS_xzhz = dqdms;
                viewModel.XzhzLevelNum = xzhzLevelNum;
                // The single code argument is empty because the codes travel through DQDMS_xzhz
                // instead.
                viewModel.LoadFXBSync(biaoti, gcSpreadSheet, schooldif, shengj, shij, xianj, string.Empty, fxbInfo.TableName, ssxml, mapping, false, false);


            }
            catch (Exception ex)
            {
                log.Error("获取分析表出现错误", ex);
                return null;
            }
            finally
            {
                FxbHelper.PresentForXZHZ = false;
            }
            return gcSpreadSheet;
        }
        /// <summary>
        /// Returns null on any exception, including a null DBName or schooldif.
        /// </summary>
        public static DataTable GenerateFenXiBiaoDataTable(string dqdm, string DBName, string schooldif)
        {
            try
            {
                string tempSchool = "";
                //例如：院校F2:F2_3_1 专业F5:F5_3_1_1
                string tempDBName = DBName.ToUpper();
                // The uppercase comparison makes the prefix test case-insensitive. F5, F2_3, F2_4
                // and F7 tables all get the same treatment, so the two branches give equal
                // results.
                if (tempDBName.StartsWith("F5") || tempDBName.StartsWith("F2_3") || tempDBName.StartsWith("F2_4"))
                {
                    // Removes every capital "F" in schooldif, e.g. "F5_3" becomes "5_3". All other
                    // tables, F9 included, pass an empty school value.
                    tempSchool = schooldif.Replace("F", "");
                }
                else if (DBName.ToUpper().StartsWith("F7"))
                {
                    tempSchool = schooldif.Replace("F", "");
                }

                var DALSubmit = new fxbPresentViewModel_2015();
                return DALSubmit.LoadFXBDataTableFromFXB(dqdm, DBName, tempSchool);
            }
            catch
            {
                return null;
            }
        }
    }
}
