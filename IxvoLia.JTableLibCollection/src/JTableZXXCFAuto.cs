/*
 * Runs an automatic split of a set of prepared DataTables through a chain of executor objects, in
 * a fixed order: j2_1, then every j2_2f table, j2_2, every j2_3f table, j2_3 and finally j2_4.
 * Options saved by an earlier run are read from the JSON in dataState.ZXXCFExtend into static
 * fields of JTableZXXCFAutoExecutor, which all executors share, and are written back as compact
 * JSON after the run. Init binds each executor to its mapping, source table and child tables, and
 * Execute runs one split and gathers its messages. The outcome is logged as an error when any
 * check message was gathered, otherwise as info.
 */
using IxvoLia.JTableLibUnity;
using System;
using System.Collections.Generic;
using System.Data;
using IxvoLia.Unity;
using IxvoLia.JTableLibUnity.Model;
using System.Linq;
using System.Windows;
using IxvoLia.Model;
using IxvoLia.Common;
using Newtonsoft.Json.Linq;
using log4net;
namespace IxvoLia.JTableLibCollection
{
    public class JTableZXXCFAuto : JTableZXXCFBase
    {
        /// <summary>
        /// Replaced at the start of every Spliter call; Init searches it for the entry whose
        /// DataTableName matches a table name, ignoring case.
        /// </summary>
        private List<ModelJTableMapping> mappings;

        /// <summary>
        /// Accumulates each executor's Exceptions through Execute; Spliter never clears it, so a
        /// second call on the same instance appends to the earlier messages.
        /// </summary>
        public List<String> Exceptions;
        /// <summary>
        /// Filled from CheckZXXCFAviliableExceptions; a non-empty list at the end of Spliter
        /// selects the error log and the early return.
        /// </summary>
        public List<String> CheckExceptions;

        public JTableZXXCFAuto()
        {
            Exceptions = new List<string>();
            CheckExceptions = new List<string>();
        }

        /// <summary>
        /// Requires ZXXCFMode 1 and prepared tables named j2_1, j2_2, j2_3 and j2_4; Find returns
        /// null for a missing name and the following Key1 access then throws.
        /// </summary>
        public void Spliter(ModelReporter modelReporter, JTableSetting setting, ModelJTableDataState dataState, List<ModelJTableMapping> mappings, DataTable[] datas)
        {
            if (dataState.ZXXCFMode != 1)
            {
                // Any other mode stops here, before any static field is touched.
                throw new ArgumentException("不是自动拆分");
            }
            Newtonsoft.Json.Linq.JObject jObjectExtend = null;
            string extend=dataState.ZXXCFExtend;
            // Cleared first so that only a JSON object that parses below marks the stored options
            // as valid.
            JTableZXXCFAutoExecutor.ExtendAllreadySet = false;
            if (!string.IsNullOrEmpty(extend))
            {
                //预处理已经运行过一次,获取预处理设置的值
                try
                {
                    // A parse error is swallowed and leaves jObjectExtend null, which leads to the
                    // else branch and a fresh, empty object.
                    jObjectExtend = Newtonsoft.Json.Linq.JObject.Parse(extend);
                }
                catch (Exception) { }

                if (jObjectExtend != null)
                {
                    // Each key is optional; a missing key leaves its static field untouched, and
                    // because the flag below is still set true, the reset block is skipped and the
                    // value left by an earlier Spliter call is kept.
                    if (jObjectExtend["zsf"] != null)
                    {
                        //是否有住宿费
                        JTableZXXCFAutoExecutor.ExtendZhuSuFeiFree = Convert.ToBoolean(jObjectExtend["zsf"]);
                    }
                    if (jObjectExtend["xf"] != null)
                    {
                        //是否有学费
                        JTableZXXCFAutoExecutor.ExtendxueFeiFree = Convert.ToBoolean(jObjectExtend["xf"]);
                    }
                    if (jObjectExtend["syf"] != null)
                    {
                        //是否有实验费
                        JTableZXXCFAutoExecutor.ExtendshiYeFree = Convert.ToBoolean(jObjectExtend["syf"]);
                    }
                    if (jObjectExtend["gzhsbz"] != null)
                    {
                        //是否有高中伙食补助
                        JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhu = Convert.ToBoolean(jObjectExtend["gzhsbz"]);
                    }
                    if (jObjectExtend["gzmfjks"] != null)
                    {
                        //是否有高中免费教科书
                        JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShu = Convert.ToBoolean(jObjectExtend["gzmfjks"]);
                    }
                    if (jObjectExtend["gzjssgyjf"] != null)
                    {
                        //是否有高中寄宿生公用经费
                        JTableZXXCFAutoExecutor.ExtendGaoZhongHasJiSuShengGongYongJingfei = Convert.ToBoolean(jObjectExtend["gzjssgyjf"]);
                    }

                    // These conversions sit outside the try, so a value that Convert.ToInt64
                    // rejects propagates out of Spliter.
                    if (jObjectExtend["zxfv"] != null)
                    {
                        //住宿费值
                        JTableZXXCFAutoExecutor.ExtendZhuSuFeiValue = Convert.ToInt64(jObjectExtend["zxfv"]);
                    }
                    if (jObjectExtend["xfv"] != null)
                    {
                        //学费值
                        JTableZXXCFAutoExecutor.ExtendxueFeiValue = Convert.ToInt64(jObjectExtend["xfv"]);
                    }
                    if (jObjectExtend["syfv"] != null)
                    {
                        //实验费值
                        JTableZXXCFAutoExecutor.ExtendshiYeValue = Convert.ToInt64(jObjectExtend["syfv"]);
                    }
                    if (jObjectExtend["gzhsbzv"] != null)
                    {
                        //高中伙食补助值
                        JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhuTotalValue = Convert.ToInt64(jObjectExtend["gzhsbzv"]);
                    }
                    if (jObjectExtend["gzmfjksv"] != null)
                    {
                        //高中免费教科书值
                        JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShuTotalValue = Convert.ToInt64(jObjectExtend["gzmfjksv"]);
                    }
                    if (jObjectExtend["gzjssgyjfv"] != null)
                    {
                        //高中寄宿生公用经费值
                        JTableZXXCFAutoExecutor.ExtendGaoZhongHasJiSuShengGongyongJingfeiValue = Convert.ToInt64(jObjectExtend["gzjssgyjfv"]);
                    }

                    // Set whenever the text parsed as an object, even if it held none of the keys.
                    JTableZXXCFAutoExecutor.ExtendAllreadySet = true;
                }
                else
                {
                    jObjectExtend = new JObject();
                }
            }
            else
            {
                //没有预处理过
                jObjectExtend = new JObject();
            }

            // With no stored options, all six flags become false and all six values zero, so
            // nothing from a previous call carries over.
            if (!JTableZXXCFAutoExecutor.ExtendAllreadySet)
            {
                JTableZXXCFAutoExecutor.ExtendZhuSuFeiFree = false;
                JTableZXXCFAutoExecutor.ExtendxueFeiFree = false;
                JTableZXXCFAutoExecutor.ExtendshiYeFree = false;
                JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhu = false;
                JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShu = false;
                JTableZXXCFAutoExecutor.ExtendGaoZhongHasJiSuShengGongYongJingfei = false;
                JTableZXXCFAutoExecutor.ExtendZhuSuFeiValue = 0;
                JTableZXXCFAutoExecutor.ExtendxueFeiValue = 0;
                JTableZXXCFAutoExecutor.ExtendshiYeValue = 0;
                JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhuTotalValue = 0;
                JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShuTotalValue = 0;
                JTableZXXCFAutoExecutor.ExtendGaoZhongHasJiSuShengGongyongJingfeiValue = 0;
            }


            // Must be assigned before any Init call, since Init reads this field.
            this.mappings = mappings;
            //数据预处理
            List<GenericKV<DataTable, Dictionary<Int32, DataTable>>> tables = Prepare(modelReporter, setting, dataState, datas);
            // Static, so these must be set before the first executor is initialized or run.
            JTableZXXCFAutoExecutor.Setting = setting;
            JTableZXXCFAutoExecutor.DataState = dataState;

            //1.4.1 拆分计算小学生均公用经费支出及所需结余与上年度结转支出数
            GenericKV<DataTable, Dictionary<Int32, DataTable>> j2_1tableKv1 = tables.Find(itor => { return itor.Key1.TableName == "j2_1"; });
            // All three dictionaries are rebuilt from row 0 of the j2_1 source table, each with
            // keys 411, 413 and 61, before executorj2_1 runs.
            JTableZXXCFAutoExecutor.NPJXSS = new Dictionary<Int32, Double>();
            JTableZXXCFAutoExecutor.NPJXSS.Add(411, CalculateXXS(j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_ncgz"), j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_nmgz")));
            JTableZXXCFAutoExecutor.NPJXSS.Add(413, CalculateXXS(j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_nccz"), j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_nmcz")));
            JTableZXXCFAutoExecutor.NPJXSS.Add(61, CalculateXXS(j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_ncxx"), j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_nmxx")));
            //1.4.2 拆分小学生均公用经费支出及所需结余与上年度结转支出数
            JTableZXXCFAutoExecutor.NPJSBJDXSS = new Dictionary<Int32, Double>();
            JTableZXXCFAutoExecutor.NPJSBJDXSS.Add(411, CalculateXXS(j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_ncgzsbjd"), j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_nmgzsbjd")));
            JTableZXXCFAutoExecutor.NPJSBJDXSS.Add(413, CalculateXXS(j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_ncczsbjd"), j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_nmczsbjd")));
            JTableZXXCFAutoExecutor.NPJSBJDXSS.Add(61, CalculateXXS(j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_ncxxsbjd"), j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_nmxxsbjd")));
            //1.4.3 拆分计算小学生均计算机教育功能设备购置费及所需结余与上年度结转支出数
            JTableZXXCFAutoExecutor.NPJJSXS = new Dictionary<Int32, Double>();
            JTableZXXCFAutoExecutor.NPJJSXS.Add(411, CalculateXXS(j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_ncgzjsxs"), j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_nmgzjsxs")));
            JTableZXXCFAutoExecutor.NPJJSXS.Add(413, CalculateXXS(j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_ncczjsxs"), j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_nmczjsxs")));
            JTableZXXCFAutoExecutor.NPJJSXS.Add(61, CalculateXXS(j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_ncxxjsxs"), j2_1tableKv1.Key1.Achieve<Int64>(0, "j_sl_nmxxjsxs")));
            //执行数据拆分机器
            JTableZXXCFAutoExecutorJ2_1 executorj2_1 = new JTableZXXCFAutoExecutorJ2_1();
            Init(executorj2_1, j2_1tableKv1);
            this.Execute(executorj2_1);

            //计算完毕J2-1表执行器，获取其正确的物品及服务价格构成标准数据
            Int64[] wpjzJson = executorj2_1.GetChildValue(executorj2_1["$j2_1[6,1]$"]);
            JTableZXXCFAutoExecutor.WPJZGS = new Dictionary<Int32, Double>();
            JTableZXXCFAutoExecutor.WPJZGS.Add(411, wpjzJson[0]);
            JTableZXXCFAutoExecutor.WPJZGS.Add(413, wpjzJson[1]);
            JTableZXXCFAutoExecutor.WPJZGS.Add(61, wpjzJson[2]);


            //j2-2f先跑
            List<JTableZXXCFAutoExecutor> j2_2fs = new List<JTableZXXCFAutoExecutor>();
            // Each j2_2f table gets its own executor, run at once and kept so it can be handed to
            // j2_2's Execute.
            foreach (GenericKV<DataTable, Dictionary<Int32, DataTable>> kv2 in tables.FindAll(itor => { return itor.Key1.TableName == "j2_2f"; }))
            {
                JTableZXXCFAutoExecutorJ2_2f executorj2_2f = new JTableZXXCFAutoExecutorJ2_2f();
                Init(executorj2_2f, kv2);
                this.Execute(executorj2_2f);
                j2_2fs.Add(executorj2_2f);

            }

            GenericKV<DataTable, Dictionary<Int32, DataTable>> j2_2tableKv1 = tables.Find(itor => { return itor.Key1.TableName == "j2_2"; });
            JTableZXXCFAutoExecutor executorj2_2 = new JTableZXXCFAutoExecutorJ2_2();
            Init(executorj2_2, j2_2tableKv1);
            //实验费没有预先赋值
            //需要判断实验费是自动赋值还是手动
            GenericKV<DataTable, Dictionary<Int32, DataTable>> j2_3tableKv1 = tables.Find(itor => { return itor.Key1.TableName == "j2_3"; });
            JTableZXXCFAutoExecutor executorj2_3 = new JTableZXXCFAutoExecutorJ2_3();
            Init(executorj2_3, j2_3tableKv1);
            // When j2_3 [1,2] is 0, the value comes from j2_2 source cell [9,1] and the flag is
            // forced false, overriding anything loaded from the JSON.
            if (executorj2_3.GetSourceCellValue(executorj2_3["$j2_3[1,2]$"]) == 0)
            {
                JTableZXXCFAutoExecutor.ExtendshiYeValue = executorj2_2.GetSourceCellValue(executorj2_2["$j2_2[9,1]$"]);
                JTableZXXCFAutoExecutor.ExtendshiYeFree = false;
            }
            this.Execute(executorj2_2, j2_2fs.ToArray());

            //第2_3f表必须要在第2_3表之前跑
            List<JTableZXXCFAutoExecutor> j2_3fs = new List<JTableZXXCFAutoExecutor>();
            // These executors are only initialized here; they run after the prompts below, so they
            // see any flags those set.
            foreach (GenericKV<DataTable, Dictionary<Int32, DataTable>> kv3 in tables.FindAll(itor => { return itor.Key1.TableName == "j2_3f"; }))
            {
                JTableZXXCFAutoExecutorJ2_3f executorj2_3f = new JTableZXXCFAutoExecutorJ2_3f();
                Init(executorj2_3f, kv3);
                j2_3fs.Add(executorj2_3f);
            }

            // Only XXLBDM 412 and 415 sum these cells and may ask; every other value skips
            // straight to execution.
            switch (setting.XXLBDM)
            {
                case 412:
                case 415:
                    // Example: j2_3 [23,1] is 5 and two j2_3f tables hold 3 and 0, giving 8. If
                    // options were loaded and the stored total is 8, no question is asked and the
                    // stored flag stays. If the stored total is 6, it becomes 8 and MessageBoxShow
                    // sets the flag. If the new total is 0, the total is stored but the flag keeps
                    // its previous value.
                    Int64 hasGaoZhongEatHsbz = executorj2_3.GetSourceCellValue(executorj2_3["$j2_3[23,1]$"]);
                    foreach (JTableZXXCFAutoExecutor executor in j2_3fs)
                    {
                        hasGaoZhongEatHsbz = hasGaoZhongEatHsbz + executor.GetSourceCellValue(executor["$j2_3f[23,1]$"]);
                    }
                    if (!JTableZXXCFAutoExecutor.ExtendAllreadySet || hasGaoZhongEatHsbz != JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhuTotalValue)
                    {
                        JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhuTotalValue = hasGaoZhongEatHsbz;
                        if (hasGaoZhongEatHsbz > 0)
                        {
                            JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhu = MessageBoxShow("高中是否有学生伙食补助");
                        }
                    }


                    // Same rule as above, using cell [24,1] and the other stored total and flag.
                    Int64 hasGaoZhongHasMianFeiJiaoKeShu = executorj2_3.GetSourceCellValue(executorj2_3["$j2_3[24,1]$"]);
                    foreach (JTableZXXCFAutoExecutor executor in j2_3fs)
                    {
                        hasGaoZhongHasMianFeiJiaoKeShu = hasGaoZhongHasMianFeiJiaoKeShu + executor.GetSourceCellValue(executor["$j2_3f[24,1]$"]);
                    }
                    if (!JTableZXXCFAutoExecutor.ExtendAllreadySet || hasGaoZhongHasMianFeiJiaoKeShu != JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShuTotalValue)
                    {
                        JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShuTotalValue = hasGaoZhongHasMianFeiJiaoKeShu;
                        if (hasGaoZhongHasMianFeiJiaoKeShu > 0)
                        {
                            JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShu = MessageBoxShow("高中是否有免费教科书");
                        }
                    }
                    break;
                default:
                    break;
            }

            // Every j2_3f executor runs before j2_3, which then receives them all.
            foreach (JTableZXXCFAutoExecutor executor in j2_3fs)
            {
                this.Execute(executor);
            }
            this.Execute(executorj2_3, j2_3fs.ToArray());


            // All three [7,1] values are read before either merge below. Example: 411 holds 100,
            // 413 holds 40 and 61 holds 30.
            Int64 j13 = executorj2_3.GetXXLBDMCellValue(413, executorj2_3["$j2_3[13,1]$"]);
            Int64 j14 = executorj2_3.GetXXLBDMCellValue(413, executorj2_3["$j2_3[14,1]$"]);
            Int64 j13_1_gz = executorj2_1.GetXXLBDMCellValue(61, executorj2_1["$j2_1[7,1]$"]);
            Int64 j24_1_cz = executorj2_1.GetXXLBDMCellValue(413, executorj2_1["$j2_1[7,1]$"]);
            Int64 j14_1_xx = executorj2_1.GetXXLBDMCellValue(411, executorj2_1["$j2_1[7,1]$"]);
            // When both j2_3 cells for 413 are 0, the 413 amount of j2_1 [7,1] moves into 411: 100
            // + 40 gives 140 and 413 becomes 0.
            if (j13 == 0 && j14 == 0)
            {
                j14_1_xx = j24_1_cz + j14_1_xx;
                executorj2_1.SetXXLBDMCellValue(411, executorj2_1["$j2_1[7,1]$"], j14_1_xx);
                executorj2_1.SetXXLBDMCellValue(413, executorj2_1["$j2_1[7,1]$"], 0);
            }

            Int64 j23 = executorj2_3.GetXXLBDMCellValue(61, executorj2_3["$j2_3[13,1]$"]);
            Int64 j24 = executorj2_3.GetXXLBDMCellValue(61, executorj2_3["$j2_3[14,1]$"]);
            // When both j2_3 cells for 61 are 0, the 61 amount moves into 411. j14_1_xx already
            // includes the 413 amount if the first merge ran, so the example gives 30 + 140 = 170;
            // without the first merge it would be 30 + 100 = 130.
            if (j23 == 0 && j24 == 0)
            {
                executorj2_1.SetXXLBDMCellValue(411, executorj2_1["$j2_1[7,1]$"], j13_1_gz + j14_1_xx);
                executorj2_1.SetXXLBDMCellValue(61, executorj2_1["$j2_1[7,1]$"], 0);
            }


            //执行J2-4表后把预处理结果写入数据状态中
            GenericKV<DataTable, Dictionary<Int32, DataTable>> j2_4tableKv1 = tables.Find(itor => { return itor.Key1.TableName == "j2_4"; });
            // j2_4 is the last executor, run before the options are written back.
            JTableZXXCFAutoExecutor executorj2_4 = new JTableZXXCFAutoExecutorJ2_4();
            Init(executorj2_4, j2_4tableKv1);
            this.Execute(executorj2_4);

            // All twelve keys are written on every run, so the next call finds the options and
            // sets ExtendAllreadySet.
            jObjectExtend["zsf"] = JTableZXXCFAutoExecutor.ExtendZhuSuFeiFree;
            jObjectExtend["xf"] = JTableZXXCFAutoExecutor.ExtendxueFeiFree;
            jObjectExtend["syf"] = JTableZXXCFAutoExecutor.ExtendshiYeFree;
            jObjectExtend["gzhsbz"] = JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhu;
            jObjectExtend["gzmfjks"] = JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShu;
            jObjectExtend["gzjssgyjf"] = JTableZXXCFAutoExecutor.ExtendGaoZhongHasJiSuShengGongYongJingfei;

            jObjectExtend["zxfv"] = JTableZXXCFAutoExecutor.ExtendZhuSuFeiValue;
            jObjectExtend["xfv"] = JTableZXXCFAutoExecutor.ExtendxueFeiValue;
            jObjectExtend["syfv"] = JTableZXXCFAutoExecutor.ExtendshiYeValue;
            jObjectExtend["gzhsbzv"] = JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhuTotalValue;
            jObjectExtend["gzmfjksv"] = JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShuTotalValue;
            jObjectExtend["gzjssgyjfv"] = JTableZXXCFAutoExecutor.ExtendGaoZhongHasJiSuShengGongyongJingfeiValue;

            // Line breaks and spaces are stripped to store compact JSON; every value here is a
            // boolean or a number, so no string content is altered.
            string extend2 = jObjectExtend.ToString();
            if (!string.IsNullOrEmpty(extend2))
            {
                extend2 = extend2.Replace("\n", "").Replace("\r", "").Replace(" ", "");
            }
            dataState.ZXXCFExtend = extend2;
            // The detailed Exceptions list appears only in this error message; the info line below
            // is written only when no check messages were gathered.
            if (CheckExceptions.Count > 0)
            {
                log.Error(setting.DWDM + setting.DWMC + "拆分出现不平情况，可能是由于拆分前数据不平造成\r\n" +
                                String.Join("\r\n", CheckExceptions) + "\r\r拆分详细\r\r" + String.Join("\r\n", Exceptions));
                return;
            }

            log.Info(setting.DWDM + setting.DWMC + "已拆平");
        }

        /// <summary>
        /// The mapping is matched on table name ignoring case; when none matches, null is passed to
        /// SetMapping. Child tables are zeroed only after both tables are assigned.
        /// </summary>
        private void Init(JTableZXXCFAutoExecutor executor, GenericKV<DataTable, Dictionary<Int32, DataTable>> kv)
        {
            ModelJTableMapping mapping = mappings.Find(itor => { return String.Compare(itor.DataTableName, kv.Key1.TableName, true) == 0; });
            executor.SetMapping(mapping);
            executor.SourceTable = kv.Key1;
            executor.ChildTables = kv.Key2;
            executor.SetChildTableToZero();
        }

        /// <summary>
        /// The params array may be empty; when given, those executors are passed to Split together
        /// with the main one.
        /// </summary>
        public void Execute(JTableZXXCFAutoExecutor executor, params JTableZXXCFAutoExecutor[] executors)
        {
            executor.Split(executors);
            if (executor.Exceptions.Count > 0)
            {
                this.Exceptions.AddRange(executor.Exceptions);
            }
            List<String> check = executor.CheckZXXCFAviliableExceptions();
            if (check.Count > 0)
            {
                this.CheckExceptions.AddRange(check);
            }
        }

        /// <summary>
        /// A single logger shared by all instances.
        /// </summary>
        static ILog log = LogManager.GetLogger(typeof(JTableZXXCFAuto));
    }
}
