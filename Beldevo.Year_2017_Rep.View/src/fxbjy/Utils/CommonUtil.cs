/*
 * Checks report figures region by region and stores each figure that fails as a check record. The
 * check definitions come from a grouping workbook. The jyvalue overloads cache it in xlsxTable,
 * and it is grouped by its tablename column. For a matching group, the rows of one data table are
 * read. getBiaoZhunCha gives a mean and sample standard deviation for each row, and each figure is
 * then classed as an increase, a decrease or in range, with an optional percent range taken from
 * JTableSettingHelper. Failing figures are inserted, replaced or updated through IDALFxbjy, while
 * passing figures have their stored record removed. jyHandValue later brings stored records back
 * in line with current figures, and setSortValue, getLevel and getTableName derive sort keys,
 * level flags and trimmed names.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using Beldevo.Year_2017_Rep.DataAccess.Fxbjy;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using IxvoLia.JTableLib;
using JTableSettingHelper = Beldevo.Year_2017_Rep.View.jblr.JTableSettingHelper;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using IxvoLia.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;

namespace Beldevo.Year_2017_Rep.View.fxbjy.Utils
{
    /// <summary>
    /// Holds no instance state. The only shared state is the static xlsxTable cache and the
    /// isHandJy guard, and both last for the whole process.
    /// </summary>
    public static class CommonUtil
    {
        /// <summary>
        /// 校验是否通过
        /// </summary>
        /// <param name="jyList"></param>
        /// <param name="tableName"></param>
        /// <param name="xuhao"></param>
        /// <returns></returns>
        public static Boolean isJY(List<GenericKV<string, string, string, string, string, string, string, string, string>> jyList, string tableName, String xuhao)
        {
            // Key1 is compared with the table name and Key5 with the item number, both ignoring
            // case through ToUpper, and the first match ends the scan. An empty list gives false.
            // A null key or argument throws NullReferenceException.
            foreach (GenericKV<string, string, string, string, string, string, string, string, string> kv in jyList)
            {
                if (kv.Key1.ToUpper() == tableName.ToUpper() && kv.Key5.ToUpper() == xuhao.ToUpper())
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Collects the Key5 item number of every entry whose Key1 matches the table name, ignoring
        /// case. The numbers come back upper-cased, in list order and with duplicates kept, so
        /// callers that compare against them must upper-case their own values.
        /// </summary>
        public static List<string> getJYXuhaoList(List<GenericKV<string, string, string, string, string, string, string, string, string>> jyList, String tableName)
        {
            List<string> result = new List<string>();
            foreach (GenericKV<string, string, string, string, string, string, string, string, string> kv in jyList)
            {
                if (kv.Key1.ToUpper() == tableName.ToUpper())
                {
                    result.Add(kv.Key5.ToUpper());
                }
            }
            return result;
        }

        /// <summary>
        /// 获取数据包中计页附注校验信息指标校验信息
        /// </summary>
        /// <returns></returns>
        public static Hashtable getJYTable()
        {
            // Keys are the full file paths from Directory.GetFiles, so they are distinct and
            // Hashtable.Add never meets a duplicate. Each value is the first sheet (index 0) of
            // one workbook, read as a DataTable.
            Hashtable jytable = new Hashtable();
            // The path is resolved against the application base directory, not the working
            // directory. Directory.GetFiles throws DirectoryNotFoundException if the folder is
            // absent.
            String basePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileData/2017/fxbjy/");
            // Only names that start with fxbjy_ and end in .xlsx are loaded. An empty folder gives
            // an empty table.
            String[] files = Directory.GetFiles(basePath, "fxbjy_*.xlsx");
            String path = string.Empty;
            foreach (String file in files)
            {
                System.Data.DataTable dtb = GemBoxExcelHelper.ExportToDatatable(file, 0);
                jytable.Add((Object)file, (Object)dtb);
            }
            return jytable;
        }

        /// <summary>
        /// 获取列名
        /// </summary>
        /// <param name="xuhao"></param>
        /// <returns></returns>
        private static String getColumnName(int xuhao)
        {
            string result = string.Empty;
            // Single-digit numbers are padded to two digits so the names line up with the data
            // columns: 5 gives "f05" and 12 gives "f12". Negative input fails the range test and
            // takes the plain format, so -1 gives "f-1".
            if (xuhao < 10 && xuhao >= 0)
            {
                result = string.Format("f0{0}", xuhao);
            }
            else
            {
                result = string.Format("f{0}", xuhao);
            }
            return result;
        }

        /// <summary>
        /// First sheet of fxbzbgroup.xlsx. Either jyvalue overload loads it on first use and both
        /// reuse it for the life of the process, so later edits to the file are not seen by them.
        /// SingleTableCheck reads its own fresh copy instead.
        /// </summary>
        private static System.Data.DataTable xlsxTable;
        /// <summary>
        /// Re-entry guard for jyHandValue. It is set at the start and cleared when the run ends,
        /// also after an exception.
        /// </summary>
        private static Boolean isHandJy = false;

        /// <summary>
        /// 计页附注校验,主要用来保存单个校验项
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="tableName">计页附注数据表名称</param>
        /// <param name="xuhao">序号</param>
        /// <param name="lastvalue">期初值</param>
        /// <param name="currentvalue">期末值</param>
        /// <param name="zengjian">增减额</param>
        /// <returns></returns>
        public static ModelFXBCheck jyvalue(string dqdm, string dqmc, string tableName, String xuhao, string lastvalue, string currentvalue, string zengjian, Hashtable jytable, string fxbname, string tablenameEX)
        {

            //校验只检查期末数,因此,如果是期初数直接返回
            int c = Convert.ToInt32(xuhao.Replace("f", ""));
            // Only item numbers divisible by 3 are checked. For example, "f06" gives 6 and goes
            // on, while "f05" gives 5 and returns null. What remains after every "f" is removed
            // must parse as Int32, or Convert.ToInt32 throws FormatException.
            if (c % 3 != 0)
            {
                return null;
            }
            //校验只针对同期数据,方便数据累计
            String basePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileData/2017/fxbjy/fxbzbgroup.xlsx");
            // Loads the grouping workbook only once and keeps it in the static cache that the
            // other jyvalue overload also uses.
            if (xlsxTable == null)
            {
                xlsxTable = GemBoxExcelHelper.ExportToDatatable(basePath, 0);
            }
            // Each group holds the workbook rows of one table, with xuhao, zhibiao and related
            // columns. The whole group feeds the statistics for that table.
            var query = from t in xlsxTable.AsEnumerable()
                        group t by t.Field<string>("tablename");

            // A workbook with no rows gives no groups, and the method returns null before any
            // database access.
            if (query == null || query.Count() <= 0)
            {
                return null;
            }
            // The table metadata maps the extended name used in the workbook to the base table
            // that holds the figures.
            IDALFxb jdal = DALResolver.Instance.Resolve<IDALFxb>();
            ObservableCollection<ModelFXBInfo> groups = jdal.Select();

            IDALFxbjy iDalFxbjy = DALResolver.Instance.Resolve<IDALFxbjy>();

            IDALRegion iDalRegion = DALResolver.Instance.Resolve<IDALRegion>();

            foreach (var group in query)
            {

                if (groups != null)
                {
                    // Only the group whose key equals tablenameEX in lower case is processed.
                    // Workbook keys are compared as stored, so they must be lower case to match.
                    List<DataRow> list = group.ToList<DataRow>();
                    String currentTableName = group.Key;
                    //eg:fxbname--->f2_1_2_1_x_5_4行为人民币
                    //////获取的时候,1.获取计页附注区域的数据,一个regioninfo为计算单位,获取一个表,比如f2_1_2_1_x_5_4--->获取一个表里面的数据,计算标准差
                    //////结束,一个标准差计算完成,2.获取该表的子集，比如f2_1_2_1_x_5_4_1,子集取数不受标准层影响
                    if (group.Key.Equals(tablenameEX.ToLower()))
                    {
                        // Finds the metadata entry whose TableNameEX equals the upper-cased key
                        // and takes its lower-cased TableName. An entry must exist: FirstOrDefault
                        // returns null otherwise, and reading TableName then throws
                        // NullReferenceException.
                        currentTableName = groups.FirstOrDefault(model => model.TableNameEX.Equals(currentTableName.ToUpper())).TableName.ToLower();
                        DataTable dtb = null;
                        // For the base table "f5", the query also passes the key with every "f"
                        // removed, and currentTableName then goes back to the extended key. Other
                        // tables are read by base name and region only.
                        if (currentTableName.Equals("f5"))
                        {
                            dtb = iDalFxbjy.SelectDataByTableName(currentTableName, dqdm, group.Key.Replace("f", ""));
                            currentTableName = group.Key;
                        }
                        else
                        {
                            dtb = iDalFxbjy.SelectDataByTableName(currentTableName, dqdm);
                        }
                        // Each data row holds one region's figures. The statistics and every check
                        // below are computed per row, across that row's own columns.
                        foreach (DataRow row in dtb.Rows)
                        {
                            ModelRegionInfo regioninfo = iDalRegion.Select(row["dqdm"].ToString(), true, "regioninfo", "");
                            // Rows with no region record, or with region code "00", are not
                            // checked.
                            if (regioninfo != null && !regioninfo.DQDM.Equals("00"))
                            {
                                // Per-region range settings. An entry that matches on Key1, Key2,
                                // Key3 and Key5 supplies a percent range in Key6.
                                var regioninfolist = JTableSettingHelper.Instance.getFxbJYInfoList(regioninfo.DQDM);
                                // getBiaoZhunCha sets average by reference, and with stdCha it
                                // forms the band from average minus stdCha to average plus stdCha.
                                // Example: figures 10, 20 and 30 give average 20 and stdCha 10, so
                                // the band runs from 10 to 30.
                                double average = 0;
                                //上级代码为标准层代码的数据才参加计算任何一张财报附注都不是全国汇总数
                                //为这次计算的参考数据
                                //取出所有数据,判断 xuhao,而不要来一列处理一列,这样会使没有校验的数据出错
                                double stdCha = getBiaoZhunCha(row, list, ref average);
                                foreach (DataRow dr in list)
                                {
                                    //从xlsx文件中寻找标准差 N sN sNxn(3,6N,1)
                                    //N是指每个地区的建议上下浮动幅度
                                    String[] xuhaoStr = dr["xuhao"].ToString().Split('_');
                                    // Workbook item numbers are separated by underscores, and the
                                    // last part names the data column. Entries with no underscore
                                    // are skipped.
                                    if (xuhaoStr != null && xuhaoStr.Count() >= 2)
                                    {
                                        // Only the workbook entry for the requested item is
                                        // checked. If no entry matches, the loops end and the
                                        // method returns null.
                                        if (xuhaoStr[xuhaoStr.Length - 1].Equals(xuhao))
                                        {
                                            #region 单值校验
                                            //不要填写计算公式,因为调用没有期初数,没有办法计算
                                            int position = Convert.ToInt32(xuhao.Replace("f", ""));
                                            // column is the item's number minus one and lastColumn
                                            // is the number minus two. Example: xuhao "f06" gives
                                            // position 6, column "f05" and lastColumn "f04", while
                                            // the checked figure itself comes from column "f06".
                                            String column = getColumnName(position - 1);
                                            String lastColumn = getColumnName(position - 2);
                                            String zhibiao = dr["zhibiao"].ToString();
                                            //取得所有地区的这个值
                                            double currentValue = 0;
                                            // A null checked figure counts as 0 here, while null
                                            // neighbouring cells become -999999 below, so the two
                                            // cases go down different branches.
                                            if (row[xuhao] != DBNull.Value)
                                            {
                                                currentValue = Convert.ToDouble(row[xuhao]);
                                            }
                                            double biaozhunBig = average + stdCha;
                                            double biaozhunSmall = average - stdCha;
                                            ChangeType change = null;
                                            double last = 0;
                                            double current = 0;
                                            if (row[lastColumn] != DBNull.Value)
                                            {
                                                last = Convert.ToDouble(row[lastColumn]);
                                            }
                                            else
                                            {
                                                // -999999 marks a missing value. The first rule
                                                // below treats it like 0 for the earlier column and
                                                // like absence for the later column.
                                                last = -999999;
                                            }
                                            if (row[column] != DBNull.Value)
                                            {
                                                current = Convert.ToDouble(row[column]);
                                            }
                                            else
                                            {
                                                current = -999999;
                                            }
                                            // The branches run in order and the first match wins.
                                            // First, a neighbour going from 0 or missing to a
                                            // present non-zero value is an Increase, whatever the
                                            // checked figure is. Next, a negative figure is a
                                            // Decrease. Then a positive figure on or beyond a band
                                            // edge is an Increase. With a band of 80 to 120, the
                                            // figures 125 and 120 are flagged and 100 is not.
                                            Boolean isValid = false;
                                            //方式1:根据期初数和期末数进行判断
                                            if ((last == 0 || last == -999999) && ((current != 0) && current != -999999))
                                            {
                                                change = ChangeType.Increase;
                                            }
                                            //方式2:根据标准差进行判断
                                            //有两种情况:第一种:确值不应该为负数
                                            //第二种:根据标准差进行浮动判断
                                            else if (currentValue < 0 && (currentValue != -999999))
                                            {
                                                change = ChangeType.Decrease;
                                            }
                                            else if (currentValue > 0 && (currentValue >= biaozhunBig || currentValue <= biaozhunSmall))
                                            {
                                                change = ChangeType.Increase;
                                            }
                                            else if (currentValue == -999999)
                                            {
                                                // A stored -999999 in the checked column leaves the
                                                // item unchecked: nothing is written, deleted or
                                                // returned, and the loop moves on to the next
                                                // region.
                                                continue;
                                            }
                                            else
                                            {
                                                // A figure inside the band can still fail the
                                                // per-region percent range, and that is the only way
                                                // it becomes invalid from this branch.
                                                isValid = true;
                                                if (regioninfolist != null && currentValue != -999999)
                                                {
                                                    // Matches on the extended table name, the report
                                                    // name, the indicator and the item. When several
                                                    // entries match, the first is used.
                                                    var result = regioninfolist.Where(a => a.Key1.Equals(tablenameEX) && a.Key2.Equals(fxbname) && a.Key3.Equals(zhibiao) && a.Key5.Equals(xuhao));
                                                    if (result != null && result.Count() > 0)
                                                    {
                                                        GenericKV<string, string, string, string, string, string, string, string, string> info = result.ToList()[0];
                                                        // Key6 is read as "(low,high)" after brackets and
                                                        // percent signs are stripped. Example: "(5,20%)"
                                                        // becomes 5 and 20, so the allowed range is 0.05 to
                                                        // 0.20. Each bound must be a whole number within
                                                        // Int16 range or Convert.ToInt16 throws. A value
                                                        // without exactly one comma is ignored.
                                                        string[] values = info.Key6.Replace("(", "").Replace(")", "").Replace("%", "").Split(',');
                                                        if (values != null && values.Count() == 2)
                                                        {
                                                            double v1 = 0.01 * Convert.ToInt16(values[0]);
                                                            double v2 = 0.01 * Convert.ToInt16(values[1]);
                                                            if (currentValue < v1 || currentValue > v2)
                                                            {
                                                                isValid = false;
                                                                change = ChangeType.Increase;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            //////////////////////////////////////////////保存
                                            ModelFXBCheck kv = new ModelFXBCheck()
                                            {
                                                LastNum = last,
                                                CurrentNum = current,
                                                ZENGJIAN = currentValue,
                                                DQDM = regioninfo.DQDM,
                                                DQMC = regioninfo.DQMC,
                                                FXBZB = zhibiao,
                                                FXBDM = tablenameEX,
                                                ChangType = change,
                                                XuHao = xuhao,
                                                FXBName = fxbname,
                                                TJZJ = 0,
                                                TableNameEx = tablenameEX,
                                                IsValid = 1,//正常值
                                                Lsjbdm = row["lsjbdm"] != DBNull.Value ? Convert.ToInt32(row["lsjbdm"]) : 3
                                            };
                                            // The new record starts with IsValid 1 and TJZJ 0.
                                            // Lsjbdm defaults to 3 when the row has none, and that
                                            // level is part of the lookup key used next.
                                            // setSortValue fills Sort before anything is saved.
                                            setSortValue(kv);//设置排序码
                                            // Fetches the stored record for this region, item,
                                            // FXBDM and level. Whether it exists decides between
                                            // delete, insert, replace and update.
                                            ModelFXBCheck checkmodel = iDalFxbjy.GetSingleModel(kv.DQDM, kv.XuHao, kv.FXBDM, kv.Lsjbdm);
                                            // A passing figure removes any stored record for it,
                                            // and the loop goes on to the next region without
                                            // returning.
                                            if (isValid)
                                            {
                                                if (checkmodel != null)
                                                {
                                                    iDalFxbjy.Delete(checkmodel.ID);
                                                }
                                            }
                                            else
                                            {
                                                // Whenever isValid is false, change has been set by
                                                // one of the branches above. A failing figure ends
                                                // the whole call, so regions after the first failing
                                                // one are not checked here. With no stored record,
                                                // kv is inserted and returned.
                                                if (checkmodel == null)
                                                {
                                                    iDalFxbjy.Insert(kv);
                                                    return kv;
                                                }
                                                else
                                                {
                                                    // A stored record with a different ChangType and
                                                    // IsValid 1 is replaced by a delete followed by an
                                                    // insert. The insert runs only if the delete reports
                                                    // success, and kv is returned either way.
                                                    if (checkmodel.ChangType.Id != kv.ChangType.Id && checkmodel.IsValid == 1)
                                                    {
                                                        var result = iDalFxbjy.Delete(checkmodel.ID);
                                                        if (result)
                                                        {
                                                            result = iDalFxbjy.Insert(kv) > 0;
                                                        }
                                                        return kv;
                                                    }
                                                    else if ((checkmodel.ZENGJIAN != kv.ZENGJIAN) || (checkmodel.LastNum != kv.LastNum) || (checkmodel.CurrentNum != kv.CurrentNum))
                                                    {
                                                        // Same ChangType but different values: the stored
                                                        // record keeps its ID and other fields and only
                                                        // takes the three new values.
                                                        checkmodel.TJZJ = 2;//校验修改,只是值不同
                                                        checkmodel.ZENGJIAN = kv.ZENGJIAN;
                                                        checkmodel.LastNum = kv.LastNum;
                                                        checkmodel.CurrentNum = kv.CurrentNum;
                                                        iDalFxbjy.Update(checkmodel);
                                                        return checkmodel;
                                                    }
                                                    // An unchanged record is returned as stored, so
                                                    // callers see the fields it already holds rather
                                                    // than the fresh kv.
                                                    if (checkmodel != null)
                                                    {
                                                        return checkmodel;
                                                    }
                                                    return kv;
                                                }
                                            }
                                            #endregion
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when the group or item is not in the workbook, or when every region passed
            // or was skipped.
            return null;
        }

        /// <summary>
        /// 初始化加载界面显示单个表的校验
        /// </summary>
        /// <param name="checkTableName"></param>
        /// <param name="dqdm"></param>
        public static void SingleTableCheck(string checkTableName, string dqdm)
        {
            // Checks every item of one workbook table for the rows returned for dqdm. Unlike the
            // jyvalue overloads, it does not stop at the first failing figure and returns nothing.
            // An empty name returns at once.
            if (String.IsNullOrEmpty(checkTableName))
            {
                return;
            }
            //校验相关的变量
            IDALFxbjy iDalFxbjy = DALResolver.Instance.Resolve<IDALFxbjy>();
            IDALRegion iDalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            IDALFxb ifDalfxb = DALResolver.Instance.Resolve<IDALFxb>();
            ObservableCollection<ModelFXBInfo> groups = ifDalfxb.Select();
            //判断计页附注校验
            String basePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileData/2017/fxbjy/fxbzbgroup.xlsx");
            // Reads the workbook again on every call into a local that hides the static cache, so
            // edits to the file show up here.
            System.Data.DataTable xlsxTable = GemBoxExcelHelper.ExportToDatatable(basePath, 0);

            var query = from t in xlsxTable.AsEnumerable()
                        group t by t.Field<string>("tablename");
            if (query == null || query.Count() <= 0)
            {
                return;
            }
            foreach (var group in query)
            {
                // The key is compared with the lower-cased argument, so only that table's group is
                // handled.
                if (group.Key.Equals(checkTableName.ToLower()))
                {
                    List<DataRow> list = group.ToList<DataRow>();
                    String currentTableName = group.Key;
                    //eg:fxbname--->f2_1_2_1_x_5_4行为人民币
                    //////获取的时候,1.获取计页附注区域的数据,一个regioninfo为计算单位,获取一个表,比如f2_1_2_1_x_5_4--->获取一个表里面的数据,计算标准差
                    //////结束,一个标准差计算完成,2.获取该表的子集，比如f2_1_2_1_x_5_4_1,子集取数不受标准层影响
                    if (groups != null)
                    {
                        // With metadata available, the key is mapped to its base table, and a
                        // missing entry throws NullReferenceException through FirstOrDefault.
                        // Without metadata, the workbook key is used as the table name.
                        currentTableName = groups.FirstOrDefault(model => model.TableNameEX.Equals(currentTableName.ToUpper())).TableName.ToLower();
                    }
                    DataTable list1 = null;
                    // As in jyvalue, base table "f5" is queried with the key minus its "f"
                    // characters, and the name then goes back to the key.
                    if (currentTableName.Equals("f5"))
                    {
                        list1 = iDalFxbjy.SelectDataByTableName(currentTableName, dqdm, group.Key.Replace("f", ""));
                        currentTableName = group.Key;
                    }
                    else
                    {
                        list1 = iDalFxbjy.SelectDataByTableName(currentTableName, dqdm);
                    }
                    foreach (DataRow row in list1.Rows)
                    {
                        ModelRegionInfo regioninfo = iDalRegion.Select(row["dqdm"].ToString(), true, "regioninfo", "");
                        if (regioninfo != null && !regioninfo.DQDM.Equals("00"))
                        {
                            var regioninfolist = JTableSettingHelper.Instance.getFxbJYInfoList(regioninfo.DQDM);
                            double average = 0;
                            double stdCha = getBiaoZhunCha(row, list, ref average);
                            foreach (DataRow dr in list)
                            {
                                //从xlsx文件中寻找标准差 N sN sNxn(3,6N,1)
                                //N是指每个地区的建议上下浮动幅度
                                if (!string.IsNullOrEmpty(currentTableName))
                                {
                                    String[] xuhaoStr = dr["xuhao"].ToString().Split('_');
                                    if (xuhaoStr != null && xuhaoStr.Count() >= 2)
                                    {
                                        // Every workbook item of the group is checked here, not
                                        // only those divisible by 3.
                                        String xuhao = xuhaoStr[xuhaoStr.Length - 1];
                                        #region 单值校验
                                        //不要填写计算公式,因为调用没有期初数,没有办法计算
                                        int position = Convert.ToInt32(xuhao.Replace("f", ""));
                                        // Same column derivation as jyvalue: "f09" reads the
                                        // figure from f09, column "f08" and lastColumn "f07".
                                        String column = getColumnName(position - 1);
                                        String lastColumn = getColumnName(position - 2);

                                        String zhibiao = dr["zhibiao"].ToString();
                                        if (regioninfo != null && !regioninfo.DQDM.Equals("00"))
                                        {
                                            // The report name and extended table name come from
                                            // the workbook row, so each record is keyed by the
                                            // workbook's own table name.
                                            String fxbname = dr["fxbname"].ToString();
                                            String tableNameEx = dr["tablename"].ToString();
                                            double currentValue = 0;
                                            if (row[xuhao] != DBNull.Value)
                                            {
                                                currentValue = Convert.ToDouble(row[xuhao]);
                                            }
                                            double biaozhunBig = average + stdCha;
                                            double biaozhunSmall = average - stdCha;
                                            ChangeType change = null;
                                            double last = 0;
                                            double current = 0;
                                            Boolean isValid = false;
                                            if (row[lastColumn] != DBNull.Value)
                                            {
                                                last = Convert.ToDouble(row[lastColumn]);
                                            }
                                            else
                                            {
                                                last = -999999;
                                            }
                                            if (row[column] != DBNull.Value)
                                            {
                                                current = Convert.ToDouble(row[column]);
                                            }
                                            else
                                            {
                                                current = -999999;
                                            }
                                            //方式1:根据期初数和期末数进行判断
                                            if ((last == 0 || last == -999999) && ((current != 0) && current != -999999))
                                            {
                                                change = ChangeType.Increase;
                                            }
                                            //方式2:根据标准差进行判断
                                            //有两种情况:第一种:确值不应该为负数
                                            //第二种:根据标准差进行浮动判断
                                            else if (currentValue < 0 && (currentValue != -999999))
                                            {
                                                change = ChangeType.Decrease;
                                            }
                                            else if (currentValue > 0 && (currentValue >= biaozhunBig || currentValue <= biaozhunSmall))
                                            {
                                                change = ChangeType.Increase;
                                            }
                                            else
                                            {
                                                // No branch here skips a stored -999999. Such a
                                                // value fails the sign and band tests, lands in this
                                                // branch and skips the percent check, so its stored
                                                // record is removed.
                                                isValid = true;
                                                //第三种方式:直接从基本库中取可取范围判断
                                                if (regioninfolist != null && currentValue != -999999)
                                                {

                                                    var result = regioninfolist.Where(a => a.Key1.Equals(tableNameEx) && a.Key2.Equals(fxbname) && a.Key3.Equals(zhibiao) && a.Key5.Equals(xuhao));
                                                    if (result != null && result.Count() > 0)
                                                    {
                                                        GenericKV<string, string, string, string, string, string, string, string, string> info = result.ToList()[0];
                                                        string[] values = info.Key6.Replace("(", "").Replace(")", "").Replace("%", "").Split(',');
                                                        if (values != null && values.Count() == 2)
                                                        {
                                                            // These bounds are percent-scaled as in the jyvalue
                                                            // overloads, so "(10,50)" allows 0.10 to 0.50 here.
                                                            double v1 = 0.01 * Convert.ToInt16(values[0]);
                                                            double v2 = 0.01 * Convert.ToInt16(values[1]);
                                                            if (currentValue < v1 || currentValue > v2)
                                                            {
                                                                isValid = false;
                                                                change = ChangeType.Increase;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            //////////////////////////////////////////////保存
                                            ModelFXBCheck kv = new ModelFXBCheck()
                                            {
                                                LastNum = last,
                                                CurrentNum = current,
                                                ZENGJIAN = currentValue,
                                                DQDM = regioninfo.DQDM,
                                                DQMC = regioninfo.DQMC,
                                                FXBZB = zhibiao,
                                                FXBDM = tableNameEx,
                                                ChangType = change,
                                                XuHao = xuhao,
                                                FXBName = fxbname,
                                                TJZJ = 0,
                                                TableNameEx = tableNameEx,
                                                IsValid = 1,//正常值
                                                Lsjbdm = row["lsjbdm"] != DBNull.Value ? Convert.ToInt32(row["lsjbdm"]) : 0
                                            };
                                            // Unlike the jyvalue overloads, a missing lsjbdm
                                            // defaults to 0 here, and the level is part of the
                                            // lookup key used next.
                                            setSortValue(kv);//设置排序码
                                            ModelFXBCheck checkmodel = iDalFxbjy.GetSingleModel(kv.DQDM, kv.XuHao, kv.FXBDM, kv.Lsjbdm);
                                            //如果不校验
                                            if (isValid)
                                            {
                                                //但是检查对象存在
                                                if (checkmodel != null && checkmodel.IsValid != 0)
                                                {
                                                    // When the figure passes, a stored record is removed
                                                    // only if its IsValid is not 0. Records with IsValid
                                                    // 0 stay.
                                                    iDalFxbjy.Delete(checkmodel.ID);
                                                }
                                            }
                                            //校验
                                            else
                                            {
                                                //检查对象不存在,直接插入
                                                if (checkmodel == null && change != null)
                                                {
                                                    // Each failing item of each region is written here,
                                                    // so one call can insert, replace or update many
                                                    // records.
                                                    iDalFxbjy.Insert(kv);
                                                }
                                                //校验修改了,需要做相应处理
                                                else if (change == null && checkmodel != null)//校验不通过,但是没有发现变化且检查对象存在,说明需要删除检查对象
                                                {
                                                    iDalFxbjy.Delete(checkmodel.ID);
                                                }
                                                else if (change != null || checkmodel != null)
                                                {
                                                    // A stored record is present here. A different
                                                    // ChangType with IsValid 1 is replaced by delete
                                                    // then insert. Otherwise, only changed values are
                                                    // written and the record is marked TJZJ 2.
                                                    if (checkmodel.ChangType.Id != kv.ChangType.Id && checkmodel.IsValid == 1)
                                                    {
                                                        var result = iDalFxbjy.Delete(checkmodel.ID);
                                                        if (result)
                                                        {
                                                            result = iDalFxbjy.Insert(kv) > 0;
                                                        }
                                                    }
                                                    else if ((checkmodel.ZENGJIAN != kv.ZENGJIAN) || (checkmodel.LastNum != kv.LastNum) || (checkmodel.CurrentNum != kv.CurrentNum))
                                                    {
                                                        checkmodel.ZENGJIAN = kv.ZENGJIAN;
                                                        checkmodel.LastNum = kv.LastNum;
                                                        checkmodel.CurrentNum = kv.CurrentNum;
                                                        checkmodel.TJZJ = 2;//校验修改,只是值不同
                                                        iDalFxbjy.Update(checkmodel);
                                                    }
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 处理手工校验的信息
        /// </summary>
        public static void jyHandValue(string tableNameEx)
        {
            // A call made while an earlier call is still running returns at once. The flag is
            // cleared in finally, so an exception does not block later calls.
            if (isHandJy)
            {
                return;
            }
            isHandJy = true;
            try
            {
            //取出表名,指标取得所有数据
            IDALFxbjy iDalFxbjy = DALResolver.Instance.Resolve<IDALFxbjy>();
            // Each returned row is one stored check record and must carry XuHao, ZENGJIAN,
            // lastNum, currentNum, changType, DQDM and TableNameEx. A null ZENGJIAN or changType
            // makes Convert throw InvalidCastException.
            System.Data.DataTable dtb = iDalFxbjy.GetNotSysDataTable(tableNameEx);
            IDALFxb ifDalfxb = DALResolver.Instance.Resolve<IDALFxb>();
            ObservableCollection<ModelFXBInfo> groups = ifDalfxb.Select();
            // Records are grouped by extended table name so each table's figures are read once per
            // group.
            var query = from t in dtb.AsEnumerable() group t by t.Field<string>("TableNameEx");
            foreach (var group in query)
            {
                String tablenameEx = group.Key;
                // Maps the extended name to its base table. A name with no metadata entry throws
                // NullReferenceException.
                String tableName = groups.FirstOrDefault(model => model.TableNameEX.Equals(group.Key.ToUpper())).TableName.ToLower();
                // Reads the table with region argument "00", and each record is then matched to a
                // row by its own DQDM.
                System.Data.DataTable full = iDalFxbjy.SelectDataByTableName(tableName, "00");
                List<DataRow> list = group.ToList<DataRow>();
                foreach (DataRow dr in list)
                {
                    String xuhao = dr["XuHao"].ToString();
                    int position = Convert.ToInt32(xuhao.Replace("f", ""));
                    // Same columns as the checks: "f12" reads the change from f12, with column
                    // "f11" and lastColumn "f10".
                    String column = getColumnName(position - 1);
                    String lastColumn = getColumnName(position - 2);
                    double zengjian = Convert.ToDouble(dr["ZENGJIAN"]);
                    double lastnum = 0;
                    double currentnum = 0;
                    if (dr["lastNum"] != DBNull.Value)
                    {
                        lastnum = Convert.ToDouble(dr["lastNum"]);
                    }
                    else
                    {
                        lastnum = -999999;
                    }
                    if (dr["currentNum"] != DBNull.Value)
                    {
                        currentnum = Convert.ToDouble(dr["currentNum"]);
                    }
                    else
                    {
                        currentnum = -999999;
                    }
                    ChangeType change = ChangeType.GetModelById(Convert.ToInt32(dr["changType"]));
                    //检查基准数据
                    String dqdm = dr["DQDM"].ToString();
                    Double base_zengjian = 0;
                    Double base_period_last = 0;
                    Double base_period_current = 0;
                    // Only the first row with the record's DQDM is used. If there is no such row,
                    // the three fresh values stay 0, so a record holding non-zero values is reset
                    // to zeros below.
                    var fulls = full.AsEnumerable().Where(a => a.Field<string>("dqdm").Equals(dqdm));
                    if (fulls != null && fulls.Count() > 0)
                    {
                        DataRow base_full = fulls.ToList()[0];
                        // Null cells become -999999, so a null change cell counts as negative in
                        // the classification below.
                        if (base_full[xuhao] != DBNull.Value)
                        {
                            base_zengjian = Convert.ToDouble(base_full[xuhao]);
                        }
                        else
                        {
                            base_zengjian = -999999;
                        }
                        if (base_full[lastColumn] != DBNull.Value)
                        {
                            base_period_last = Convert.ToDouble(base_full[lastColumn]);
                        }
                        else
                        {
                            base_period_last = -999999;
                        }
                        if (base_full[column] != DBNull.Value)
                        {
                            base_period_current = Convert.ToDouble(base_full[column]);
                        }
                        else
                        {
                            base_period_current = -999999;
                        }
                    }
                    ChangeType base_change = null;
                    // The first rule uses the record's stored neighbouring values, not the fresh
                    // ones. Otherwise the sign of the fresh change decides: 0 is Same, negative is
                    // Decrease and positive is Increase. Example: stored last 0 and current 50
                    // give Increase even if the fresh change is -3.
                    if ((lastnum == 0 || lastnum == -999999) && ((currentnum != 0) && currentnum != -999999))
                    {
                        //手工校验
                        base_change = ChangeType.Increase;
                    }
                    else if (base_zengjian == 0)
                    {
                        base_change = ChangeType.Same;
                    }
                    else if (base_zengjian < 0)
                    {
                        base_change = ChangeType.Decrease;
                    }
                    else if (base_zengjian > 0)
                    {
                        base_change = ChangeType.Increase;
                    }
                    // The model is built from the record row, so the update keeps its ID and other
                    // stored fields.
                    ModelFXBCheck model = new ModelFXBCheck(dr);
                    // Only records whose stored values differ from the fresh ones are written. The
                    // comparison is exact on doubles, so any difference counts.
                    if ((currentnum != base_period_current) || (lastnum != base_period_last) || zengjian != base_zengjian)
                    {
                        // If the direction is the same, the stored explanation is kept and TJZJ
                        // becomes 2. If the direction changed, TJZJ becomes -1, ChangExlain is
                        // cleared and the default reason text is set.
                        if (model.ChangType.Id == base_change.Id)
                        {
                            model.TJZJ = 2;
                        }
                        else
                        {
                            model.TJZJ = -1;
                            model.ChangExlain = "";
                            model.ChangReason = "1.其他";
                        }
                        model.ChangType = base_change;//校验结果修改
                        model.CurrentNum = base_period_current;
                        model.LastNum = base_period_last;
                        model.ZENGJIAN = base_zengjian;
                        iDalFxbjy.Update(model);
                    }
                }
            }
            }
            finally
            {
                isHandJy = false;
            }
        }

        /// <summary>
        /// 计页附注校验,按指定表名保存单个校验项
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="tableName">计页附注数据表名称</param>
        /// <param name="xuhao">序号</param>
        /// <param name="defaultType"></param>
        /// <param name="fxbName"></param>
        /// <param name="tableNameEx"></param>
        /// <returns></returns>
        public static ModelFXBCheck jyvalue(string dqdm, string tableName, String xuhao, ChangeType defaultType, string fxbName, string tableNameEx)
        {
            // Works like the first overload, but checks any item number, not only multiples of 3.
            // tableName is compared with the group key as given, without lower-casing.
            String basePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileData/2017/fxbjy/fxbzbgroup.xlsx");
            if (xlsxTable == null)
            {
                xlsxTable = GemBoxExcelHelper.ExportToDatatable(basePath, 0);
            }
            var query = from t in xlsxTable.AsEnumerable()
                        group t by t.Field<string>("tablename");

            if (query == null || query.Count() <= 0)
            {
                return null;
            }
            IDALFxb jdal = DALResolver.Instance.Resolve<IDALFxb>();
            ObservableCollection<ModelFXBInfo> groups = jdal.Select();

            IDALFxbjy iDalFxbjy = DALResolver.Instance.Resolve<IDALFxbjy>();

            IDALRegion iDalRegion = DALResolver.Instance.Resolve<IDALRegion>();

            foreach (var group in query)
            {
                if (groups != null)
                {
                    List<DataRow> list = group.ToList<DataRow>();
                    String currentTableName = group.Key;
                    if (group.Key.Equals(tableName))
                    {
                        currentTableName = groups.FirstOrDefault(model => model.TableNameEX.Equals(currentTableName.ToUpper())).TableName.ToLower();
                        DataTable dtb = null;
                        if (currentTableName.Equals("f5"))
                        {
                            dtb = iDalFxbjy.SelectDataByTableName(currentTableName, dqdm, group.Key.Replace("f", ""));
                            currentTableName = group.Key;
                        }
                        else
                        {
                            dtb = iDalFxbjy.SelectDataByTableName(currentTableName, dqdm);
                        }
                        foreach (DataRow row in dtb.Rows)
                        {
                            ModelRegionInfo regioninfo = iDalRegion.Select(row["dqdm"].ToString(), true, "regioninfo", "");
                            if (regioninfo != null && !regioninfo.DQDM.Equals("00"))
                            {
                                var regioninfolist = JTableSettingHelper.Instance.getFxbJYInfoList(regioninfo.DQDM);
                                double average = 0;
                                double stdCha = getBiaoZhunCha(row, list, ref average);
                                foreach (DataRow dr in list)
                                {
                                    String[] xuhaoStr = dr["xuhao"].ToString().Split('_');
                                    if (xuhaoStr != null && xuhaoStr.Count() >= 2)
                                    {
                                        if (xuhaoStr[xuhaoStr.Length - 1].Equals(xuhao))
                                        {
                                            #region 单值校验
                                            int position = Convert.ToInt32(xuhao.Replace("f", ""));
                                            String column = getColumnName(position - 1);
                                            String lastColumn = getColumnName(position - 2);
                                            String zhibiao = dr["zhibiao"].ToString();
                                            double currentValue = 0;
                                            if (row[xuhao] != DBNull.Value)
                                            {
                                                currentValue = Convert.ToDouble(row[xuhao]);
                                            }
                                            double biaozhunBig = average + stdCha;
                                            double biaozhunSmall = average - stdCha;
                                            ChangeType change = null;
                                            double last = 0;
                                            double current = 0;
                                            Boolean isValid = false;
                                            if (row[lastColumn] != DBNull.Value)
                                            {
                                                last = Convert.ToDouble(row[lastColumn]);
                                            }
                                            else
                                            {
                                                last = -999999;
                                            }
                                            if (row[column] != DBNull.Value)
                                            {
                                                current = Convert.ToDouble(row[column]);
                                            }
                                            else
                                            {
                                                current = -999999;
                                            }
                                            //方式1:根据期初数和期末数进行判断
                                            if ((last == 0 || last == -999999) && ((current != 0) && current != -999999))
                                            {
                                                change = ChangeType.Increase;
                                            }
                                            //方式2:根据标准差进行判断
                                            else if (currentValue < 0 && (currentValue != -999999))
                                            {
                                                change = ChangeType.Decrease;
                                            }
                                            else if (currentValue > 0 && (currentValue >= biaozhunBig || currentValue <= biaozhunSmall))
                                            {
                                                change = ChangeType.Increase;
                                            }
                                            else
                                            {
                                                isValid = true;
                                                //第三种方式:直接从基本库中取可取范围判断
                                                if (regioninfolist != null && currentValue != -999999)
                                                {
                                                    var result = regioninfolist.Where(a => a.Key1.Equals(tableNameEx) && a.Key2.Equals(fxbName) && a.Key3.Equals(zhibiao) && a.Key5.Equals(xuhao));
                                                    if (result != null && result.Count() > 0)
                                                    {
                                                        GenericKV<string, string, string, string, string, string, string, string, string> info = result.ToList()[0];
                                                        string[] values = info.Key6.Replace("(", "").Replace(")", "").Replace("%", "").Split(',');
                                                        if (values != null && values.Count() == 2)
                                                        {
                                                            double v1 = 0.01 * Convert.ToInt16(values[0]);
                                                            double v2 = 0.01 * Convert.ToInt16(values[1]);
                                                            if (currentValue < v1 || currentValue > v2)
                                                            {
                                                                isValid = false;
                                                                change = ChangeType.Increase;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            //保存
                                            ModelFXBCheck kv = new ModelFXBCheck()
                                            {
                                                LastNum = last,
                                                CurrentNum = current,
                                                ZENGJIAN = currentValue,
                                                DQDM = regioninfo.DQDM,
                                                DQMC = regioninfo.DQMC,
                                                FXBZB = zhibiao,
                                                FXBDM = tableName,
                                                ChangType = change,
                                                XuHao = xuhao,
                                                FXBName = fxbName,
                                                TJZJ = 0,
                                                TableNameEx = tableNameEx,
                                                IsValid = 1,//正常值
                                                Lsjbdm = row["lsjbdm"] != DBNull.Value ? Convert.ToInt32(row["lsjbdm"]) : 3
                                            };
                                            // FXBDM is the caller's tableName here, while
                                            // TableNameEx is the separate tableNameEx argument.
                                            // The lookup keys on FXBDM, and a missing lsjbdm
                                            // defaults to 3.
                                            setSortValue(kv);//设置排序码
                                            ModelFXBCheck checkmodel = iDalFxbjy.GetSingleModel(kv.DQDM, kv.XuHao, kv.FXBDM, kv.Lsjbdm);
                                            if (isValid)
                                            {
                                                if (checkmodel != null)
                                                {
                                                    iDalFxbjy.Delete(checkmodel.ID);
                                                }
                                            }
                                            else
                                            {
                                                // A new failing record is inserted and kv returned.
                                                // A record with IsValid 1 and a different ChangType
                                                // is replaced, with the insert running only after a
                                                // successful delete.
                                                if (checkmodel == null)
                                                {
                                                    iDalFxbjy.Insert(kv);
                                                }
                                                else if (checkmodel.ChangType.Id != kv.ChangType.Id && checkmodel.IsValid == 1)
                                                {
                                                    if (iDalFxbjy.Delete(checkmodel.ID))
                                                    {
                                                        iDalFxbjy.Insert(kv);
                                                    }
                                                }
                                                else if ((checkmodel.ZENGJIAN != kv.ZENGJIAN) || (checkmodel.LastNum != kv.LastNum) || (checkmodel.CurrentNum != kv.CurrentNum))
                                                {
                                                    checkmodel.TJZJ = 2;//校验修改,只是值不同
                                                    checkmodel.ZENGJIAN = kv.ZENGJIAN;
                                                    checkmodel.LastNum = kv.LastNum;
                                                    checkmodel.CurrentNum = kv.CurrentNum;
                                                    iDalFxbjy.Update(checkmodel);
                                                    // Only the value-update path returns the stored
                                                    // record. Every other failing path, an unchanged
                                                    // record included, returns kv.
                                                    return checkmodel;
                                                }
                                                return kv;
                                            }
                                            #endregion
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Null when the table or item is not in the workbook, or when every region passed or
            // was skipped. Passing regions never end the loop early.
            return null;
        }

        /// <summary>
        /// 计算标准差,
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="xlxsList"></param>
        /// <returns></returns>
        private static double getBiaoZhunCha(DataRow dr, List<DataRow> xlxsList, ref double average)
        {
            double biaozhunCha = 0;
            List<double> listValues = new List<double>();
            int count = 0;
            // Reads, from one data row, the column named by the last part of each workbook item in
            // the group, so the statistics span all items of the table for that region. Each such
            // column must exist in the row, or the indexer throws ArgumentException.
            foreach (DataRow temp in xlxsList)
            {
                String xuhao = Convert.ToString(temp["xuhao"]);
                String[] xuhaoStr = xuhao.Split('_');
                if (xuhaoStr != null && xuhaoStr.Count() >= 2)
                {
                    String _xuhao = xuhaoStr[xuhaoStr.Length - 1];
                    // Null cells and stored -999999 values are left out, so they do not shift the
                    // mean or the spread.
                    if (dr[_xuhao] != DBNull.Value)
                    {
                        double temValue = Convert.ToDouble(dr[_xuhao]);
                        if (temValue != -999999)
                        {
                            listValues.Add(temValue);
                        }
                    }
                    count++;
                }
            }
            // With no usable values the result is 0 and average keeps the value the caller passed
            // in, which is 0 at every call in this class.
            biaozhunCha = CalculateStdDev(listValues, ref average, count);
            return biaozhunCha;
        }

        public static double CalculateStdDev(IEnumerable<double> values, ref double avg, int count)
        {
            double ret = 0;
            // The mean is the sum divided by the number of values, and the spread is the sample
            // standard deviation, dividing the summed squares by that number minus one. Example:
            // 4, 8 and 12 give mean 8, squared deviations 16, 0 and 16, a sum of 32, then 32 / 2 =
            // 16 and a result of 4. With a single value the divisor is 0 and the result is NaN, so
            // every comparison against a band built from it is false.
            if (values.Count() > 0)
            {
                //计算平均数   
                avg = values.Sum() / values.Count();
                // A lambda cannot capture a ref parameter, so the mean is copied to a local before
                // the Sum below uses it.
                double tempAvg = avg;
                //计算各数值与平均数的差值的平方，然后求和  
                double sum = values.Sum(d => Math.Pow(d - tempAvg, 2));
                //除以数量，然后开方  
                ret = Math.Sqrt((sum) / (values.Count() - 1));
            }
            return ret;
        }

        /// <summary>
        /// 获取地区级次
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public static Boolean[] getLevel(string dqdm)
        {
            // Returns three flags in order, for the first, second and third level. The tests run
            // in order: "00" or two characters; then four characters or "000000" found after the
            // first position; then six characters or "0000" after the first position; otherwise
            // the first flag. Exactly one flag comes back true. Example: "3200000000" meets the
            // second test and "32010000" the third.
            Boolean isBZLevel = false;//是否是标准层
            Boolean isDeepthLevel = false;//是否是二级以下的标准层
            Boolean isSubLevel = false;//是否是子公司
            //地区级次判断
            if (dqdm.Equals("00") || dqdm.Length == 2)
            {
                isBZLevel = true;//中央统级
            }
            else if (dqdm.Length == 4 || dqdm.LastIndexOf("000000") > 0)
            {
                isDeepthLevel = true;//二类标准层
            }
            else if (dqdm.Length == 6 || dqdm.LastIndexOf("0000") > 0)
            {
                isSubLevel = true;//子公司层
            }
            else
            {
                isBZLevel = true;//默认为中标准层
            }
            return new Boolean[] { isBZLevel, isDeepthLevel, isSubLevel };
        }

        /// <summary>
        /// 获取地区信息
        /// </summary>
        /// <returns></returns>
        public static ModelRegionInfo getRegionInfo(string dqdm)
        {
            // Passes the same arguments as the region lookups inside the checks, so it sees the
            // same region records they do.
            IDALRegion iDAlRegion = DALResolver.Instance.Resolve<IDALRegion>();
            return iDAlRegion.Select(dqdm, true, "regioninfo", "");
        }

        /// <summary>
        /// DQ10中特例处理
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public static String getTableName(String TableName)
        {
            // For names starting with F5, F2_3, F2_4, F7 or F9, ignoring case, drops the last
            // underscore segment, so "f5_2_1" becomes "f5_2". A matching name with no underscore
            // makes LastIndexOf return -1, and Substring then throws ArgumentOutOfRangeException.
            // Other names come back unchanged.
            if (TableName.ToUpper().StartsWith("F5")
                || TableName.ToUpper().StartsWith("F2_3")
                || TableName.ToUpper().StartsWith("F2_4")
                || TableName.ToUpper().StartsWith("F7")
                || TableName.ToUpper().StartsWith("F9"))
            {
                return TableName.Substring(0, TableName.LastIndexOf("_"));
            }
            return TableName;
        }

        /// <summary>
        /// 设置排序码
        /// </summary>
        /// <param name="model"></param>
        public static void setSortValue(ModelFXBCheck model)
        {
            string sortvalue = string.Empty;
            var zhibiaoinfoList = JTableSettingHelper.Instance.SettingFXBZHIBIAODBList;
            // Without this case, "f10" would become "010" and pad to "01000000". Here it becomes
            // "10000000".
            if (model.TableNameEx.ToLower().Equals(("f10")))
            {
                sortvalue = "10".PadRight(8, '0');
            }
            else
            {
                // Every "f" and "x" becomes "0", then each underscore part is padded to two
                // digits. Example: "f3_2_x" becomes "03_2_0", then "03" + "02" + "00" = "030200",
                // padded to "03020000".
                String temp = model.TableNameEx.ToLower().Replace("f", "0").Replace("x", "0");
                if (temp.Contains("_"))
                {
                    String[] tempsort = temp.Split('_');
                    foreach (String temp1 in tempsort)
                    {
                        sortvalue += temp1.PadLeft(2, '0');
                    }
                }
                else
                {
                    // A name with no underscores is used as replaced, so "f3" becomes "03" and
                    // then "03000000".
                    sortvalue = temp;
                }
                // PadRight only lengthens, so a name with more than four parts gives a prefix
                // longer than 8 characters.
                sortvalue = sortvalue.PadRight(8, '0');
            }
            // Looks up the indicator by report name and indicator name, then appends its Key4
            // number with dots removed: "1.2" adds "12" and "3" adds "03".
            var temp_model = zhibiaoinfoList.FirstOrDefault(zb => zb.Key2.Equals(model.FXBName) && zb.Key3.Equals(model.FXBZB));
            if (temp_model != null)
            {
                string xuhao = temp_model.Key4.Replace(".", "");
                if (xuhao.Length == 1)
                {
                    xuhao = xuhao.PadLeft(2, '0');
                }
                sortvalue += xuhao;
            }
            // Pads to at least 14 characters. Example: "03020000" plus "12" gives "0302000012",
            // which becomes "03020000120000". Without a matching indicator, only the prefix is
            // padded.
            sortvalue = sortvalue.PadRight(14, '0');
            model.Sort = sortvalue;
        }
    }

}
