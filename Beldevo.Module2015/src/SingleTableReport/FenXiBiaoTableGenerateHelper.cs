/*
 * Builds analysis-table output in three ways. The two spreadsheet methods load the embedded ssxml
 * and mapping resources keyed by a table name. They take a school-difference code from the
 * extended name of F4, F6 and F8 tables. They then let FxbPresentViewModel.LoadFXBSync fill a new
 * GcSpreadSheet. The third method asks the same view model for a DataTable instead, and each
 * method returns null on missing input or on any caught exception.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.ExcelSpliter;
using Beldevo.Formula.Service;
using Beldevo.FormulaService;
using Beldevo.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.Module2015.ReportQuery;
using Beldevo.Module2015.ReportGeneration;
using log4net;
using System;
using System.Windows;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using Beldevo.Module2015.Properties;
using Beldevo.Module2015.ReportTables;
using System.Collections.Concurrent;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace Beldevo.Module2015.SingleTableReport
{
    public class FenXiBiaoTableGenerateHelper
    {
        private static ILog log = log4net.LogManager.GetLogger(typeof(FenXiBiaoTableGenerateHelper));
        /// <summary>
        /// Captures the first run of digits, an underscore and more digits; for example "F4X12_3"
        /// yields "12_3", because the "4" is followed by "X", not "_".
        /// </summary>
        private static Regex schooldifRegex = new Regex(@"(\d+_\d+)");
        /// <summary>
        /// Resolves the table record by its extended name before building the sheet; if the data
        /// access layer or the record is missing, it shows a message box and returns null.
        /// </summary>
        public static GcSpreadSheet GenerateFenXiBiaoSpreadSheet(string dqdm, string tableNameEX, bool shengj, bool shij, bool xianj)
        {
            try
            {
                string BIAOTI2 = string.Empty;
                ModelFXBInfo fxbInfo3 = null;
                IDALFxb dalambfdxb = DALResolver.Instance.Resolve<IDALFxb>();
                if (dalambfdxb != null)
                {
                    fxbInfo3 = dalambfdxb.GetFxbInfoByTableNameEX(tableNameEX);
                }
                if (fxbInfo3 == null)
                {
                    MessageBox.Show("分析表表名错误");
                    return null;
                }
                BIAOTI2 = fxbInfo3.BIAOTI2;

                if (true)
                {
                    // Each resource key is the table name plus a fixed suffix, so table "F4A" uses
                    // "F4Assxml" and "F4Amapping"; if either resource is missing, the method
                    // returns null.
                    string resXMLKey = string.Format("{0}{1}", fxbInfo3.TableName, "ssxml");
                    byte[] excelData3 = (byte[])Resources.ResourceManager.GetObject(resXMLKey);

                    string resMappingKey = string.Format("{0}{1}", fxbInfo3.TableName, "mapping");
                    byte[] excelData4 = (byte[])Resources.ResourceManager.GetObject(resMappingKey);

                    if (excelData3 == null)
                    {
                        return null;
                    }
                    if (excelData4 == null)
                    {
                        return null;
                    }
                    string schoolDif = string.Empty;
                    // Only names starting with F4, F6 or F8, in any letter case, get a
                    // school-difference code; for all other tables it stays empty.
                    if (fxbInfo3.TableName.StartsWith("F4", StringComparison.OrdinalIgnoreCase) || fxbInfo3.TableName.StartsWith("F6", StringComparison.OrdinalIgnoreCase) || fxbInfo3.TableName.StartsWith("F8", StringComparison.OrdinalIgnoreCase))
                    {
                        Match sm = schooldifRegex.Match(fxbInfo3.TableNameEX);
                        // Groups.Count is 2 for this pattern even when nothing matches, and the
                        // group value is then empty, so schoolDif stays empty.
                        if (sm != null && sm.Groups.Count > 1)
                        {
                            schoolDif = sm.Groups[1].Value;
                        }
                    }

                    FxbPresentViewModel viewmodel = new FxbPresentViewModel();
                    GcSpreadSheet gss = new GcSpreadSheet();

                    // The sheet is created above, filled in place by the view model and returned
                    // as the same object.
                    viewmodel.LoadFXBSync(BIAOTI2, gss, schoolDif, shengj, shij, xianj, dqdm, fxbInfo3.TableName, excelData3, excelData4, false);
                    return gss;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a resource that is not a byte array, is logged and
                // returns null.
                log.Error("获取分析表出现错误", ex);
                return null;
            }
        }

        /// <summary>
        /// Follows the same steps as GenerateFenXiBiaoSpreadSheet but takes the record directly and
        /// shows no message box. The view model receives the table name with "_xzhz" appended,
        /// while the resource keys still use the plain name.
        /// </summary>
        public static GcSpreadSheet GenerateFenXiBiaoSpreadSheetXZHZ(string dqdm, ModelFXBInfo fxbInfo, bool shengj, bool shij, bool xianj)
        {
            try
            {
                string BIAOTI2 = string.Empty;
                if (fxbInfo == null)
                {
                    return null;
                }
                BIAOTI2 = fxbInfo.BIAOTI2;
                string resXMLKey = string.Format("{0}{1}", fxbInfo.TableName, "ssxml");
                byte[] excelData3 = (byte[])Resources.ResourceManager.GetObject(resXMLKey);

                string resMappingKey = string.Format("{0}{1}", fxbInfo.TableName, "mapping");
                byte[] excelData4 = (byte[])Resources.ResourceManager.GetObject(resMappingKey);

                if (excelData3 == null)
                {
                    return null;
                }
                if (excelData4 == null)
                {
                    return null;
                }
                string schoolDif = string.Empty;
                if (fxbInfo.TableName.StartsWith("F4", StringComparison.OrdinalIgnoreCase) || fxbInfo.TableName.StartsWith("F6", StringComparison.OrdinalIgnoreCase) || fxbInfo.TableName.StartsWith("F8", StringComparison.OrdinalIgnoreCase))
                {
                    Match sm = schooldifRegex.Match(fxbInfo.TableNameEX);
                    if (sm != null && sm.Groups.Count > 1)
                    {
                        schoolDif = sm.Groups[1].Value;
                    }
                }

                FxbPresentViewModel viewmodel = new FxbPresentViewModel();
                GcSpreadSheet gss = new GcSpreadSheet();

                viewmodel.LoadFXBSync(BIAOTI2, gss, schoolDif, shengj, shij, xianj, dqdm, fxbInfo.TableName + "_xzhz", excelData3, excelData4, false);
                return gss;
            }
            catch (Exception ex)
            {
                log.Error("获取分析表出现错误", ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the view model's DataTable for the given name and code; any exception, such as a
        /// null DBName, returns null without logging.
        /// </summary>
        public static System.Data.DataTable GenerateFenXiBiaoDataTable(string dqdm, string DBName, string schooldif)
        {
            try
            {
                string schooldifN = "";
                // For F4 and F6 names, every "F" is removed from the code, so "F12_3" becomes
                // "12_3"; any other name, F8 included, gets an empty code.
                if (DBName.ToUpper().StartsWith("F4"))
                {
                    schooldifN = schooldif.Replace("F", "");
                }
                else if (DBName.ToUpper().StartsWith("F6"))
                {
                    schooldifN = schooldif.Replace("F", "");
                }
                FxbPresentViewModel viewmodel = new FxbPresentViewModel();
                return viewmodel.LoadFXBDataTableFromFXB(dqdm, DBName, schooldifN);
            }
            catch
            {
                return null;
            }
        }
    }
}
