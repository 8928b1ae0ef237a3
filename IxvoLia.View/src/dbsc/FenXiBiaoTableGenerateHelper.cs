/*
 * Builds analysis-table spreadsheets and data tables. It looks up table metadata from the extended
 * table name, then loads two embedded byte resources named after the table. For tables whose name
 * starts with F5, F7 or F9 it also takes a school fragment from the extended name. All of this
 * goes to a new fxbPresentViewModel_2015, which fills a new GcSpreadSheet. The single-region path
 * also works out whether the result holds only zero or null figures. The summary path raises a
 * static flag on FxbHelper for the length of the load and clears it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxvoLia.View.Properties;
using System.Windows;
using IxvoLia.CustomControl;
using System.Windows.Threading;
using System.Text.RegularExpressions;
using GrapeCity.Windows.SpreadSheet.UI;
using IxvoLia.Model;
using IxvoLia.DataAccess.Fxbinfor;
using IxvoLia.DataAccess;
using IxvoLia.View.bbcx;
using IxvoLia.Common;
using log4net;
using System.Windows.Controls;
using FxbHelper = Beldevo.Year_2017_Rep.Common.FxbHelper;

namespace IxvoLia.View.dbsc
{
    public class FenXiBiaoTableGenerateHelper
    {
        /// <summary>
        /// Shared by every static method here; failures are logged and turned into a null result
        /// rather than rethrown.
        /// </summary>
        private static ILog log = log4net.LogManager.GetLogger(typeof(FenXiBiaoTableGenerateHelper));

        /// <summary>
        /// 生成分析表
        /// </summary>
        /// <returns></returns>
        public static GcSpreadSheet GenerateFenXiBiaoSpreadSheet(string dqdm, string tableNameEX, bool shengj, bool shij, bool xianj, ref bool IsEmptySheet)
        {
            try
            {
                string biaoTi = string.Empty;
                ModelFXBInfo oFXBInfo = null;
                // If the resolver yields null, oFXBInfo stays null and the method shows the
                // table-name message and returns null.
                IDALFxb oDALForFXB = DALResolver.Instance.Resolve<IDALFxb>();
                if (oDALForFXB != null)
                {
                    oFXBInfo = oDALForFXB.GetFxbInfoByTableNameEX(tableNameEX);
                }
                if (oFXBInfo == null)
                {
                    MessageBox.Show("分析表表名错误");
                    return null;
                }

                biaoTi = oFXBInfo.BIAOTI2;

                // Resource keys are the table name plus a suffix: TableName "F501" looks up
                // "F501ssxml" and "F501mapping". If either is missing, the method returns null
                // without any message.
                string strSsxmlName = string.Format("{0}ssxml",oFXBInfo.TableName);
                byte[] content = (byte[])Resources.ResourceManager.GetObject(strSsxmlName);

                string strMappingName = string.Format("{0}mapping", oFXBInfo.TableName);
                byte[] mapping = (byte[])Resources.ResourceManager.GetObject(strMappingName);

                if (content == null)
                {
                    return null;
                }
                if (mapping == null)
                {
                    return null;
                }

                string schooldif = string.Empty;
                // Only these prefixes, compared case-insensitively, get a school fragment; every
                // other table passes an empty schooldif.
                if (oFXBInfo.TableName.StartsWith("F5", StringComparison.OrdinalIgnoreCase)
                    || oFXBInfo.TableName.StartsWith("F7", StringComparison.OrdinalIgnoreCase)
                    || oFXBInfo.TableName.StartsWith("F9", StringComparison.OrdinalIgnoreCase))
                {
                    // The regex takes the first digits_digits run: "F9A_12_3" skips "9A" and
                    // yields "12_3".
                    var matches = schooldifRegex.Match(oFXBInfo.TableNameEX);
                    if (matches != null && matches.Groups.Count > 1)
                    {
                        schooldif = matches.Groups[1].Value;
                    }
                }

                fxbPresentViewModel_2015 fxbVM = new fxbPresentViewModel_2015();

                GcSpreadSheet gcSheet = new GcSpreadSheet();
                // The load is synchronous, so IsEmptyGC and FenXiBiaoDataTable are already filled
                // when the call returns.
                fxbVM.LoadFXBSync(biaoTi, gcSheet, schooldif, shengj, shij, xianj, dqdm, oFXBInfo.TableName, content, mapping, false, true);

                // The view model's own emptiness flag comes first. The data scan below runs only
                // when that flag reports content, and it can still turn the result back to empty.
                IsEmptySheet = fxbVM.IsEmptyGC;
                if (!IsEmptySheet)
                {
                    // Only columns whose name starts with lowercase "f" are tested. One non-null
                    // value that converts to a non-zero double marks the sheet non-empty: f1=0
                    // with f2=DBNull stays empty, while f2=3.5 does not.
                    bool sheetIsEmpty = true;
                    for (int i = 0; i < fxbVM.FenXiBiaoDataTable.Rows.Count; i++)
                    {
                        DataRow row = fxbVM.FenXiBiaoDataTable.Rows[i];
                        if (row != null)
                        {
                            for (int j = 0; j < fxbVM.FenXiBiaoDataTable.Columns.Count; j++)
                            {
                                DataColumn col = fxbVM.FenXiBiaoDataTable.Columns[j];
                                if (col.ColumnName.StartsWith("f"))
                                {
                                    if (!Convert.IsDBNull(row[col.ColumnName]) && Convert.ToDouble(row[col.ColumnName]) != 0 )
                                    {
                                        sheetIsEmpty = false;
                                        // Leaves only the column loop; later rows are still
                                        // visited, but nothing sets the flag back to true.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    IsEmptySheet = sheetIsEmpty;
                }
                // The sheet is returned even when it is empty; callers read IsEmptySheet to decide
                // what to do with it.
                return gcSheet;
            }
            catch (Exception ex)
            {
                log.Error(@"获取分析表出现错误", ex);
                return null;
            }
        }

        public static GcSpreadSheet GenerateFenXiBiaoSpreadSheetXZHZPrint(string dqdms, ModelFXBInfo fxbInfo, bool shengj, bool shij, bool xianj)
        {
            List<string> dqdmsList = null;
            if (!string.IsNullOrEmpty(dqdms))
            {
                // Splits on both the ASCII and the full-width comma and drops empty pieces, so
                // "11，12,," gives two codes; null or empty input leaves the list null.
                string[] dqdmsArray = dqdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (dqdmsArray != null)
                {
                    dqdmsList = dqdmsArray.ToList();
                }
            }

            return GenerateFenXiBiaoSpreadSheetXZHZ(dqdmsList, fxbInfo, shengj, shij, xianj);
            
        }

        /// <summary>
        /// 生成行政汇总分析表
        /// </summary>
        /// <returns></returns>
        public static GcSpreadSheet GenerateFenXiBiaoSpreadSheetXZHZ(List<string> dqdms, ModelFXBInfo fxbInfo, bool shengj, bool shij, bool xianj)
        {
            try
            {
                // Set before any early return so that the finally block can always reset it,
                // including on null returns and exceptions.
                FxbHelper.PresentForXZHZ = true;
                string biaoTi = string.Empty;
                if (fxbInfo == null)
                {
                    return null;
                }

                biaoTi = fxbInfo.BIAOTI2;

                string strSsxmlName = string.Format("{0}ssxml", fxbInfo.TableName);
                byte[] content = (byte[])Resources.ResourceManager.GetObject(strSsxmlName);

                string strMappingName = string.Format("{0}mapping", fxbInfo.TableName);
                byte[] mapping = (byte[])Resources.ResourceManager.GetObject(strMappingName);

                if (content == null)
                {
                    return null;
                }
                if (mapping == null)
                {
                    return null;
                }

                string schooldif = string.Empty;
                if (fxbInfo.TableName.StartsWith("F5", StringComparison.OrdinalIgnoreCase)
                    || fxbInfo.TableName.StartsWith("F7", StringComparison.OrdinalIgnoreCase)
                    || fxbInfo.TableName.StartsWith("F9", StringComparison.OrdinalIgnoreCase))
                {
                    var matches = schooldifRegex.Match(fxbInfo.TableNameEX);
                    if (matches != null && matches.Groups.Count > 1)
                    {
                        schooldif = matches.Groups[1].Value;
                    }
                }

                fxbPresentViewModel_2015 fxbVM = new fxbPresentViewModel_2015();

                GcSpreadSheet gcSheet = new GcSpreadSheet();

                // Appends "00" to the caller's own list object, which the view model then uses as
                // its region set.
                dqdms.Add("00");
                fxbVM.DQDMS_xzhz = dqdms;
              
                // No single region code is passed here; the regions come from DQDMS_xzhz set just
                // above.
                fxbVM.LoadFXBSync(biaoTi, gcSheet, schooldif, shengj, shij, xianj, string.Empty, fxbInfo.TableName, content, mapping, false, false);

                return gcSheet;
            }
            catch (Exception ex)
            {
                log.Error(@"获取分析表出现错误", ex);
                return null;
            }
            finally
            {
                FxbHelper.PresentForXZHZ = false;
            }
        }
        /// <summary>
        /// Reads the data straight into a DataTable, with no spreadsheet. For F5 or F7 tables
        /// (checked without regard to case, and not F9), every "F" is removed from schooldif, so
        /// "F2_3" becomes "2_3"; other tables pass an empty school type. Any exception, including a
        /// null argument, returns null without logging.
        /// </summary>
        public static DataTable GenerateFenXiBiaoDataTable(string dqdm, string DBName, string schooldif)
        {
            try
            {
                string schoolType = "";
                if (DBName.ToUpper().StartsWith("F5"))
                {   
                   schoolType= schooldif.Replace("F", "");
                }
                else if (DBName.ToUpper().StartsWith("F7"))
                {   
                    schoolType= schooldif.Replace("F", "");
                }

                fxbPresentViewModel_2015 fxbVM = new fxbPresentViewModel_2015();
                return fxbVM.LoadFXBDataTableFromFXB(dqdm, DBName, schoolType);
            }
            catch
            { 
                return null; 
            }
        }

        /// <summary>
        /// One compiled instance, shared by both spreadsheet builders.
        /// </summary>
        private static Regex schooldifRegex = new Regex(@"(\d+_\d+)"); 
    }
}
