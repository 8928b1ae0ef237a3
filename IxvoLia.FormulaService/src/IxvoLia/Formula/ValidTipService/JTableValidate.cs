/*
 * Runs the configured formula checks on one unit's tables and stores the resulting tips. Validate
 * drops empty tables and fetches the formulas for the remaining table names. It may split the data
 * into one set per zxxcfxxlb value, chosen by tableSetting.XXLBDM, and runs each enabled formula
 * on each set. Every tip goes into _validTip, and any failing tip clears ValidateResult. The save
 * methods either write the tips through IDALValidTip or append the failing ones to a shared
 * tab-separated file. SaveCvsToDb later bulk-loads that file and copies it from a temp table.
 * Those file paths use static members set by Initial, so Initial must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Beldevo;
using Beldevo.Model;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.DataHelper;
using static IxvoLia.DataAccess.SqlHelper;
using IxvoLia.DataAccess.ValidTip;
using IxvoLia.Formula.FormulaService;
using IxvoLia.Formula.Service;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Unity;
using log4net;
using System.IO;

namespace IxvoLia.Formula.ValidTipService
{
    public class JTableValidate
    {
        /// <summary>
        /// One logger shared by every instance.
        /// </summary>
        private static readonly ILog Loger = LogManager.GetLogger("JTableValidate");

        private JTableFormulaManagerBase _jTableFormulaManager;
        /// <summary>
        /// Holds the tips from the latest Validate call. Each call clears it, so the save methods
        /// must run before the next Validate.
        /// </summary>
        private List<ModelValidtip> _validTip;

        /// <summary>
        /// 学校信息
        /// </summary>
        private JTableSetting tableSetting;
        /// <summary>
        /// Starts each run as true and is only ever set to false during that run.
        /// </summary>
        private bool ValidateResult = true;
        private List<string> TableNames = new List<string>();
        /// <summary>
        /// Static and shared by all instances. Writes to it are serialized by the obj lock.
        /// </summary>
        private static FileDataWriter FileDataWriter;
        /// <summary>
        /// Empty table with the temp-table columns, set by Initial. Each CSV save clones its
        /// schema.
        /// </summary>
        private static DataTable DataTableTemplate;
        /// <summary>
        /// Property accessors of ModelValidtip, in the order the names are listed in Initial.
        /// </summary>
        private static List<PropertyInfo> PropertyInfoList;
        private IDALValidTip IDALValidTip = null;
        /// <summary>
        /// Lock object that keeps concurrent CSV saves from interleaving in the shared file.
        /// </summary>
        private static Object obj = new object();
        /// <summary>
        ///     构造函数
        /// </summary>
        public JTableValidate()
        {
            _jTableFormulaManager = new JTableFormulaManager();
            _validTip = new List<ModelValidtip>();
            TableNames = new List<string>();
            // IDALValidTip is resolved once per instance.
            IDALValidTip = DALResolver.Instance.Resolve<IDALValidTip>();
        }

        /// <summary>
        ///     获取验证提示集合
        ///     void Validate(DataSet dataSetall, JTableSetting tableSetting)需要先调用
        /// </summary>
        /// <returns></returns>
        public List<ModelValidtip> GetModelValidtipList()
        {
            // Returns the live list, not a copy, so the next Validate empties it.
            return _validTip;
        }

        /// <summary>
        ///     验证指定ds
        /// </summary>
        /// <param name="dataSetall"></param>
        /// <param name="tableSetting"></param>
        public bool Validate(DataSet dataSetall, JTableSetting _tableSetting, int split)
        {
            if (_tableSetting == null)
            {
                // Thrown before any instance state changes.
                throw new NullReferenceException("学校信息为空！");
            }
            // With no table no formula runs: the previous run's tips are dropped and this school's
            // setting kept, so a save clears this school's tips, and the result is true.
            if (dataSetall == null || dataSetall.Tables == null || dataSetall.Tables.Count == 0)
            {
                _validTip.Clear();
                this.tableSetting = _tableSetting;
                return ValidateResult = true;
            }
            _validTip.Clear();
            TableNames.Clear();
            ValidateResult = true;
            this.tableSetting = _tableSetting;

            ValidateResult = true;
            List<string> emptyTables = new List<string>();

            // Empty tables are collected first and removed after the loop, because removing them
            // while enumerating dataSetall.Tables would change the collection being iterated.
            foreach (DataTable dt in dataSetall.Tables)
            {
                if (dt.Rows.Count == 0)
                {
                    emptyTables.Add(dt.TableName);
                    continue;
                }
                TableNames.Add(dt.TableName);
            }

            foreach (string tableName in emptyTables)
            {
                // This modifies the caller's DataSet: its empty tables are gone after Validate.
                dataSetall.Tables.Remove(tableName);
            }

            // Only the names of non-empty tables are passed, so formulas on empty tables are not
            // fetched.
            List<ModelFormulaItem> mulList = _jTableFormulaManager.GetModelFormulaItemsByTableNames(TableNames);

            _validTip.Clear();
            List<DataSet> dss = new List<DataSet>();
            if (split == SplitCommentInt.SplitNo)
            {
                dss.Add(dataSetall);
            }
            else
            {
                // Each case builds one filtered copy per listed zxxcfxxlb value. For example,
                // XXLBDM 414 gives three sets, filtered on 414, 61 and 413. Any other code runs on
                // the whole set unsplit.
                switch (this.tableSetting.XXLBDM)
                {
                    case 415:
                        {
                            string a = 415.ToString();
                            DataSet dss415 = GetDataSet(dataSetall, a);
                            dss.Add(dss415);

                            a = 61.ToString();
                            DataSet dss61 = GetDataSet(dataSetall, a);
                            dss.Add(dss61);

                            a = 413.ToString();
                            DataSet dss413 = GetDataSet(dataSetall, a);
                            dss.Add(dss413);

                            a = 411.ToString();
                            DataSet dss411 = GetDataSet(dataSetall, a);
                            dss.Add(dss411);
                            break;
                        }
                    case 414:
                        {
                            string a = 414.ToString();
                            DataSet dss414 = GetDataSet(dataSetall, a);
                            dss.Add(dss414);

                            a = 61.ToString();
                            DataSet dss61 = GetDataSet(dataSetall, a);
                            dss.Add(dss61);

                            a = 413.ToString();
                            DataSet dss413 = GetDataSet(dataSetall, a);
                            dss.Add(dss413);
                            break;
                        }
                    case 412:
                        {
                            string a = 412.ToString();
                            DataSet dss412 = GetDataSet(dataSetall, a);
                            dss.Add(dss412);

                            a = 413.ToString();
                            DataSet dss413 = GetDataSet(dataSetall, a);
                            dss.Add(dss413);

                            a = 411.ToString();
                            DataSet dss411 = GetDataSet(dataSetall, a);
                            dss.Add(dss411);
                            break;
                        }
                    default:
                        dss.Add(dataSetall);
                        break;
                }
            }
            // Formulas form the outer loop and data sets the inner one, so the tips are grouped by
            // formula.
            foreach (ModelFormulaItem Mitem in mulList)
            {
                // Formulas the check screen switched off (CanRun) are not run.
                if (!Mitem.CanRun) continue;
                foreach (DataSet ds in dss)
                {
                    // A RunType3 formula with a gjcf table runs once, using the gjcf from row 0.
                    // If that table is missing or empty in this set, the set is skipped. Without a
                    // gjcf table, gjcf stays 0.
                    if (Mitem.RunType == FormulaCommenInt.RunType3)
                    {
                        short gjcf = 0;
                        if (Mitem.HasJTableGjcf)
                        {
                            DataTable dt = ds.Tables[Mitem.JTableGjcfName];
                            if (dt == null || dt.Rows.Count == 0) continue;
                            gjcf = dt.Achieve<short>(0, "gjcf");
                        }
                        ValidateFormula(tableSetting, split, Mitem, ds, gjcf);
                    }
                    else if (Mitem.HasJTableGjcf)
                    {
                        // Every other formula that has a gjcf table runs once per row of that
                        // table.
                        gjcfTableValidate(split, Mitem, ds, Mitem.JTableGjcfName);
                    }
                    else
                    {
                        ValidateFormula(tableSetting, split, Mitem, ds);
                    }
                }
            }
            return ValidateResult;
        }

        private void gjcfTableValidate(int split, ModelFormulaItem Mitem, DataSet ds, string tablename)
        {
            // The table is removed and then re-added, so it moves to the end of ds.Tables; a
            // missing table skips the formula.
            DataTable gjcfdt = ds.Tables[tablename];
            if (gjcfdt == null)
            {
                return;
            }
            // The original is taken out so a single-row copy with the same name can be added,
            // because a DataSet rejects two tables with one name.
            ds.Tables.Remove(gjcfdt);
            for (int i = 0; i < gjcfdt.Rows.Count; i++)
            {
                // Clone copies only the schema, and ImportRow then adds just row i. Each formula
                // run therefore sees one gjcf row.
                DataTable dt2 = gjcfdt.Clone();
                dt2.ImportRow(gjcfdt.Rows[i]);
                short gjcf = gjcfdt.Achieve<short>(i, "gjcf");
                ds.Tables.Add(dt2);
                ValidateFormula(tableSetting, split, Mitem, ds, gjcf);
                // The single-row copy is removed before the next row's copy is added under the
                // same name.
                ds.Tables.Remove(dt2);
            }
            ds.Tables.Add(gjcfdt);
        }

        private void ValidateFormula(JTableSetting tableSetting, int split, ModelFormulaItem Mitem, DataSet ds, short gjcf = 0)
        {
            FormulaAction formulaAction;
            try
            {
                // The factory picks the action type from RunType. InitialDate must receive the
                // data before Validate is called.
                formulaAction = FormulaActionFactory.CreateFormulaAction(Mitem.RunType);
                formulaAction.InitialDate(ds, tableSetting, Mitem, split);
                ModelValidtip mv = formulaAction.Validate();
                // The gjcf is stamped on the tip after validation. It is 0 when the formula has no
                // gjcf table.
                mv.GJCF = gjcf;
                _validTip.Add(mv);
                if (!mv.Check)
                {
                    // A single failing tip makes the whole run return false.
                    ValidateResult = false;
                }
            }
            catch (Exception exc)
            {
                // Logs the formula's ID and text, then rethrows. One failing formula stops the
                // run, and the tips gathered so far stay in _validTip.
                Loger.DebugFormat("运行公式失败：ID{0} {1}", Mitem.FormulaID, Mitem.Formula);
                Loger.Debug(exc);
                throw;
            }
        }

        DataSet GetDataSet(DataSet dataSet, string filter)
		{
			// For example, "413" becomes "zxxcfxxlb=413". Every table in the set must have that
			// column, or Select throws.
			filter = "zxxcfxxlb=" + filter;
			DataSet ds = new DataSet();
			for (int i = 0; i < dataSet.Tables.Count; i++)
			{
				DataTable dt = new DataTable();
				// Clone copies the columns but no rows. The matching rows are imported below.
				dt = dataSet.Tables[i].Clone();
				dt.TableName = dataSet.Tables[i].TableName;
				DataRow[] drs = dataSet.Tables[i].Select(filter);
				for (int j = 0; j < drs.Length; j++)
				{
					dt.ImportRow(drs[j]);
				}
				// Tables with no matching rows are still added, empty, so every filtered set has
				// the same table names.
				ds.Tables.Add(dt);
			}


			return ds;
		}
        /// <summary>
        ///     保存到验证提示表
        /// </summary>
        /// <returns></returns>
        public bool SaveModelValidtipList()
        {
            bool a = true;
            // With tips, they are written through UpdateModelValidtipList. With none, the unit's
            // stored tips are deleted by DWDM, and the result stays true.
            if (_validTip.Count > 0)
            {
                a = IDALValidTip.UpdateModelValidtipList(_validTip);
            }
            else if (tableSetting != null && !string.IsNullOrEmpty(tableSetting.DWDM))
            {
                IDALValidTip.DeleteByDWDM(tableSetting.DWDM);
            }
            return a;
        }

        public bool SaveModelValidtipListToCvs()
        {
            // Becomes false when any failing tip has no stored previous content, or when that
            // content is shorter than 4 characters.
            bool isBask = true;
            //获取模板列


            DataTable dt = DataTableTemplate.Clone();
            DataTable dtoldTipContent = IDALValidTip.GetDateHaseTipContentByDWDM(tableSetting.DWDM);

            //为原验证提示构建查询字典
            Dictionary<string, DataRow> oldTipMap = new Dictionary<string, DataRow>();
            if (dtoldTipContent != null)
            {
                foreach (DataRow dr in dtoldTipContent.Rows)
                {
                    //获取主键
                    string DWDM = dr["DWDM"].ToString();
                    string FormulaID = dr["FormulaID"].ToString();
                    string ZXXCFXXLB = dr["ZXXCFXXLB"].ToString();
                    string Reserved = dr["Reserved"].ToString();
                    string GJCF = dr["GJCF"].ToString();
                    // The key is the five values joined without separators. For example, DWDM
                    // "100", FormulaID "7", ZXXCFXXLB "413", Reserved "0" and GJCF "0" give
                    // "100741300". Two rows with the same key make Add throw.
                    string Key = DWDM + FormulaID + ZXXCFXXLB + Reserved + GJCF;
                    oldTipMap.Add(Key, dr);
                }
            }

            foreach (ModelValidtip item in _validTip)
            {
                if (!item.Check) //未通过，保存验证提示表
                {
                    bool IsGetOldContent = false;
                    //原验证提示不为空，且包含ModelAuditAndValidtip
                    if (dtoldTipContent != null)
                    {
                        // Built the same way as the stored keys, so ToString of the numeric fields
                        // must give the same text that is held in the database.
                        string key = item.DWDM + item.FormulaID + item.ZXXCFXXLB.ToString() + item.Reserved.ToString() + item.GJCF.ToString();
                        if (oldTipMap.Keys.Contains(key))
                        {
                            string TipContent_Old = oldTipMap[key]["tipContent"].ToString(); //原验证提示
                            // The stored content replaces the freshly computed TipContent of this
                            // tip.
                            item.TipContent = TipContent_Old;
                            IsGetOldContent = true;
                            if (item.TipContent.Length < 4) //内容为空
                            {
                                isBask = false;
                            }
                        }
                    }

                    if (!IsGetOldContent)
                    {
                        isBask = false;
                    }

                    // The row's columns are addressed by property name, so every name in
                    // PropertyInfoList must be a column of the template.
                    DataRow dr = dt.NewRow();

                    PropertyInfoList.ForEach(
                    (p) =>
                    {
                        dr[p.Name] = p.GetValue(item, null);
                    });
                    dt.Rows.Add(dr);
                }
            }
            lock (obj)
            {
                // Only the failing tips reach the file. Passing tips are not written.
                FileDataWriter.WriteAuto(dt);
            }
            return isBask;
        }

        /// <summary>
        ///     必须先调用该方法ValidAndSaveModelValidtipList
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="tableSetting"></param>
        public bool ValidateAndSaveModelValidtipList(DataSet dataSet, JTableSetting tableSetting, int split)
        {
            try
            {
                // Validate's result is not returned. The caller gets the save result only.
                Validate(dataSet, tableSetting, split);
                return SaveModelValidtipList();
            }
            catch (Exception ex)
            {
                Loger.Debug(ex);
                throw;
            }
        }

        /// <summary>
        ///     验证行集合（表名 → 该表的行），如集中校验取出的一个单位的数据
        /// </summary>
        public bool ValidateAndSaveModelValidtipList(Dictionary<string, List<DataRow>> dataRows, JTableSetting tableSetting, int split)
        {
            // Units whose row lists are empty contribute no table. A unit with no rows reaches
            // Validate's empty branch, and its stored tips are then deleted.
            return ValidateAndSaveModelValidtipList(ToDataSet(dataRows), tableSetting, split);
        }

        /// <summary>
        ///     带上年数据验证：上年的表（基表对比设置取出）并入数据集，引用它们的公式一并运行
        /// </summary>
        public bool ValidateAndSaveModelValidtipList(DataSet dataSet, DataSet lastDataSet, JTableSetting tableSetting, int split)
        {
            // Tables from the previous year are added only when the current set lacks that name,
            // so current data wins. Copy leaves lastDataSet unchanged.
            foreach (DataTable table in lastDataSet.Tables)
            {
                if (!dataSet.Tables.Contains(table.TableName))
                {
                    dataSet.Tables.Add(table.Copy());
                }
            }
            return ValidateAndSaveModelValidtipList(dataSet, tableSetting, split);
        }

        /// <summary>
        ///     临时校验：不写验证提示表，未通过的提示加入 ValidateTempCheckDatas
        /// </summary>
        public bool ValidateTempCheck(Dictionary<string, List<DataRow>> dataRows, JTableSetting tableSetting, int split)
        {
            DataSet dataSet = ToDataSet(dataRows);
            // A unit without rows adds no tips.
            if (dataSet.Tables.Count == 0)
            {
                // Returns before Validate, so _validTip and tableSetting keep their earlier
                // contents.
                return true;
            }
            bool result = Validate(dataSet, tableSetting, split);
            // A single shared list, fed by every checking task.
            List<ModelValidtip> tips = Beldevo.Year_2017_Rep.FormulaService.FormulaService.ValidateTempCheckDatas.Instance.ModelModelValidtipList;
            // Several check tasks add to the shared list at once.
            lock (tips)
            {
                // Only the failing tips are added.
                tips.AddRange(_validTip.Where(t => !t.Check));
            }
            return result;
        }

        private static DataSet ToDataSet(Dictionary<string, List<DataRow>> dataRows)
        {
            DataSet ds = new DataSet();
            foreach (KeyValuePair<string, List<DataRow>> item in dataRows)
            {
                if (item.Value == null || item.Value.Count == 0)
                {
                    continue;
                }
                // The schema comes from the first row's table, and the table is renamed to the
                // dictionary key. All rows in the list are imported into this one table.
                DataTable dt = item.Value[0].Table.Clone();
                dt.TableName = item.Key;
                foreach (DataRow row in item.Value)
                {
                    dt.ImportRow(row);
                }
                ds.Tables.Add(dt);
            }
            return ds;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public static void Initial()
        {

            // Each call makes a new file under CommonApplicationData\Beldevo with a GUID name and
            // tab as the separator. It replaces the writer for all instances.
            FileDataWriter = new FileDataWriter(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Beldevo", string.Format("{0}.csv", System.Guid.NewGuid().ToString())), "\t");


            Type type = typeof(ModelValidtip);
            PropertyInfoList = new List<PropertyInfo>();
            string[] properNames = new string[] { 
                    "DWDM",  
                    "ZXXCFXXLB",  
                    "GJCF",  
                    "Reserved",  
                    "FormulaID",  
                    "DWOption",  
                    "DQDM",  
                    "Formula",  
                    "FType",  
                    "JBDM",  
                    "TipContent",  
                    "Fresult",  
                    "DYOption",  
                    "ERRORINFO",  
                    "CELLField"
                 };
            // The order of the names fixes the order in which property values are copied into each
            // CSV row.
            foreach (string p in properNames)
            {
                PropertyInfo pInfo = type.GetProperty(p);
                PropertyInfoList.Add(pInfo);
            }


            IDALValidTip IDALValidTip = DALResolver.Instance.Resolve<IDALValidTip>();
            //创建Table
            IDALValidTip.CreateVaildTipTemp();

            // 获取table的列
            DataTableTemplate = IDALValidTip.GetDatTable();
            DataTableTemplate.TableName = "validtiptemp";
            Loger.Debug("初始化数据完成！");


        }

        public bool ValidateAndSaveModelValidtipListCvs(DataSet dataSet, JTableSetting tableSetting, int split)
        {
            try
            {
                Validate(dataSet, tableSetting, split);
                return SaveModelValidtipListToCvs();
            }
            catch (Exception ex)
            {
                Loger.Debug(ex);
                throw;
            }
        }

        public static void SaveCvsToDb(string dwdm, string dqdm, List<string> vaildateRange = null)
        {
            // The writer is flushed and closed before the bulk copy, so the file on disk is
            // complete when it is loaded.
            FileDataWriter.Flush();
            FileDataWriter.Close();
            DataBaseHelper.WriteDataBySqlBulkCopy(FileDataWriter.FilePath, "\t");
            IDALValidTip IDALValidTip = DALResolver.Instance.Resolve<IDALValidTip>();

            // When dwdm is given, only that unit's tips are deleted. Otherwise the deletion is by
            // dqdm, limited by vaildateRange.
            if (!string.IsNullOrEmpty(dwdm))
            {
                IDALValidTip.Delete(null, dwdm, "");//先删除原来的  
            }
            else
            {
                IDALValidTip.DeleteByDQDM(null, dqdm, vaildateRange, "");
            }
            // The copy from the temp table runs after the delete, so the new tips replace the old
            // ones rather than joining them.
            IDALValidTip.CopyDataFromTemp();
            // After the file is removed, FilePath still names the deleted file until Initial runs
            // again.
            ClearCvsFile();
            Loger.Debug("保存cvs到数据库完成！");
        }

        private static void ClearCvsFile()
        {
            try
            {
                if (File.Exists(FileDataWriter.FilePath))
                    File.Delete(FileDataWriter.FilePath);
            }
            catch (Exception e)
            {
                // A failed delete is only logged, and SaveCvsToDb still completes.
                Loger.Debug(e);
            }
        }
    }
}
