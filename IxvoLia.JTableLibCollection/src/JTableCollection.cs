/*
 * Turns a report definition and a unit setting into the list of table entries a user works with,
 * and later splits and recalculates the data behind those entries. CheckReporter picks a report
 * kind from the setting's region and unit fields. Get walks the definition's tables and builds one
 * entry per parent table, attaching child tables and, for a school whose category must be split,
 * one entry per split category. Get and Spliter share dataState.ZXXCFMode: Get asks the user once
 * and stores the auto or manual choice, and Spliter reads it to pick the splitter before it
 * recomputes formula cells for each category group.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using RulesEngine;
using IxvoLia.Unity;
using IxvoLia.Common;
using System.Windows;
using IxvoLia.Model;
using Expression = RulesEngine.Expression;
using ReporterHelper = IxvoLia.JTableLibUnity.ReporterHelper;

namespace IxvoLia.JTableLibCollection
{
    /// <summary>
    /// Holds no instance state; its only field is the static sign of the administration table that
    /// JB expands, so every call depends only on its arguments and on dataState.
    /// </summary>
    public class JTableCollection : IJTableCollection
    {
        #region 验证
        /// <summary>
        /// 根据setting判断报表类型
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public Reporters CheckReporter(JTableSetting setting)
        {
            // Region code and region name are both required. Without them no report kind can be
            // chosen, so Reporters.None is returned after the message.
            if (string.IsNullOrEmpty(setting.DQDM) || string.IsNullOrEmpty(setting.DQMC))
            {
                MessageBox.Show("地区代码为空");
                return Reporters.None;
            }

            // The six unit and school fields, with numeric codes of 0 turned into empty strings so
            // that a zero code counts as missing, the same as an empty name.
            List<string> xxItems = new List<string>()
                { setting.DWDM, setting.DWMC, setting.LSGXDM==0?"":setting.LSGXDM.ToString(),
                    setting.LSGXMC, setting.XXLBDM==0?"":setting.XXLBDM.ToString(), setting.XXLBMC };

            // Stays None unless one of the branches below picks a kind.
            Reporters reporter = Reporters.None;
            // With no unit or school field filled in, the setting describes a region, and the kind
            // comes from the region code alone.
            if (xxItems.TrueForAll((item) => { return string.IsNullOrEmpty(item); }))
            {
                reporter = ReporterHelper.RegionOption(setting.DQDM);
            }
            else if (xxItems.TrueForAll((item) => { return !string.IsNullOrEmpty(item); }))
            {
                // With every field filled in, the kind comes from the school category code, passed
                // as text.
                reporter = ReporterHelper.SchoolOption(setting.XXLBDM.ToString());
            }
            else if (xxItems.Exists(item => { return string.IsNullOrEmpty(item); }))
            {
                // A partly filled setting still counts as a region when the unit code and unit
                // name equal the region code and region name, ignoring case.
                if (string.Compare(setting.DWDM, setting.DQDM, true) == 0 && string.Compare(setting.DWMC, setting.DQMC, true) == 0)
                {
                    reporter = ReporterHelper.RegionOption(setting.DQDM);
                }
                else
                {
                    System.Windows.MessageBox.Show("学校信息不完整");
                }
            }
            else
            {
                System.Windows.MessageBox.Show("学校信息不完整");
            }

            // Callers get Reporters.None on every branch that showed a message.
            return reporter;
        }
        #endregion

        #region 获取报表
        /// <summary>
        /// 根据setting返回报表集合
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public ObservableCollection<JTableSettingItem> Get(ModelReporter modelReporter, JTableSetting setting, ModelJTableDataState dataState)
        {
            // Filled in the order of modelReporter.Tables; in split mode the order is by split
            // category first and then by table.
            ObservableCollection<JTableSettingItem> settings = new ObservableCollection<JTableSettingItem>();
            // Tables holds both parent tables and child tables flagged IsGJCF; only parents
            // produce entries, and each child is reached through its parent's ChildSign.
            List<ModelReporterItem> items = modelReporter.Tables;
            ModelReporterItem item = null;

            // SC, PCSJ, GTHZ, XTXX and any kind not listed return an empty collection.
            switch (modelReporter.Sign)
            {
                // The 2017 overlay's cross-series total (jbdj): the tables of both series, as JB lists them.
                case Reporters.总校统计报表:
                case Reporters.JB:                   
                case Reporters.JC:
                // The kinds the views ask for (CheckReporter, the overlay and batch print): a higher-education school.
                case Reporters.Gaoxiao:
                case Reporters.TEST1:
                case Reporters.TEST3:
                case Reporters.Original_School:
                    // When all three codes are zero, every entry is read-only and LSGX and XXLB
                    // hold the names only; the else branch adds the codes and leaves entries
                    // editable.
                    if (setting.XXLBDM == 0 && setting.LSGXDM == 0 && setting.CXFLDM == 0)
                    {
                        for (int i = 0; i < items.Count; i++)
                        {
                            item = items[i];
                            if (!item.IsGJCF)
                            {
                                var temp = new JTableSettingItem();
                                // The entry starts as a copy of the whole setting, and only the
                                // per-table fields are overwritten after it.
                                setting.CopyTo(temp);
                                temp.Sign = item.Sign;
                                temp.DataTableName = item.DataTableName;
                                temp.Name = item.Name;
                                temp.Name2 = item.Name2;
                                temp.ReadOnly = true;

                                temp.zxxcfxxlb = 0;
                                temp.gjcf = 0;
                                temp.Reserved = 0;
                                temp.LSGX = temp.LSGXMC;
                                temp.XXLB = temp.XXLBMC;

                                if (!string.IsNullOrEmpty(item.ChildSign))
                                {
                                    // The child must be a table whose Sign equals ChildSign and
                                    // which is flagged IsGJCF; Find returns null when there is
                                    // none, and the next line reads its Sign.
                                    ModelReporterItem child = items.Find(itor => { return itor.Sign == item.ChildSign && itor.IsGJCF; });
                                    JTableSettingItem childSetting = new JTableSettingItem();
                                    // The child is copied from the finished parent entry, not from
                                    // the setting, so it starts with the parent's LSGX, XXLB and
                                    // other values before its own table fields replace them.
                                    temp.CopyTo(childSetting);
                                    childSetting.Sign = child.Sign;
                                    childSetting.Name = child.Name;
                                    childSetting.Name2 = child.Name2;
                                    childSetting.DataTableName = child.DataTableName;

                                    childSetting.zxxcfxxlb = 0;
                                    childSetting.gjcf = 0;
                                    childSetting.Reserved = 0;
                                    childSetting.ReadOnly = true;

                                    temp.Child = childSetting;
                                    // The parent holds its child through Child; the child is never
                                    // added to the collection on its own.
                                    temp.IsGJCFParent = true;
                                }

                                settings.Add(temp);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < items.Count; i++)
                        {
                            item = items[i];

                            if (!item.IsGJCF)
                            {
                                JTableSettingItem temp = new JTableSettingItem();
                                setting.CopyTo(temp);
                                // JGS is set from the setting only on tables that declare a
                                // JGSCell.
                                if (!string.IsNullOrEmpty(item.JGSCell))
                                {
                                    temp.JGS = setting.JGS;
                                }
                                temp.Sign = item.Sign;
                                temp.DataTableName = item.DataTableName;
                                temp.Name = item.Name;
                                temp.Name2 = item.Name2;
                                // With LSGXDM 25, the table signed j1_3f1 (ignoring case) is the
                                // single entry here marked read-only, with the marker put in front
                                // of its name.
                                if (setting.LSGXDM == 25 && string.Compare(temp.Sign, "j1_3f1", true) == 0)
                                {
                                    temp.Name = string.Format("[只读]{0}", item.Name);
                                    temp.ReadOnly = true;
                                }
                                temp.zxxcfxxlb = 0;
                                temp.gjcf = 0;
                                temp.Reserved = 0;
                                // Code appended to the name, so a name "N" with code 7 shows as
                                // "N-7".
                                temp.LSGX = string.Format("{0}-{1}", temp.LSGXMC, temp.LSGXDM);
                                temp.XXLB = string.Format("{0}-{1}", temp.XXLBMC, temp.XXLBDM);

                                if (!string.IsNullOrEmpty(item.ChildSign))
                                {
                                    ModelReporterItem child = items.Find(itor => { return itor.Sign == item.ChildSign && itor.IsGJCF; });
                                    JTableSettingItem childSetting = new JTableSettingItem();
                                    temp.CopyTo(childSetting);
                                    childSetting.Sign = child.Sign;
                                    childSetting.Name = child.Name;
                                    childSetting.Name2 = child.Name2;
                                    childSetting.DataTableName = child.DataTableName;

                                    childSetting.zxxcfxxlb = 0;
                                    childSetting.gjcf = 0;
                                    childSetting.Reserved = 0;

                                    temp.Child = childSetting;
                                    temp.IsGJCFParent = true;
                                }

                                settings.Add(temp);
                            }
                        }
                    }
                    break;
                case Reporters.ZXXPT:
                // Any other school, split by category where its category is combined.
                case Reporters.FeiGaoxiao:
                case Reporters.TEST2:
                case Reporters.Original_Kindergarten:
                    if (setting.XXLBDM == 0 && setting.LSGXDM == 0 && setting.CXFLDM == 0)
                    {
                        for (int i = 0; i < items.Count; i++)
                        {
                            item = items[i];

                            if (!item.IsGJCF)
                            {
                                JTableSettingItem temp = new JTableSettingItem();
                                setting.CopyTo(temp);
                                temp.Sign = item.Sign;
                                temp.Name = item.Name;
                                temp.Name2 = item.Name2;
                                temp.DataTableName = item.DataTableName;
                                temp.LSGX = temp.LSGXMC;
                                temp.XXLB = temp.XXLBMC;
                                temp.zxxcfxxlb = 0;
                                temp.gjcf = 0;
                                temp.Reserved = 0;
                                temp.ReadOnly = true;

                                if (!string.IsNullOrEmpty(item.ChildSign))
                                {
                                    ModelReporterItem child = items.Find(itor => { return itor.Sign == item.ChildSign && itor.IsGJCF; });
                                    JTableSettingItem childSetting = new JTableSettingItem();
                                    temp.CopyTo(childSetting);
                                    childSetting.Sign = child.Sign;
                                    childSetting.Name = child.Name;
                                    childSetting.Name2 = child.Name2;
                                    childSetting.DataTableName = child.DataTableName;
                                    // Unlike its parent in this branch, the child shows names with
                                    // codes appended.
                                    childSetting.LSGX = string.Format("{0}-{1}", childSetting.LSGXMC, childSetting.LSGXDM);
                                    childSetting.XXLB = string.Format("{0}-{1}", childSetting.XXLBMC, childSetting.XXLBDM);

                                    childSetting.zxxcfxxlb = 0;
                                    childSetting.gjcf = 0;
                                    childSetting.Reserved = 0;
                                    childSetting.ReadOnly = true;

                                    temp.Child = childSetting;
                                    temp.IsGJCFParent = true;
                                }

                                settings.Add(temp);
                            }
                        }
                    }
                    else if (JTableZXXCFHelper.xxlbdmNeedCF.Contains(setting.XXLBDM))
                    {
                        // The categories the combined category splits into, looked up in xxlbdmcf;
                        // a category missing from that map would throw KeyNotFoundException.
                        int[] xxlbdms = JTableZXXCFHelper.xxlbdmcf[setting.XXLBDM];

                        if (dataState.ZXXCFMode == 0)
                        {
                            // Mode 0 means no choice yet: Yes stores 1 (auto) and No stores 2
                            // (manual). The choice is kept in dataState, so later calls and
                            // Spliter reuse it without asking again.
                            dataState.ZXXCFMode = (sbyte)(MessageBox.Show("需要拆分，是否使用自动拆分?", "拆分提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes ? 1 : 2);
                        }
                        
                        if (dataState.ZXXCFMode == 1)
                        {
                            // One pass over all tables per split category: two categories and
                            // three parent tables give six entries, the three of the first
                            // category before those of the second.
                            for (int m = 0; m < xxlbdms.Length; m++)
                            {
                                int xxlbdm = xxlbdms[m];
                                string xxlbdmmc = JTableZXXCFHelper.xxlbdmmc[xxlbdm];

                                for (int i = 0; i < items.Count; i++)
                                {
                                    item = items[i];

                                    if (!item.IsGJCF)
                                    {
                                        JTableSettingItem temp = new JTableSettingItem();
                                        setting.CopyTo(temp);
                                        temp.Sign = item.Sign;
                                        // The category name goes in brackets before the table name
                                        // so entries of different categories can be told apart.
                                        temp.Name = string.Format("[{0}]{1}", xxlbdmmc, item.Name);
                                        temp.Name2 = item.Name2;
                                        temp.DataTableName = item.DataTableName;
                                        // Tags the entry with its split category; Spliter later
                                        // groups the data tables by this value.
                                        temp.zxxcfxxlb = (short)xxlbdm;
                                        // In auto mode only entries of the school's own category
                                        // stay editable; every other split category is read-only
                                        // and gets the marker after its name.
                                        if (temp.zxxcfxxlb != setting.XXLBDM)
                                        {
                                            temp.ReadOnly = true;
                                            temp.Name = string.Format("{0}[只读]", temp.Name);
                                        }
                                        
                                        // JGS goes only to the first two split categories: with
                                        // three categories, the third gets none, even on tables
                                        // with a JGSCell.
                                        if (!string.IsNullOrEmpty(item.JGSCell) && m < 2)
                                        {
                                            temp.JGS = setting.JGS;
                                        }

                                        temp.gjcf = 0;
                                        temp.Reserved = 0;
                                        temp.LSGX = string.Format("{0}-{1}", temp.LSGXMC, temp.LSGXDM);
                                        // Shows the split category's name and code, not the
                                        // school's combined category.
                                        temp.XXLB = string.Format("{0}-{1}", xxlbdmmc, xxlbdm);

                                        if (!string.IsNullOrEmpty(item.ChildSign))
                                        {
                                            ModelReporterItem child = items.Find(itor => { return itor.Sign == item.ChildSign && itor.IsGJCF; });
                                            JTableSettingItem childSetting = new JTableSettingItem();
                                            temp.CopyTo(childSetting);
                                            childSetting.Sign = child.Sign;
                                            childSetting.Name = child.Name;
                                            childSetting.Name2 = child.Name2;
                                            childSetting.DataTableName = child.DataTableName;
                                           
                                            // The child carries the same split category as its
                                            // parent, so it lands in the same recalculation group.
                                            childSetting.zxxcfxxlb = (short)xxlbdm;
                                            childSetting.gjcf = 0;
                                            childSetting.Reserved = 0;

                                            temp.Child = childSetting;
                                            temp.IsGJCFParent = true;
                                        }
                                        settings.Add(temp);
                                    }
                                }
                            }
                        }
                        else if(dataState.ZXXCFMode == 2)
                        {
                            // Counts editable entries across all categories and tables, so at most
                            // one entry here ever receives JGS.
                            int i = 0;
                            for (int m = 0; m < xxlbdms.Length; m++)
                            {
                                int xxlbdm = xxlbdms[m];
                                string xxlbdmmc = JTableZXXCFHelper.xxlbdmmc[xxlbdm];

                                for (int k = 0; k < items.Count; k++)
                                {
                                    item = items[k];

                                    if (!item.IsGJCF)
                                    {
                                        JTableSettingItem temp = new JTableSettingItem();
                                        setting.CopyTo(temp);
                                        temp.Sign = item.Sign;
                                        temp.Name = string.Format("[{0}]{1}", xxlbdmmc, item.Name);
                                        temp.Name2 = item.Name2;
                                        temp.DataTableName = item.DataTableName;
                                        temp.zxxcfxxlb = (short)xxlbdm;
                                        // Manual mode inverts auto mode: the school's own category
                                        // is read-only and the other split categories are
                                        // editable.
                                        if (temp.zxxcfxxlb == setting.XXLBDM)
                                        {
                                            temp.ReadOnly = true;
                                            temp.Name = string.Format("{0}[只读]", temp.Name);
                                        }
                                        else
                                        {
                                            // JGS is given only when the very first editable entry
                                            // has a JGSCell. With categories [A, B] and the school
                                            // in A, all A entries are read-only; the first B table
                                            // gets JGS if it has a JGSCell, i becomes 1, and no
                                            // later entry gets it.
                                            if (!string.IsNullOrEmpty(item.JGSCell) && i==0)
                                            {
                                                temp.JGS = setting.JGS;
                                            }
                                            i++;
                                        }

                                        temp.gjcf = 0;
                                        temp.Reserved = 0;
                                        temp.LSGX = string.Format("{0}-{1}", temp.LSGXMC, temp.LSGXDM);
                                        temp.XXLB = string.Format("{0}-{1}", xxlbdmmc, xxlbdm);

                                        if (!string.IsNullOrEmpty(item.ChildSign))
                                        {
                                            ModelReporterItem child = items.Find(itor => { return itor.Sign == item.ChildSign && itor.IsGJCF; });
                                            JTableSettingItem childSetting = new JTableSettingItem();
                                            temp.CopyTo(childSetting);
                                            childSetting.Sign = child.Sign;
                                            childSetting.Name = child.Name;
                                            childSetting.Name2 = child.Name2;
                                            childSetting.DataTableName = child.DataTableName;

                                            childSetting.zxxcfxxlb = (short)xxlbdm;
                                            childSetting.gjcf = 0;
                                            childSetting.Reserved = 0;

                                            temp.Child = childSetting;
                                            temp.IsGJCFParent = true;
                                        }

                                        settings.Add(temp);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A category that needs no split: one editable entry per parent table,
                        // with codes appended as in the other non-zero branch.
                        for (int i = 0; i < items.Count; i++)
                        {
                            item = items[i];

                            if (!item.IsGJCF)
                            {
                                JTableSettingItem temp = new JTableSettingItem();
                                setting.CopyTo(temp);
                                if (!string.IsNullOrEmpty(item.JGSCell))
                                {
                                    temp.JGS = setting.JGS;
                                }
                                temp.Sign = item.Sign;
                                temp.Name = item.Name;
                                temp.Name2 = item.Name2;
                                temp.DataTableName = item.DataTableName;
                                temp.LSGX = string.Format("{0}-{1}", temp.LSGXMC, temp.LSGXDM);
                                temp.XXLB = string.Format("{0}-{1}", temp.XXLBMC, temp.XXLBDM);
                                temp.zxxcfxxlb = 0;
                                temp.gjcf = 0;
                                temp.Reserved = 0;
                                if (!string.IsNullOrEmpty(item.ChildSign))
                                {
                                    ModelReporterItem child = items.Find(itor => { return itor.Sign == item.ChildSign && itor.IsGJCF; });
                                    JTableSettingItem childSetting = new JTableSettingItem();
                                    temp.CopyTo(childSetting);
                                    childSetting.Sign = child.Sign;
                                    childSetting.Name = child.Name;
                                    childSetting.Name2 = child.Name2;
                                    childSetting.DataTableName = child.DataTableName;

                                    // The child's LSGX and XXLB are rebuilt from its own copied
                                    // names and codes rather than left as copied from the parent.
                                    childSetting.LSGX = string.Format("{0}-{1}", childSetting.LSGXMC, childSetting.LSGXDM);
                                    childSetting.XXLB = string.Format("{0}-{1}", childSetting.XXLBMC, childSetting.XXLBDM);
                                    childSetting.zxxcfxxlb = 0;
                                    childSetting.gjcf = 0;
                                    childSetting.Reserved = 0;

                                    temp.Child = childSetting;
                                    temp.IsGJCFParent = true;
                                }

                                settings.Add(temp);
                            }                            
                        }
                    }
                    break;
                case Reporters.GJ:
                case Reporters.JSK:
                case Reporters.ZJ:
                case Reporters.BZJ:
                case Reporters.DLCG:
                case Reporters.XZCG:
                // An education administration: its jb table is split into the central and local parts.
                case Reporters.JiaoYuBu:
                case Reporters.Sheng:
                case Reporters.Shi:
                case Reporters.Xian:
                    // Administration entries keep the setting's LSGX and XXLB as copied and are
                    // not marked read-only.
                    for (int i = 0; i < items.Count; i++)
                    {
                        item = items[i];
                        if (!item.IsGJCF)
                        {
                            // The table signed exactly "jb" (case-sensitive) is expanded by JB
                            // into one or two entries; its ChildSign is not looked at on that
                            // path.
                            if(jb1 == item.Sign)
                            {
                                settings.AddRange(JB(setting, item));                                
                            }
                            else
                            {
                                JTableSettingItem temp = new JTableSettingItem();
                                setting.CopyTo(temp);
                                temp.Sign = item.Sign;
                                temp.Name = item.Name;
                                temp.Name2 = item.Name2;
                                temp.DataTableName = item.DataTableName;
                                temp.zxxcfxxlb = 0;
                                temp.gjcf = 0;
                                temp.Reserved = 0;
                                if (!string.IsNullOrEmpty(item.ChildSign))
                                {
                                    ModelReporterItem child = items.Find(itor => { return itor.Sign == item.ChildSign && itor.IsGJCF; });
                                    JTableSettingItem childSetting = new JTableSettingItem();
                                    temp.CopyTo(childSetting);
                                    childSetting.Sign = child.Sign;
                                    childSetting.Name = child.Name;
                                    childSetting.Name2 = child.Name2;
                                    childSetting.DataTableName = child.DataTableName;
                                    childSetting.zxxcfxxlb = 0;
                                    childSetting.gjcf = 0;
                                    childSetting.Reserved = 0;

                                    temp.Child = childSetting;
                                    temp.IsGJCFParent = true;
                                }

                                settings.Add(temp);
                            }
                        }
                    }
                    break;
                // These kinds produce no entries.
                case Reporters.SC:
                    break;
                case Reporters.PCSJ:
                    break;
                case Reporters.GTHZ:
                    break;
                case Reporters.XTXX:
                    break;
                default:
                    break;
            }
            // Empty when modelReporter.Sign matched no listed kind or when no table passed the
            // IsGJCF filter.
            return settings;
        }

        /// <summary>
        /// 拆分教办的默认报表
        /// 中央级教育行政部门1：12
        /// 地方级教育行政部门1：22
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private List<JTableSettingItem> JB(JTableSetting setting, ModelReporterItem item)
        {
            // Both entries share the item's Sign and DataTableName and differ only in the name
            // prefix, Reserved and LSGXDM.
            var temps = new List<JTableSettingItem>();

            // Only these two region codes, compared ignoring case, get the central entry as well
            // as the local one; every other region gets the local one only.
            if (string.Compare(setting.DQDM, "110000000", true) == 0 || string.Compare(setting.DQDM, "00", true) == 0)
            {
                var temp = new JTableSettingItem();
                setting.CopyTo(temp);
                temp.Sign = item.Sign;
                temp.Name = string.Format("(中央){0}", item.Name);
                temp.Name2 = string.Format("(中央){0}", item.Name2);
                temp.DataTableName = item.DataTableName;
                temp.zxxcfxxlb = 0;
                temp.gjcf = 0;
                // Reserved and LSGXDM get the same code, 12 here and 22 for the local entry,
                // overriding whatever LSGXDM the setting held.
                temp.Reserved = 12;
                temp.LSGXDM = 12;
                temps.Add(temp);
                var temp2 = new JTableSettingItem();
                setting.CopyTo(temp2);
                temp2.Sign = item.Sign;
                temp2.Name = string.Format("(地方){0}", item.Name);
                temp2.Name2 = string.Format("(地方){0}", item.Name2);
                temp2.DataTableName = item.DataTableName;
                temp2.zxxcfxxlb = 0;
                temp2.gjcf = 0;
                temp2.Reserved = 22;
                temp2.LSGXDM = 22;
                temps.Add(temp2);
            }
            else
            {
                // Any other region gets only the local entry, with the same values as the second
                // entry above.
                var temp2 = new JTableSettingItem();
                setting.CopyTo(temp2);
                temp2.Sign = item.Sign;
                temp2.Name = string.Format("(地方){0}", item.Name);
                temp2.Name2 = string.Format("(地方){0}", item.Name2);
                temp2.DataTableName = item.DataTableName;
                temp2.zxxcfxxlb = 0;
                temp2.gjcf = 0;
                temp2.Reserved = 22;
                temp2.LSGXDM = 22;
                temps.Add(temp2);
            }
            return temps;
        }
        #endregion

        #region 拆分
        /// <summary>
        /// 对学校类别拆分
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool Spliter(ModelReporter modelReporter, JTableSetting setting, ModelJTableDataState dataState, List<ModelJTableMapping> mappings, DataTable[] datas)
        {
            // Stays false when ZXXCFMode is neither 1 nor 2; the recalculation below still runs in
            // that case.
            bool res = false;
            switch (dataState.ZXXCFMode)
            {
                case 1:
                    // Auto split counts as successful only when both its check exceptions and its
                    // general exceptions are null or empty.
                    JTableZXXCFAuto zxxcfAuto = new JTableZXXCFAuto();
                    zxxcfAuto.Spliter(modelReporter, setting, dataState, mappings, datas);
                    if ((zxxcfAuto.CheckExceptions != null && zxxcfAuto.CheckExceptions.Count > 0) || (zxxcfAuto.Exceptions != null && zxxcfAuto.Exceptions.Count > 0))
                    {
                        res = false;
                    }
                    else
                    {
                        res = true;
                    }
                    break;
                case 2:
                    // Manual split reports success whatever it finds.
                    JTableZXXCFManual zxxcfManual = new JTableZXXCFManual();
                    zxxcfManual.Spliter(modelReporter, setting, dataState, mappings, datas);
                    res = true;
                    break;
                default:
                    break;
            }

            // The distinct zxxcfxxlb values that Achieve reads from row 0 of each table, kept in
            // first-seen order.
            List<int> zxxxxlbs = new List<int>();
            foreach (var data in datas)
            {
                int zxxcfxxlb = data.Achieve<int>(0, "zxxcfxxlb");
                if (!zxxxxlbs.Exists(itor => { return itor == zxxcfxxlb; }))
                {
                    zxxxxlbs.Add(zxxcfxxlb);
                }
            }
            // Each category's tables are recalculated on their own, so a formula never mixes cells
            // from different split categories: tables tagged 0, A and B lead to three Recalculate
            // calls.
            foreach (var zxxxxlb in zxxxxlbs)
            {
                DataTable[] groupTables = Array.FindAll(datas, (itor) => { return itor.Achieve<int>(0, "zxxcfxxlb") == zxxxxlb; });
                Recalculate(modelReporter, groupTables);
            }

            return res;
        }

        /// <summary>
        /// 根据已有数据动态计算结果
        /// </summary>
        /// <param name="modelReporter"></param>
        /// <param name="groupTables"></param>
        private void Recalculate(ModelReporter modelReporter, DataTable[] groupTables)
        {
            // A definition without calculations leaves the tables unchanged.
            List<ModelCalculate> calculates = modelReporter.Calculates;
            if (calculates != null)
            {
                ModelCalculate item = null;
                // Calculations run in list order and read the table cells afresh, so a later
                // formula sees a value an earlier one wrote in the same group.
                for (int i = 0; i < calculates.Count; i++)
                {
                    item = calculates[i];

                    // Keys are "Table.Cell" exactly as written in the parameter; a rule naming the
                    // same table and cell twice makes Add throw ArgumentException.
                    Dictionary<string, string> keyValue = new Dictionary<string, string>();
                    for (int j = 0; j < item.Rule.Parameters.Count; j++)
                    {
                        ModelRuleParameter param = item.Rule.Parameters[j];
                        long value = 0;
                        // Table names match ignoring case; a parameter whose table is not in this
                        // group is passed as 0.
                        DataTable table = Array.Find(groupTables, (itor) => { return string.Compare(param.Table, itor.TableName, true) == 0; });
                        if (table != null)
                        {
                            value = table.Achieve<long>(0, param.Cell);
                        }
                        keyValue.Add(string.Format("{0}.{1}", param.Table, param.Cell), value.ToString());
                    }

                    // A new parser per calculation, so parameters from one formula never reach the
                    // next.
                    RuleParser parser = new RuleParser();
                    parser.SetParameters(keyValue);
                    Expression expression = parser.Compile(item.Rule.Formula);
                    object res = parser.Execute(expression);
                    long resValue = 0;
                    if (res != null)
                    {
                        double doubleValue = 0.0;
                        // A numeric result is rounded up: 2.1 becomes 3 and -2.5 becomes -2; a
                        // null or non-numeric result is stored as 0.
                        if (double.TryParse(res.ToString(), out doubleValue))
                        {
                            resValue = (long)Math.Ceiling(doubleValue);
                        }
                    }
                    // The target table is matched ignoring case; if the group has no such table
                    // the result is dropped.
                    DataTable valueToTable = Array.Find(groupTables, (itor) => { return string.Compare(item.ValueToTable, itor.TableName, true) == 0; });
                    if (valueToTable != null)
                    {
                        // The result is always written to row 0 of the target table.
                        valueToTable.SetRow(0, item.ValueToCell, resValue);
                    }
                }
            }
        }   
        #endregion

        /// <summary>
        /// Compared with == in Get, so only a sign spelled exactly "jb" is expanded.
        /// </summary>
        private static string jb1 = "jb";
    }
}
