/*
 * Orders the rows of a regional DataTable into province, city and county blocks, and builds the
 * "补充资料" supplementary indicator and text lines for the z2 and z5 table families.
 * GetOrderedDataTable splits rows by levelnum and hands them to OrderSheng or OrderShi. Those fill
 * an empty clone of the input schema, and a child row is placed under a parent when the child's
 * dqdm starts with the parent's dqdm. AddBuChongZiLiaoIndicator uses the table name and LSJBDM to
 * decide whether the supplementary entry is offered. GetBuChongZiLiao queries the data layer and
 * formats the figures into fixed templates. All members are static and share no state.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.GlbInfo;
using Beldevo.Model._2015;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace Beldevo.Module2015.GlbTableNameList
{
    public class GuoLuBiaoHelper
    {
        /// <summary>
        /// 获取排序好的过录表datatable
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DataTable GetOrderedDataTable(DataTable dt) {
            // A null input returns null before any work is done.
            if (dt == null)
            {
                return null;
            }
            try
            {
                // Clone copies only the schema, so the ordered table starts empty and is filled
                // through ImportRow in the Order methods.
                DataTable dataTable = dt.Clone();
                // Each Select sorts by dqdm, so rows within a level are in code order before
                // nesting. Rows whose levelnum is not 0, 1 or 2 are never selected, so they are
                // absent from the ordered result.
                DataRow[] rowsSheng = dt.Select("levelnum=0", "dqdm");
                DataRow[] rowsShi = dt.Select("levelnum=1", "dqdm");
                DataRow[] rowsXian = dt.Select("levelnum=2", "dqdm");

                // The highest level present picks the path: any levelnum=0 row goes to OrderSheng,
                // otherwise any levelnum=1 row goes to OrderShi. If there are neither, the input
                // table itself is returned unchanged. Select returns an empty array rather than
                // null when nothing matches.
                if (rowsSheng != null && rowsSheng.Length > 0)
                {
                    //有省级地区
                    OrderSheng(dataTable, rowsSheng, rowsShi, rowsXian);
                    return dataTable;
                }
                else if (rowsShi != null && rowsShi.Length > 0)
                {
                    //有市级地区
                    OrderShi(dataTable, rowsShi, rowsXian);
                    return dataTable;
                }
                else
                {
                    //只有县级地区
                    return dt;
                }
            }
            catch (Exception) {
                // OrderSheng rethrows its exceptions, so a failure there ends here and yields null
                // rather than a partial table.
                return null;
            }
        }

        /// <summary>
        /// 根据省市县dataRow获得排序好的datatable
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="rowsSheng"></param>
        /// <param name="rowsShi"></param>
        /// <param name="rowsXian"></param>
        private static void OrderSheng(DataTable dataTable, DataRow[] rowsSheng, DataRow[] rowsShi, DataRow[] rowsXian) {
            if (dataTable == null || rowsSheng == null || rowsSheng.Length == 0) {
                return;
            }
            string dqdmSheng = string.Empty, dqdmShi = string.Empty, dqdmXian = string.Empty;
            // Copies into lists because each matched row is removed once placed, which leaves only
            // unmatched rows for the tail passes.
            List<DataRow> lstSheng = rowsSheng.ToList();
            List<DataRow> lstShi = rowsShi.ToList();
            List<DataRow> lstXian = rowsXian.ToList();
            try
            {
                // The "i--, i++" step keeps i at 0, and the pass removes lstSheng[0] at its end,
                // so the loop consumes the list front to back until it is empty. With 11, then
                // 1101 and 1102, then 110101, 110201 and 120101, the output is 11, 1101, 110101,
                // 1102, 110201, and 120101 goes to the tail.
                for (int i = 0; i < lstSheng.Count; i--, i++)
                {
                    dataTable.ImportRow(lstSheng[i]);
                    dqdmSheng = lstSheng[i]["dqdm"].ToString();

                    //遍历市级地区
                    for (int j = 0; j < lstShi.Count; j++)
                    {
                        dqdmShi = lstShi[j]["dqdm"].ToString();
                        // A city belongs to a province when its dqdm begins with the province's
                        // dqdm. An empty province code therefore matches every city.
                        if (dqdmShi.StartsWith(dqdmSheng))
                        {
                            dataTable.ImportRow(lstShi[j]);
                            //遍历县级地区
                            for (int k = 0; k < lstXian.Count; k++)
                            {
                                dqdmXian = lstXian[k]["dqdm"].ToString();
                                // Each matching county is imported right after its city and then
                                // removed. The k-- step stops the next county from being skipped
                                // after the removal.
                                if (dqdmXian.StartsWith(dqdmShi))
                                {
                                    dataTable.ImportRow(lstXian[k]);
                                    lstXian.RemoveAt(k);
                                    k--;
                                }
                            }
                            // Removing the placed city stops a later province with an overlapping
                            // prefix from importing it again, and keeps it out of the leftover
                            // pass.
                            lstShi.RemoveAt(j);
                            j--;
                        }
                    }
                    lstSheng.RemoveAt(i);
                }

                // Counties matched to no city are appended after all nested blocks, still in dqdm
                // order. This includes counties under a province that has no matching city.
                for (int i = 0; i < lstXian.Count; i++)
                {
                    dataTable.ImportRow(lstXian[i]);
                }
                // Unmatched cities are copied into new rows, and each is inserted at index 0. They
                // end up above everything else in reverse order: leftovers 3201 and 3202 appear as
                // 3202, 3201 at the top.
                for (int i = 0; i < lstShi.Count; i++)
                {
                    DataRow newRowShi = dataTable.NewRow();
                    newRowShi.ItemArray = lstShi[i].ItemArray;
                    dataTable.Rows.InsertAt(newRowShi, 0);
                }
                for (int i = 0; i < lstSheng.Count; i++)
                {
                    dataTable.Rows.InsertAt(lstSheng[i], 0);
                }
            }
            catch (Exception) {
                // Rethrows so that GetOrderedDataTable's catch turns the failure into a null
                // result.
                throw;
            }
        }

        /// <summary>
        /// 根据市县dataRow获得排序好的datatable
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="rowsShi"></param>
        /// <param name="rowsXian"></param>
        private static void OrderShi(DataTable dataTable, DataRow[] rowsShi, DataRow[] rowsXian) {
            if (dataTable == null || rowsShi == null || rowsXian == null) {
                return;
            }
            // Exceptions are swallowed by the empty catch, so GetOrderedDataTable returns whatever
            // rows were imported before the failure.
            try
            {
                string dqdmShi = string.Empty, dqdmXian = string.Empty;
                List<DataRow> lstShi = rowsShi.ToList();
                List<DataRow> lstXian = rowsXian.ToList();
                // Uses the same fixed-index idiom as OrderSheng: i stays 0, and each pass removes
                // the city it just placed.
                for (int i = 0; i < lstShi.Count; i--, i++)
                {
                    dqdmShi = lstShi[i]["dqdm"].ToString();
                    dataTable.ImportRow(lstShi[i]);
                    for (int j = 0; j < lstXian.Count; j++)
                    {
                        dqdmXian = lstXian[j]["dqdm"].ToString();
                        // Counties whose dqdm starts with the current city's dqdm follow that city
                        // directly. The j-- step after each removal keeps the next candidate from
                        // being skipped.
                        if (dqdmXian.StartsWith(dqdmShi))
                        {
                            dataTable.ImportRow(lstXian[j]);
                            lstXian.RemoveAt(j);
                            j--;
                        }
                    }
                    lstShi.RemoveAt(i);
                }

                // Counties matched to no city are appended at the end in their dqdm order.
                for (int i = 0; i < lstXian.Count; i++)
                {
                    dataTable.ImportRow(lstXian[i]);
                }
                for (int i = 0; i < lstShi.Count; i++)
                {
                    dataTable.Rows.InsertAt(lstShi[i], 0);
                }
            }
            catch (Exception) {
            }
        }

        
        /// <summary>
        /// 添加"补充资料"指标
        /// </summary>
        /// <param name="indicatorList"></param>
        /// <param name="glbInfo"></param>
        public static void AddBuChongZiLiaoIndicator(ObservableCollection<ModelGLBIndicator> indicatorList, ModelGLBInfo glbInfo) {
            // A missing info object, an empty table name or a null list leaves the list untouched.
            if (glbInfo == null || string.IsNullOrEmpty(glbInfo.TableName) || indicatorList == null) {
                return;
            }
            bool isShow = false;
            // LSJBDM is compared in its string form, so only the text "0", "1" or "2" can enable
            // the entry.
            string lsjbdm = glbInfo.LSJBDM.ToString();
            // Lowercasing lets "Z2_1" match as well. The z2 family needs LSJBDM 1 or 2, the z5
            // family accepts 0, 1 or 2, and z5_3 only 2. Any other name leaves isShow false.
            switch (glbInfo.TableName.ToLower()) {
                case "z2":
                case "z2_1":
                case "z2_1_1":
                case "z2_1_2":
                case "z2_2":
                    if (lsjbdm == "1" || lsjbdm == "2")
                    {
                        isShow = true;
                    }
                    break;
                case "z5":
                case "z5_1":
                case "z5_1_1":
                case "z5_1_2":
                case "z5_2":
                    if (lsjbdm == "0" || lsjbdm == "1" || lsjbdm == "2")
                    {
                        isShow = true;
                    }
                    break;
                case "z5_3":
                    if (lsjbdm == "2") {
                        isShow = true;
                    }
                    break;
                default:
                    break;
            }
            if (!isShow)
            {
                return;
            }
            // The appended entry is pre-checked and carries sequence number 0.
            ModelGLBIndicator indicator = new ModelGLBIndicator();
            indicator.zhibiao = "补充资料";
            indicator.IsChecked = true;
            indicator.xuhao = 0;
            indicatorList.Add(indicator);
        }

        /// <summary>
        /// 获得补充资料（z2、z5是值一样，所以不用查询两次）
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="guoLuJiCi"></param>
        /// <param name="quShuLeiXing"></param>
        /// <returns></returns>
        public static string[] GetBuChongZiLiao(string tableName, string dqdm, int guoLuJiCi, int quShuLeiXing) {
            //1、中央属学校地方共建经费   xxx千元。其中：教育事业费   xxx千元、基本建设经费   xxx   千元、教育费附加   xxx   千元、科研经费   xxx   千元、其他   xxx   千元，地方教育附加   xxx   千元、地方基金   xxx   千元、从土地出让收益中计提的教育资金   xxx   千元。

            //2、其他属于国家财政性教育经费中来源于地方   xxx   千元。

            //1、地方属学校中央共建经费   xxx千元。
            //其中：教育事业费   xxx千元、基本建设经费   xxx   千元、教育费附加   xxx   千元、科研经费   xxx   千元、其他   xxx   千元，地方教育附加   xxx   千元、地方基金   xxx   千元、从土地出让收益中计提的教育资金   xxx   千元。

            // 2、其他属于国家财政性教育经费中来源于中央   xxx   千元。

            IDALGlbInfo dalGlbInfo = DALResolver.Instance.Resolve<IDALGlbInfo>();
            // If no data-access implementation resolves, the method returns null.
            if (dalGlbInfo == null) {
                return null;
            }
            DataTable dtBuChongZiLiao = dalGlbInfo.SelectBuChongZiLiao(tableName, dqdm, guoLuJiCi, quShuLeiXing);
            // An empty result returns null. Only the first row is read below.
            if (dtBuChongZiLiao == null || dtBuChongZiLiao.Rows.Count == 0) {
                return null;
            }
            string[] arr = null;
            string strZ5 = string.Empty, strZ2Z01 = string.Empty, strZ2Z02 = string.Empty;
            // The "z5" prefix wins. A z2 table with a quShuLeiXing other than 1 or 2 leaves both
            // templates empty, and the method then returns null.
            if (tableName.ToLower().StartsWith("z5"))
            {
                strZ5 = "补充资料：普通高等职业学校中的年初中专学生数  {0}  人，年末中专学生数  {1}  人。";
            }
            else if (tableName.ToLower().StartsWith("z2"))
            {
                if (quShuLeiXing == 1)
                {
                    strZ2Z01 = "补充资料：1、中央属学校地方共建经费   {0}   千元。其中：教育事业费   {1}   千元、基本建设经费   {2}   千元、教育费附加   {3}   千元、科研经费   {4}   千元、其他   {5}   千元、地方教育附加   {6}   千元、地方基金   {7}   千元、从土地出让收益中计提的教育资金   {8}   千元。";
                    strZ2Z02 = "                 2、其他属于国家财政性教育经费中来源于地方   {0}   千元。";
                }
                else if (quShuLeiXing == 2)
                {
                    strZ2Z01 = "补充资料：1、地方属学校中央共建经费   {0}   千元。其中：教育事业费   {1}   千元、基本建设经费   {2}   千元、教育费附加   {3}   千元、科研经费   {4}   千元、其他   {5}   千元、地方教育附加   {6}   千元、地方基金   {7}   千元、从土地出让收益中计提的教育资金   {8}   千元。";
                    strZ2Z02 = "                  2、其他属于国家财政性教育经费中来源于中央   {0}   千元。";
                }
            }

            if (!string.IsNullOrEmpty(strZ5))
            {
                string z01 = dtBuChongZiLiao.Rows[0]["zf1"].ToString();
                string z02 = dtBuChongZiLiao.Rows[0]["zf2"].ToString();
                // An empty field becomes double.MinValue so that the clamp below maps it to 0.
                // double.Parse uses the current culture, and a non-numeric string throws out of
                // this method because there is no catch here.
                double dbZ01 = string.IsNullOrEmpty(z01) ? double.MinValue : double.Parse(z01);
                double dbZ02 = string.IsNullOrEmpty(z02) ? double.MinValue : double.Parse(z02);
                // Negative values become 0. Unlike the z2 figures, these two counts are not
                // scaled.
                dbZ01 = dbZ01 < 0 ? 0 : dbZ01;
                dbZ02 = dbZ02 < 0 ? 0 : dbZ02;
                strZ5 = string.Format(strZ5, dbZ01, dbZ02);
                // The result always starts with an empty element, followed by the formatted line.
                arr = new string[] { "", strZ5 };
            }
            else if (!string.IsNullOrEmpty(strZ2Z01) && !string.IsNullOrEmpty(strZ2Z02))
            {
                // Columns z01 to z09 fill the nine placeholders of the first line, and z10 fills
                // the second line.
                string z01 = dtBuChongZiLiao.Rows[0]["z01"].ToString();
                string z02 = dtBuChongZiLiao.Rows[0]["z02"].ToString();
                string z03 = dtBuChongZiLiao.Rows[0]["z03"].ToString();
                string z04 = dtBuChongZiLiao.Rows[0]["z04"].ToString();
                string z05 = dtBuChongZiLiao.Rows[0]["z05"].ToString();
                string z06 = dtBuChongZiLiao.Rows[0]["z06"].ToString();
                string z07 = dtBuChongZiLiao.Rows[0]["z07"].ToString();
                string z08 = dtBuChongZiLiao.Rows[0]["z08"].ToString();
                string z09 = dtBuChongZiLiao.Rows[0]["z09"].ToString();
                string z10 = dtBuChongZiLiao.Rows[0]["z10"].ToString();

                double dbZ01 = string.IsNullOrEmpty(z01) ? double.MinValue : double.Parse(z01);
                double dbZ02 = string.IsNullOrEmpty(z02) ? double.MinValue : double.Parse(z02);
                double dbZ03 = string.IsNullOrEmpty(z03) ? double.MinValue : double.Parse(z03);
                double dbZ04 = string.IsNullOrEmpty(z04) ? double.MinValue : double.Parse(z04);
                double dbZ05 = string.IsNullOrEmpty(z05) ? double.MinValue : double.Parse(z05);
                double dbZ06 = string.IsNullOrEmpty(z06) ? double.MinValue : double.Parse(z06);
                double dbZ07 = string.IsNullOrEmpty(z07) ? double.MinValue : double.Parse(z07);
                double dbZ08 = string.IsNullOrEmpty(z08) ? double.MinValue : double.Parse(z08);
                double dbZ09 = string.IsNullOrEmpty(z09) ? double.MinValue : double.Parse(z09);
                double dbZ10 = string.IsNullOrEmpty(z10) ? double.MinValue : double.Parse(z10);

                // Scaled by 0.001 only after the sign check, so 12500 becomes 12.5 while a blank
                // or negative value becomes 0.
                dbZ01 = dbZ01 < 0 ? 0 : dbZ01 * 0.001;
                dbZ02 = dbZ02 < 0 ? 0 : dbZ02 * 0.001;
                dbZ03 = dbZ03 < 0 ? 0 : dbZ03 * 0.001;
                dbZ04 = dbZ04 < 0 ? 0 : dbZ04 * 0.001;
                dbZ05 = dbZ05 < 0 ? 0 : dbZ05 * 0.001;
                dbZ06 = dbZ06 < 0 ? 0 : dbZ06 * 0.001;
                dbZ07 = dbZ07 < 0 ? 0 : dbZ07 * 0.001;
                dbZ08 = dbZ08 < 0 ? 0 : dbZ08 * 0.001;
                dbZ09 = dbZ09 < 0 ? 0 : dbZ09 * 0.001;
                dbZ10 = dbZ10 < 0 ? 0 : dbZ10 * 0.001;

                // Default double formatting is used, so 12.5 prints as "12.5" and 0 as "0".
                strZ2Z01 = string.Format(strZ2Z01, dbZ01, dbZ02, dbZ03, dbZ04, dbZ05, dbZ06, dbZ07, dbZ08, dbZ09);
                strZ2Z02 = string.Format(strZ2Z02, dbZ10);
                // Follows the same shape as the z5 result: an empty element, then the two text
                // lines.
                arr = new string[] { "", strZ2Z01, strZ2Z02 };
            }
            return arr;
        }
    }
}
