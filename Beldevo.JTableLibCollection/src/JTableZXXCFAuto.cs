/*
 * Splits collected report data automatically, and only in mode 1, by running one executor per
 * source table in a fixed order: j2_1, then each j2_2f, j2_2, each j2_3f, j2_3 and finally j2_4.
 * Extend options are read from the data state's JSON text into static fields of
 * JTableZXXCFAutoExecutor, may be changed by yes/no prompts, and are written back as compact JSON
 * at the end. Before any executor splits, the setting, data state and the NPJXSS, NPJSBJDXSS and
 * WPJZGS dictionaries are also stored in static fields. Messages from every executor are gathered
 * into one list on this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using System.Data;
using Beldevo.Model._2015;
using IxvoLia.Model;
using System.Windows;
using log4net;
using Newtonsoft.Json.Linq;
using Beldevo.Common;

namespace Beldevo.JTableLibCollection
{
    public class JTableZXXCFAuto : JTableZXXCFBase
    {
        /// <summary>
        /// 初始化.
        /// </summary>
        public JTableZXXCFAuto()
        {
            // The list starts empty per instance; Execute appends to it, so messages accumulate
            // across repeated Spliter calls on the same object.
            this.Exceptions = new List<String>();
        }

        /// <summary>
        /// 拆分.
        /// </summary>
        /// <param name="modelReporter">报送实体.</param>
        /// <param name="setting">报表配置.</param>
        /// <param name="dataState">采集状态.</param>
        /// <param name="mappings">表间对应关系.</param>
        /// <param name="datas">数据.</param>
        public void Spliter(
            ModelReporter modelReporter,
            JTableSetting setting,
            ModelJTableDataState dataState,
            List<ModelJTableMapping> mappings,
            DataTable[] datas)
        {
            // Any mode other than 1 throws here, before any static executor field is touched.
            if (dataState.ZXXCFMode != 1)
            {
                throw new ArgumentException("不是自动拆分");
            }

            //处理扩展选项
            JObject object_extend = null;
            String jsonextend = dataState.ZXXCFExtend;
            // The flag is cleared first, so a missing, empty or unparsable extend string ends in
            // the reset block below; it becomes true only once a JSON object has been parsed.
            JTableZXXCFAutoExecutor.ExtendAllreadySet = false;
            if (!String.IsNullOrEmpty(jsonextend))
            {
                // A parse failure is swallowed and leaves object_extend null, so the else branch
                // replaces it with an empty object and bad JSON is treated like no JSON.
                try
                {
                    object_extend = JObject.Parse(jsonextend);
                }
                catch (Exception)
                {

                }

                if (object_extend != null)
                {
                    // Each key is optional; an absent key keeps whatever the static field held
                    // from an earlier call, because the reset block does not run once the flag is
                    // true.
                    if (object_extend["zsf"] != null)
                    {
                        JTableZXXCFAutoExecutor.ExtendZhuSuFeiFree = Convert.ToBoolean(object_extend["zsf"]);
                    }

                    if (object_extend["xf"] != null)
                    {
                        JTableZXXCFAutoExecutor.ExtendxueFeiFree = Convert.ToBoolean(object_extend["xf"]);
                    }

                    if (object_extend["syf"] != null)
                    {
                        JTableZXXCFAutoExecutor.ExtendshiYeFree = Convert.ToBoolean(object_extend["syf"]);
                    }

                    if (object_extend["gzhsbz"] != null)
                    {
                        JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhu = Convert.ToBoolean(object_extend["gzhsbz"]);
                    }

                    if (object_extend["gzmfjks"] != null)
                    {
                        JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShu = Convert.ToBoolean(object_extend["gzmfjks"]);
                    }

                    if (object_extend["zxfv"] != null)
                    {
                        // These conversions sit outside the try, so a value that cannot convert to
                        // Int64 throws out of Spliter.
                        JTableZXXCFAutoExecutor.ExtendZhuSuFeiValue = Convert.ToInt64(object_extend["zxfv"]);
                    }

                    if (object_extend["xfv"] != null)
                    {
                        JTableZXXCFAutoExecutor.ExtendxueFeiValue = Convert.ToInt64(object_extend["xfv"]);
                    }

                    if (object_extend["syfv"] != null)
                    {
                        JTableZXXCFAutoExecutor.ExtendshiYeValue = Convert.ToInt64(object_extend["syfv"]);
                    }

                    if (object_extend["gzhsbzv"] != null)
                    {
                        JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhuTotalValue = Convert.ToInt64(object_extend["gzhsbzv"]);
                    }

                    if (object_extend["gzmfjksv"] != null)
                    {
                        JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShuTotalValue = Convert.ToInt64(object_extend["gzmfjksv"]);
                    }

                    JTableZXXCFAutoExecutor.ExtendAllreadySet = true;

                }
                else
                {
                    object_extend = new JObject();
                }

            }
            else
            {
                object_extend = new JObject();
            }

            // With no options read, every flag is reset to false and every value to 0, so results
            // from an earlier call cannot carry over; a false flag also makes the total checks
            // below always re-evaluate.
            if (JTableZXXCFAutoExecutor.ExtendAllreadySet == false)
            {
                //重置
                JTableZXXCFAutoExecutor.ExtendZhuSuFeiFree = false;
                JTableZXXCFAutoExecutor.ExtendxueFeiFree = false;
                JTableZXXCFAutoExecutor.ExtendshiYeFree = false;
                JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhu = false;
                JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShu = false;
                JTableZXXCFAutoExecutor.ExtendZhuSuFeiValue = 0;
                JTableZXXCFAutoExecutor.ExtendxueFeiValue = 0;
                JTableZXXCFAutoExecutor.ExtendshiYeValue = 0;
                JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhuTotalValue = 0;
                JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShuTotalValue = 0;
            }


            {
                // Stored before any Init call, because Init looks up each executor's mapping in
                // this field by table name.
                this.mappings = mappings;
                // In each pair, Key1 is the source table that is matched by TableName below, and
                // Key2 holds its child tables keyed by int; Init passes both to the executor.
                List<GenericKV<DataTable, Dictionary<int, DataTable>>> tableKVs = this.Prepare(modelReporter, setting, dataState, datas);

                // These statics are shared by every executor created below, so they must be set
                // before the first Execute.
                JTableZXXCFAutoExecutor.Setting = setting;
                JTableZXXCFAutoExecutor.DataState = dataState;

                {

                    //* npjxss
                    {
                        // Find returns null when no j2_1 table is present, and kv.Key1 then throws
                        // a NullReferenceException.
                        GenericKV<DataTable, Dictionary<int, DataTable>> kv = tableKVs.Find(itor => itor.Key1.TableName == "j2_1");
                        // New dictionaries are built on every call, so Add with the fixed keys
                        // 411, 413 and 61 cannot collide; each value is CalculateXXS of a pair of
                        // columns read from row 0 of j2_1.
                        JTableZXXCFAutoExecutor.NPJXSS = new Dictionary<int, double>();
                        JTableZXXCFAutoExecutor.NPJXSS.Add(
                            411,
                            CalculateXXS(
                                kv.Key1.Achieve<Int64>(0, "j_sl_ncgz"),
                                kv.Key1.Achieve<Int64>(0, "j_sl_nmgz")));
                        JTableZXXCFAutoExecutor.NPJXSS.Add(
                            413,
                            CalculateXXS(
                                kv.Key1.Achieve<Int64>(0, "j_sl_nccz"),
                                kv.Key1.Achieve<Int64>(0, "j_sl_nmcz")));
                        JTableZXXCFAutoExecutor.NPJXSS.Add(
                            61,
                            CalculateXXS(
                                kv.Key1.Achieve<Int64>(0, "j_sl_ncxx"),
                                kv.Key1.Achieve<Int64>(0, "j_sl_nmxx")));

                        // These use the same three keys as above, but read the column pairs that
                        // carry the sbjd suffix.
                        JTableZXXCFAutoExecutor.NPJSBJDXSS = new Dictionary<int, double>();
                        JTableZXXCFAutoExecutor.NPJSBJDXSS.Add(
                            411,
                            CalculateXXS(
                                kv.Key1.Achieve<Int64>(0, "j_sl_ncgzsbjd"),
                                kv.Key1.Achieve<Int64>(0, "j_sl_nmgzsbjd")));
                        JTableZXXCFAutoExecutor.NPJSBJDXSS.Add(
                            413,
                            CalculateXXS(
                                kv.Key1.Achieve<Int64>(0, "j_sl_ncczsbjd"),
                                kv.Key1.Achieve<Int64>(0, "j_sl_nmczsbjd")));
                        JTableZXXCFAutoExecutor.NPJSBJDXSS.Add(
                            61,
                            CalculateXXS(
                                kv.Key1.Achieve<Int64>(0, "j_sl_ncxxsbjd"),
                                kv.Key1.Achieve<Int64>(0, "j_sl_nmxxsbjd")));
                    }

                    //* wpjxss
                    {
                        // j2_1 is split before all other tables because the value read from it
                        // fills WPJZGS.
                        JTableZXXCFAutoExecutorJ2_1 executor = new JTableZXXCFAutoExecutorJ2_1();
                        this.Init(executor, tableKVs.Find(itor => itor.Key1.TableName == "j2_1"));
                        this.Execute(executor);

                        // The first three entries of the returned array are stored under 411, 413
                        // and 61 in that order; an array shorter than three throws an
                        // IndexOutOfRangeException.
                        Int64[] tempvalues = executor.GetChildValue(executor["$j2_1[6,1]$"]);
                        JTableZXXCFAutoExecutor.WPJZGS = new Dictionary<int, double>();
                        JTableZXXCFAutoExecutor.WPJZGS.Add(411, tempvalues[0]);
                        JTableZXXCFAutoExecutor.WPJZGS.Add(413, tempvalues[1]);
                        JTableZXXCFAutoExecutor.WPJZGS.Add(61, tempvalues[2]);
                    }

                    //拆分j2_2所需的子表，这里的子表都是j2_2f
                    List<JTableZXXCFAutoExecutor> executor_fs = new List<JTableZXXCFAutoExecutor>();
                    // FindAll gives an empty list when there is no j2_2f, and j2_2 then runs with
                    // no child executors.
                    List<GenericKV<DataTable, Dictionary<int, DataTable>>> tableKVs_j2_2fs = tableKVs.FindAll(itor => itor.Key1.TableName == "j2_2f");
                    foreach (GenericKV<DataTable, Dictionary<int, DataTable>> kv in tableKVs_j2_2fs)
                    {
                        JTableZXXCFAutoExecutorJ2_2f tempexecutor = new JTableZXXCFAutoExecutorJ2_2f();
                        this.Init(tempexecutor, kv);
                        this.Execute(tempexecutor);
                        executor_fs.Add(tempexecutor);
                    }

                    //拆分j2_2
                    {
                        GenericKV<DataTable, Dictionary<int, DataTable>> kv = tableKVs.Find(itor => itor.Key1.TableName == "j2_2");
                        JTableZXXCFAutoExecutorJ2_2 executor = new JTableZXXCFAutoExecutorJ2_2();
                        this.Init(executor, kv);
                        // Every j2_2f executor has already been split when it is passed to j2_2
                        // here.
                        this.Execute(executor, executor_fs.ToArray());

                        //*拆分j2_3所需的子表，这里的子表都是j2_3f
                        List<JTableZXXCFAutoExecutor> executors_fs = new List<JTableZXXCFAutoExecutor>();
                        // Unlike the j2_2f executors, these are only initialized here; they are
                        // split after the prompts below, so any flags changed by the answers are
                        // already set when they run.
                        List<GenericKV<DataTable, Dictionary<int, DataTable>>> tableKVs_j2_3fs = tableKVs.FindAll(itor => itor.Key1.TableName == "j2_3f");
                        foreach (GenericKV<DataTable, Dictionary<int, DataTable>> kv2 in tableKVs_j2_3fs)
                        {
                            JTableZXXCFAutoExecutorJ2_3f tempexecutor = new JTableZXXCFAutoExecutorJ2_3f();
                            this.Init(tempexecutor, kv2);
                            executors_fs.Add(tempexecutor);
                        }

                        //*拆分j2_3
                        {
                            // The kv variable is reused to hold the j2_3 pair.
                            kv = tableKVs.Find(itor => itor.Key1.TableName == "j2_3");
                            JTableZXXCFAutoExecutor executor2 = new JTableZXXCFAutoExecutorJ2_3();
                            this.Init(executor2, kv);
                            {
                                // Only the senior and technical categories can prompt; any other
                                // category matches no case and skips this block.
                                switch (setting.XXLBDM)
                                {
                                    // Senior has no body and falls into the Technical case, so
                                    // both run the same block.
                                    case (Int16)ModelSchool.CategoryEnum.Senior:     //高中

                                    case (Int16)ModelSchool.CategoryEnum.Technical:  //中专
                                        {
                                            // The total is cell [23,1] of j2_3 plus the same cell
                                            // of each j2_3f; for example, 100 in j2_3 and 20 and
                                            // 30 in two j2_3f tables gives 150.
                                            Int64 tempvalue1 = executor2.GetSourceCellValue(executor2["$j2_3[23,1]$"]);
                                            foreach (JTableZXXCFAutoExecutor tempexecutor in executors_fs)
                                            {
                                                tempvalue1 += tempexecutor.GetSourceCellValue(tempexecutor["$j2_3f[23,1]$"]);
                                            }
                                            // The question is asked when no options were loaded or
                                            // the total differs from the saved one. With options
                                            // loaded and a saved total of 150, a new total of 150
                                            // skips the prompt and keeps the saved answer. The
                                            // saved total is updated before the prompt.
                                            if (JTableZXXCFAutoExecutor.ExtendAllreadySet == false || tempvalue1 != JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhuTotalValue)
                                            {
                                                JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhuTotalValue = tempvalue1;
                                                // A total of 0 asks nothing, and the flag keeps its
                                                // current value: false after a reset, or the loaded
                                                // answer.
                                                if (tempvalue1 > 0)
                                                {
                                                    // The call blocks until the user answers; only Yes
                                                    // sets the flag to true, and No sets it to false.
                                                    var r = MessageBox.Show(
                                                    "高中是否有学生伙食补助",
                                                    "提问",
                                                    MessageBoxButton.YesNo);

                                                    JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhu = (r == MessageBoxResult.Yes);
                                                }
                                            }

                                            // Same check as for row 23, using cell [24,1] and the
                                            // second flag and total.
                                            Int64 tempvalue2 = executor2.GetSourceCellValue(executor2["$j2_3[24,1]$"]);
                                            foreach (JTableZXXCFAutoExecutor tempexecutor in executors_fs)
                                            {
                                                tempvalue2 += tempexecutor.GetSourceCellValue(tempexecutor["$j2_3f[24,1]$"]);
                                            }
                                            if (JTableZXXCFAutoExecutor.ExtendAllreadySet == false || tempvalue2 != JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShuTotalValue)
                                            {
                                                JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShuTotalValue = tempvalue2;
                                                if (tempvalue2 > 0)
                                                {
                                                    var r = MessageBox.Show(
                                                    "高中是否有免费教科书",
                                                    "提问",
                                                    MessageBoxButton.YesNo);

                                                    JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShu = (r == MessageBoxResult.Yes);
                                                }
                                            }
                                        }
                                        break;
                                }
                            }

                            // The j2_3f executors are split only now, after the prompts, and are
                            // then handed to j2_3.
                            foreach (JTableZXXCFAutoExecutor tempexecutor in executors_fs)
                            {
                                this.Execute(tempexecutor);
                            }

                            this.Execute(executor2, executors_fs.ToArray());
                        }
                    }

                    //*拆分j2_4
                    {
                        // j2_4 runs last and gets no child executors.
                        GenericKV<DataTable, Dictionary<int, DataTable>> kv = tableKVs.Find(itor => itor.Key1.TableName == "j2_4");
                        JTableZXXCFAutoExecutor executor = new JTableZXXCFAutoExecutorJ2_4();
                        this.Init(executor, kv);
                        this.Execute(executor);


                        {
                            //保证扩展选项保存回去

                            object_extend["zsf"] = JTableZXXCFAutoExecutor.ExtendZhuSuFeiFree;
                            object_extend["xf"] = JTableZXXCFAutoExecutor.ExtendxueFeiFree;
                            object_extend["syf"] = JTableZXXCFAutoExecutor.ExtendshiYeFree;
                            object_extend["gzhsbz"] = JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhu;
                            object_extend["gzmfjks"] = JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShu;
                            object_extend["zxfv"] = JTableZXXCFAutoExecutor.ExtendZhuSuFeiValue;
                            object_extend["xfv"] = JTableZXXCFAutoExecutor.ExtendxueFeiValue;
                            object_extend["syfv"] = JTableZXXCFAutoExecutor.ExtendshiYeValue;
                            object_extend["gzhsbzv"] = JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhuTotalValue;
                            object_extend["gzmfjksv"] = JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShuTotalValue;
                            // The values written above are all ten current static options, each a
                            // boolean or an integer. JObject.ToString produces indented text, and
                            // stripping newlines, carriage returns and spaces compacts it, for
                            // example "zsf": false becomes "zsf":false.
                            String json = object_extend.ToString();
                            if (!String.IsNullOrEmpty(json))
                            {
                                json = json.Replace("\n", "").Replace("\r", "").Replace(" ", "");
                            }
                            // Saved back into the data state, so the next call loads these options
                            // with the flag true and asks again only when a total has changed.
                            dataState.ZXXCFExtend = json;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化.
        /// </summary>
        private void Init(JTableZXXCFAutoExecutor executor, GenericKV<DataTable, Dictionary<int, DataTable>> kv)
        {
            // Table names are compared case-insensitively; when no mapping matches, Find returns
            // null and null is passed to SetMapping.
            ModelJTableMapping mapping = this.mappings.Find(itor => String.Compare(itor.DataTableName, kv.Key1.TableName, true) == 0);
            executor.SetMapping(mapping);
            executor.SourceTable = kv.Key1;
            executor.ChildTables = kv.Key2;
        }

        /// <summary>
        /// 执行.
        /// </summary>
        public void Execute(JTableZXXCFAutoExecutor executor, params JTableZXXCFAutoExecutor[] executors)
        {
            // Split receives any child executors, and the executor's messages are collected after
            // it returns.
            executor.Split(executors);
            if (executor.Exceptions.Count > 0)
            {
                this.Exceptions.AddRange(executor.Exceptions);
            }
        }

        /// <summary>
        /// Holds the messages collected from every executor run through Execute on this instance.
        /// </summary>
        private List<String> Exceptions;

        /// <summary>
        /// Set by Spliter and read by Init; it is null until Spliter assigns it.
        /// </summary>
        private List<ModelJTableMapping> mappings;
    }
}
