/*
 * Turns a reporting unit's settings into the list of report forms it fills in, and recalculates
 * derived cells once data is loaded. CheckReporter picks a reporter kind from the region and unit
 * fields of a JTableSetting. Get then expands the reporter's Tables into JTableSettingItem entries
 * according to that kind, nesting each GJCF table under the table whose ChildSign names it. For
 * school categories that need splitting, Get asks the user once whether to split automatically and
 * stores the answer in dataState.ZXXCFMode. Spliter reads that same mode, so it splits only when
 * the mode has been set to 1 or 2; afterwards it groups the DataTables by their zxxcfxxlb value
 * and evaluates the reporter's calculation rules within each group.
 */
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using IxvoLia.Unity;
using RulesEngine;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;

namespace Beldevo.JTableLibCollection
{
    /// <summary>
    /// Holds no instance state; the only shared value is the static sign jb1, which Get uses to
    /// route a table through JB.
    /// </summary>
    public class JTableCollection : IJTableCollection
    {
        #region IJTableCollection 成员

        /// <summary>
        /// Returns Reporters.None whenever the region or unit information is judged incomplete,
        /// after showing a message box; otherwise the kind comes from ReporterHelper, keyed by
        /// region code for region-level settings and by school category code for complete school
        /// settings.
        /// </summary>
        public IxvoLia.JTableLibUnity.Reporters CheckReporter(IxvoLia.JTableLibUnity.Model.JTableSetting setting)
        {
            // Both region code and region name are required before any unit field is looked at.
            if (string.IsNullOrEmpty(setting.DQDM) || string.IsNullOrEmpty(setting.DQMC))
            {
                MessageBox.Show("地区代码为空");
                return IxvoLia.JTableLibUnity.Reporters.None;
            }
            // Six unit fields decide the case; a code of 0 becomes an empty string, so an unset
            // LSGXDM or XXLBDM counts as missing just like an empty name.
            var types = new List<string>() { 
                setting.DWDM,
                setting.DWMC,
                setting.LSGXDM == 0 ? "" : setting.LSGXDM.ToString(),
                setting.LSGXMC,
                setting.XXLBDM == 0 ? "" : setting.XXLBDM.ToString(),
                setting.XXLBMC
            };
            // sign starts at None, so every path that does not pick a kind returns None.
            var sign = IxvoLia.JTableLibUnity.Reporters.None;
            //地区信息
            if (types.TrueForAll(delegate(string item) { return string.IsNullOrEmpty(item); }))
            {
                // All six fields empty means the setting describes a region rather than a school,
                // so the kind is chosen from the region code alone.
                sign = ReporterHelper.RegionOption(setting.DQDM);
            }
            else if (types.TrueForAll(delegate(string item) { return !string.IsNullOrEmpty(item); }))
            {
                //机构信息(学校互查)
                sign = ReporterHelper.SchoolOption(setting.XXLBDM.ToString());
            }
            else if (types.Exists(delegate(string item) { return string.IsNullOrEmpty(item); }))
            {
                // With some fields set and others empty, the setting is still accepted as a region
                // when the unit code and name equal the region code and name, ignoring case; e.g.
                // DQDM "ab" with DWDM "AB" and matching names goes to RegionOption even though the
                // category fields are empty.
                if (string.Compare(setting.DWDM, setting.DQDM, true) == 0 && string.Compare(setting.DWMC, setting.DQMC, true) == 0)
                {
                    sign = ReporterHelper.RegionOption(setting.DQDM);
                }
                else
                {
                    // Any other partial setting leaves sign at None, so the caller gets None after
                    // this message.
                    MessageBox.Show("学校信息不完整");
                }
            }
            else
            {
                MessageBox.Show("学校信息不完整");
            }
            return sign;
        }

        /// <summary>
        /// Builds one entry per non-GJCF table of modelReporter, labelled and locked according to
        /// modelReporter.Sign and the codes in setting; GJCF tables never appear at the top level
        /// and are reached only through a parent's Child. In the split case it may show a dialog
        /// and writes the answer to dataState.ZXXCFMode, which Spliter later reads.
        /// </summary>
        public ObservableCollection<IxvoLia.JTableLibUnity.Model.JTableSettingItem> Get(
            IxvoLia.JTableLibUnity.Model.ModelReporter modelReporter,
            IxvoLia.JTableLibUnity.Model.JTableSetting setting,
            IxvoLia.Model.ModelJTableDataState dataState)
        {
            var items = new ObservableCollection<IxvoLia.JTableLibUnity.Model.JTableSettingItem>();
            var tables = modelReporter.Tables;
            switch (modelReporter.Sign)
            {
                // CheckReporter gives a school the kind of its category (ReporterHelper.SchoolOption): a
                // higher-education school (Gaoxiao) the 基1 forms of this case, any other (FeiGaoxiao) the 基2
                // forms of the XXLB case, whose split categories are the 基2 series'.
                case Reporters.Gaoxiao:
                case Reporters.LSGX:
                    #region 历史
                    // When the category, affiliation and CXFLDM codes are all 0, the entries form
                    // a view for an uncoded setting: every entry and child is read-only and the
                    // LSGX and XXLB labels hold names only.
                    if (setting.XXLBDM == 0 && setting.LSGXDM == 0 && setting.CXFLDM == 0)
                    {
                        for (int i = 0; i < tables.Count; i++)
                        {
                            var table = tables[i];
                            // GJCF tables are skipped here because they are attached below as the
                            // Child of the table whose ChildSign points at them.
                            if (!table.IsGJCF)
                            {
                                //历史统计报表
                                var item = new JTableSettingItem();
                                // CopyTo runs first so the per-table assignments after it override
                                // whatever it copied from the setting.
                                setting.CopyTo(item);
                                item.Sign = table.Sign;
                                item.DataTableName = table.DataTableName;
                                item.Name = table.Name;
                                item.Name2 = table.Name2;
                                item.ReadOnly = true;
                                item.zxxcfxxlb = 0;
                                item.gjcf = 0;
                                item.Reserved = 0;
                                // In the uncoded view the labels carry names alone, without the
                                // "-code" suffix used elsewhere.
                                item.LSGX = item.LSGXMC;
                                item.XXLB = item.XXLBMC;
                                if (!string.IsNullOrEmpty(table.ChildSign))
                                {
                                    // The matched table must exist, be flagged IsGJCF and carry
                                    // exactly the ChildSign; Find returns null otherwise and the
                                    // reads of child below would throw.
                                    var child = tables.Find(delegate(ModelReporterItem itor)
                                    {
                                        return itor.Sign == table.ChildSign && itor.IsGJCF;
                                    });
                                    var itemChild = new JTableSettingItem();
                                    // The child starts as a copy of the finished parent entry, so
                                    // it shares the parent's unit codes and labels; only its table
                                    // identity and the three counters are replaced.
                                    item.CopyTo(itemChild);
                                    itemChild.Sign = child.Sign;
                                    itemChild.Name = child.Name;
                                    itemChild.Name2 = child.Name2;
                                    itemChild.DataTableName = child.DataTableName;
                                    itemChild.zxxcfxxlb = 0;
                                    itemChild.gjcf = 0;
                                    itemChild.Reserved = 0;
                                    itemChild.ReadOnly = true;
                                    item.Child = itemChild;
                                    // IsGJCFParent is set only on entries that received a Child.
                                    item.IsGJCFParent = true;
                                }
                                // Entries are added in table order, so the collection follows the
                                // order of modelReporter.Tables.
                                items.Add(item);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < tables.Count; i++)
                        {
                            var table = tables[i];
                            if (!table.IsGJCF)
                            {
                                var item = new JTableSettingItem();
                                setting.CopyTo(item);
                                // The JGS value is carried over only to forms whose table names a
                                // JGSCell.
                                if (!string.IsNullOrEmpty(table.JGSCell))
                                {
                                    item.JGS = setting.JGS;
                                }
                                item.Sign = table.Sign;
                                item.DataTableName = table.DataTableName;
                                item.Name = table.Name;
                                item.Name2 = table.Name2;
                                // The form j1_3f1 (matched ignoring case) is locked and prefixed
                                // with the read-only marker when the affiliation code is 25;
                                // ReadOnly is not assigned for other forms in this branch.
                                if (setting.LSGXDM == 25 && string.Compare(item.Sign, "j1_3f1", true) == 0)
                                {
                                    item.Name = "[只读]" + table.Name;
                                    item.ReadOnly = true;
                                }
                                item.zxxcfxxlb = 0;
                                item.gjcf = 0;
                                item.Reserved = 0;
                                // Coded settings show labels as "name-code", e.g. LSGXMC "X" with
                                // LSGXDM 7 gives "X-7".
                                item.LSGX = string.Format("{0}-{1}", item.LSGXMC, item.LSGXDM);
                                item.XXLB = string.Format("{0}-{1}", item.XXLBMC, item.XXLBDM);
                                if (!string.IsNullOrEmpty(table.ChildSign))
                                {
                                    var child = tables.Find(delegate(ModelReporterItem itor)
                                    {
                                        return itor.Sign == table.ChildSign && itor.IsGJCF;
                                    });
                                    var itemChild = new JTableSettingItem();
                                    item.CopyTo(itemChild);
                                    itemChild.Sign = child.Sign;
                                    itemChild.Name = child.Name;
                                    itemChild.Name2 = child.Name2;
                                    itemChild.DataTableName = child.DataTableName;
                                    itemChild.zxxcfxxlb = 0;
                                    itemChild.gjcf = 0;
                                    itemChild.Reserved = 0;
                                    item.Child = itemChild;
                                    item.IsGJCFParent = true;
                                }
                                items.Add(item);
                            }
                        }
                    }
                    #endregion
                    break;
                case Reporters.FeiGaoxiao:
                case Reporters.XXLB:
                    #region 学校类别
                    // Same uncoded test as the affiliation case: entries are read-only and carry
                    // name-only labels.
                    if (setting.XXLBDM == 0 && setting.LSGXDM == 0 && setting.CXFLDM == 0)
                    {
                        for (int i = 0; i < tables.Count; i++)
                        {
                            var table = tables[i];
                            if (!table.IsGJCF)
                            {
                                var item = new JTableSettingItem();
                                setting.CopyTo(item);
                                item.Sign = table.Sign;
                                item.Name = table.Name;
                                item.Name2 = table.Name2;
                                item.DataTableName = table.DataTableName;
                                item.LSGX = item.LSGXMC;
                                item.XXLB = item.XXLBMC;
                                item.zxxcfxxlb = 0;
                                item.gjcf = 0;
                                item.Reserved = 0;
                                item.ReadOnly = true;
                                if (!string.IsNullOrEmpty(table.ChildSign))
                                {
                                    var child = tables.Find(delegate(ModelReporterItem itor)
                                    {
                                        return itor.Sign == table.ChildSign && itor.IsGJCF;
                                    });
                                    var itemChild = new JTableSettingItem();
                                    item.CopyTo(itemChild);
                                    itemChild.Sign = child.Sign;
                                    itemChild.Name = child.Name;
                                    itemChild.Name2 = child.Name2;
                                    itemChild.DataTableName = child.DataTableName;
                                    // Unlike its parent, the child is labelled "name-code" from
                                    // the parent's codes.
                                    itemChild.LSGX = string.Format("{0}-{1}", item.LSGXMC, item.LSGXDM);
                                    itemChild.XXLB = string.Format("{0}-{1}", item.XXLBMC, item.XXLBDM);
                                    itemChild.zxxcfxxlb = 0;
                                    itemChild.gjcf = 0;
                                    itemChild.Reserved = 0;
                                    itemChild.ReadOnly = true;
                                    item.Child = itemChild;
                                    item.IsGJCFParent = true;
                                }
                                items.Add(item);
                            }
                        }
                    }
                    else if (JTableZXXCFHelper.xxlbdmNeedCF.Contains(setting.XXLBDM))
                    {
                        var xxlbcfs = JTableZXXCFHelper.xxlbdmcf[setting.XXLBDM];
                        if (dataState.ZXXCFMode == 0)
                        {
                            // The question is asked only while the mode is still 0; Yes stores 1
                            // (automatic), No stores 2 (manual), and later calls reuse the stored
                            // answer without asking.
                            dataState.ZXXCFMode = (sbyte)(MessageBox.Show("需要拆分，是否使用自动拆分?", "拆分提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes ? 1 : 2);
                        }
                        // Automatic mode: only the forms of the school's own category stay
                        // editable; those of the other split categories are locked and suffixed
                        // with the read-only marker.
                        if (dataState.ZXXCFMode == 1)
                        {
                            for (int i = 0; i < xxlbcfs.Length; i++)
                            {
                                var xxlbcf = xxlbcfs[i];
                                var xxlbmc = JTableZXXCFHelper.xxlbdmmc[xxlbcf];
                                for (int j = 0; j < tables.Count; j++)
                                {
                                    var table = tables[j];
                                    if (!table.IsGJCF)
                                    {
                                        //历史统计报表
                                        var item = new JTableSettingItem();
                                        setting.CopyTo(item);
                                        item.Sign = table.Sign;
                                        // Each name is prefixed with the split category's name in
                                        // brackets, so the repeated forms of one table can be told
                                        // apart.
                                        item.Name = string.Format("[{0}]{1}", xxlbmc, table.Name);
                                        item.Name2 = table.Name2;
                                        item.DataTableName = table.DataTableName;
                                        // zxxcfxxlb records the split category of the entry; the
                                        // same name is the column Spliter groups loaded tables by.
                                        item.zxxcfxxlb = (short)xxlbcf;
                                        if (item.zxxcfxxlb != setting.XXLBDM)
                                        {
                                            item.ReadOnly = true;
                                            item.Name = string.Format("{0}[只读]", item.Name);
                                        }
                                        // JGS is copied only for the first two split categories in
                                        // xxlbcfs order, and only for tables with a JGSCell; e.g.
                                        // with three split categories, the third category's forms
                                        // never receive it here.
                                        if (!string.IsNullOrEmpty(table.JGSCell) && i < 2)
                                        {
                                            item.JGS = setting.JGS;
                                        }
                                        item.gjcf = 0;
                                        item.Reserved = 0;
                                        item.LSGX = string.Format("{0}-{1}", item.LSGXMC, item.LSGXDM);
                                        // The XXLB label shows the split category's name and code
                                        // instead of the setting's own.
                                        item.XXLB = string.Format("{0}-{1}", xxlbmc, xxlbcf);
                                        if (!string.IsNullOrEmpty(table.ChildSign))
                                        {
                                            var child = tables.Find(delegate(ModelReporterItem itor)
                                            {
                                                return itor.Sign == table.ChildSign && itor.IsGJCF;
                                            });
                                            var itemChild = new JTableSettingItem();
                                            item.CopyTo(itemChild);
                                            itemChild.Sign = child.Sign;
                                            itemChild.Name = child.Name;
                                            itemChild.Name2 = child.Name2;
                                            itemChild.DataTableName = child.DataTableName;
                                            // The child carries the parent's split category rather
                                            // than 0.
                                            itemChild.zxxcfxxlb = (short)xxlbcf;
                                            itemChild.gjcf = 0;
                                            itemChild.Reserved = 0;
                                            item.Child = itemChild;
                                            item.IsGJCFParent = true;
                                        }
                                        items.Add(item);
                                    }
                                }
                            }
                        }
                        else if (dataState.ZXXCFMode == 2)
                        {
                            // countJGS counts editable entries across all split categories, so JGS
                            // can land on one entry at most.
                            var countJGS = 0;
                            for (int i = 0; i < xxlbcfs.Length; i++)
                            {
                                var xxlbcf = xxlbcfs[i];
                                var xxlbmc = JTableZXXCFHelper.xxlbdmmc[xxlbcf];
                                for (int j = 0; j < tables.Count; j++)
                                {
                                    var table = tables[j];
                                    if (!table.IsGJCF)
                                    {
                                        //历史统计报表
                                        var item = new JTableSettingItem();
                                        setting.CopyTo(item);
                                        item.Sign = table.Sign;
                                        item.Name = string.Format("[{0}]{1}", xxlbmc, table.Name);
                                        item.Name2 = table.Name2;
                                        item.DataTableName = table.DataTableName;
                                        item.zxxcfxxlb = (short)xxlbcf;
                                        if (item.zxxcfxxlb == setting.XXLBDM)
                                        {
                                            item.ReadOnly = true;
                                            item.Name = string.Format("{0}[只读]", item.Name);
                                        }
                                        else
                                        {
                                            // JGS goes only to the first editable entry, and only
                                            // if its table has a JGSCell: with categories [own, B,
                                            // C] and tables [t1 with JGSCell, t2], B/t1 gets it
                                            // and nothing else; if t1 had no JGSCell, no entry
                                            // would get it, because the counter still advances.
                                            if (!string.IsNullOrEmpty(table.JGSCell) && countJGS == 0)
                                            {
                                                item.JGS = setting.JGS;
                                            }
                                            countJGS++;
                                        }
                                        item.gjcf = 0;
                                        item.Reserved = 0;
                                        item.LSGX = string.Format("{0}-{1}", item.LSGXMC, item.LSGXDM);
                                        item.XXLB = string.Format("{0}-{1}", xxlbmc, xxlbcf);
                                        if (!string.IsNullOrEmpty(table.ChildSign))
                                        {
                                            var child = tables.Find(delegate(ModelReporterItem itor)
                                            {
                                                return itor.Sign == table.ChildSign && itor.IsGJCF;
                                            });
                                            var itemChild = new JTableSettingItem();
                                            item.CopyTo(itemChild);
                                            itemChild.Sign = child.Sign;
                                            itemChild.Name = child.Name;
                                            itemChild.Name2 = child.Name2;
                                            itemChild.DataTableName = child.DataTableName;
                                            itemChild.zxxcfxxlb = (short)xxlbcf;
                                            itemChild.gjcf = 0;
                                            itemChild.Reserved = 0;
                                            item.Child = itemChild;
                                            item.IsGJCFParent = true;
                                        }
                                        items.Add(item);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {

                        // A coded category that needs no split gives one entry per table, with JGS
                        // for tables that have a JGSCell and "name-code" labels on both parent and
                        // child.
                        for (int i = 0; i < tables.Count; i++)
                        {
                            var table = tables[i];
                            if (!table.IsGJCF)
                            {
                                var item = new JTableSettingItem();
                                setting.CopyTo(item);
                                if (!string.IsNullOrEmpty(table.JGSCell))
                                {
                                    item.JGS = setting.JGS;
                                }
                                item.Sign = table.Sign;
                                item.Name = table.Name;
                                item.Name2 = table.Name2;
                                item.DataTableName = table.DataTableName;
                                item.LSGX = string.Format("{0}-{1}", item.LSGXMC, item.LSGXDM);
                                item.XXLB = string.Format("{0}-{1}", item.XXLBMC, item.XXLBDM);
                                item.zxxcfxxlb = 0;
                                item.gjcf = 0;
                                item.Reserved = 0;
                                if (!string.IsNullOrEmpty(table.ChildSign))
                                {
                                    var child = tables.Find(delegate(ModelReporterItem itor)
                                    {
                                        return itor.Sign == table.ChildSign && itor.IsGJCF;
                                    });
                                    var itemChild = new JTableSettingItem();
                                    item.CopyTo(itemChild);
                                    itemChild.Sign = child.Sign;
                                    itemChild.Name = child.Name;
                                    itemChild.Name2 = child.Name2;
                                    itemChild.DataTableName = child.DataTableName;
                                    itemChild.LSGX = string.Format("{0}-{1}", item.LSGXMC, item.LSGXDM);
                                    itemChild.XXLB = string.Format("{0}-{1}", item.XXLBMC, item.XXLBDM);
                                    itemChild.zxxcfxxlb = 0;
                                    itemChild.gjcf = 0;
                                    itemChild.Reserved = 0;
                                    item.Child = itemChild;
                                    item.IsGJCFParent = true;
                                }
                                items.Add(item);
                            }
                        }

                    }
                    #endregion
                    break;
                case Reporters.REGION:
                case Reporters.BIG5:
                case Reporters.SMALL20:
                case Reporters.HGLX:
                case Reporters.SUBJECT:
                case Reporters.JKMLXXSGW:
                    // Region-level and grouped kinds list the tables without locking or labels;
                    // only the table whose sign equals jb1 is expanded through JB instead of
                    // getting a single entry.
                    for (int i = 0; i < tables.Count; i++)
                    {
                        var table = tables[i];
                        if (!table.IsGJCF)
                        {
                            // This comparison is case-sensitive, unlike the sign and code
                            // comparisons made with string.Compare elsewhere in this class.
                            if (table.Sign == jb1)
                            {
                                // The JB entries get no Child even if that table has a ChildSign.
                                items.AddRange(JB(setting, table));
                            }
                            else
                            {
                                //历史统计报表
                                var item = new JTableSettingItem();
                                setting.CopyTo(item);
                                item.Sign = table.Sign;
                                item.Name = table.Name;
                                item.Name2 = table.Name2;
                                item.DataTableName = table.DataTableName;
                                item.zxxcfxxlb = 0;
                                item.gjcf = 0;
                                item.Reserved = 0;
                                if (!string.IsNullOrEmpty(table.ChildSign))
                                {
                                    var child = tables.Find(delegate(ModelReporterItem itor)
                                    {
                                        return itor.Sign == table.ChildSign && itor.IsGJCF;
                                    });
                                    var itemChild = new JTableSettingItem();
                                    item.CopyTo(itemChild);
                                    itemChild.Sign = child.Sign;
                                    itemChild.Name = child.Name;
                                    itemChild.Name2 = child.Name2;
                                    itemChild.DataTableName = child.DataTableName;
                                    itemChild.zxxcfxxlb = 0;
                                    itemChild.gjcf = 0;
                                    itemChild.Reserved = 0;
                                    item.Child = itemChild;
                                    item.IsGJCFParent = true;
                                }
                                items.Add(item);
                            }
                        }
                    }
                    break;
                // These kinds, and any kind missing from the switch, return the empty collection.
                case Reporters.GJ:
                    break;
                case Reporters.DF:
                    break;
                case Reporters.HZTJ:
                    break;
                case Reporters.HZTJLSGX:
                    break;
                case Reporters.HZTJXXLB:
                    break;
            }
            return items;
        }
        /// <summary>
        /// Table sign that Get hands to JB; it is static but not readonly, so assigning it changes
        /// the routing for every instance.
        /// </summary>
        static string jb1 = "jb";
        /// <summary>
        /// Builds the entries for the jb table: a local-department entry always, preceded by a
        /// central-department entry when the region code is one of two fixed values.
        /// </summary>
        List<JTableSettingItem> JB(IxvoLia.JTableLibUnity.Model.JTableSetting setting, ModelReporterItem table)
        {
            var items = new List<JTableSettingItem>();
            // Region codes are compared ignoring case; either match yields two entries, every
            // other code one.
            if (string.Compare(setting.DQDM, "110000000", true) == 0 || string.Compare(setting.DQDM, "00", true) == 0)
            {
                //中央部门
                var item = new JTableSettingItem();
                setting.CopyTo(item);
                item.Sign = table.Sign;
                item.Name = string.Format("(中央){0}", table.Name);
                item.Name2 = string.Format("(中央){0}", table.Name2);
                item.DataTableName = table.DataTableName;
                item.zxxcfxxlb = 0;
                item.gjcf = 0;
                // Reserved and LSGXDM both hold 12 on the central entry and 22 on the local one,
                // overriding the affiliation code copied from the setting, so the two entries for
                // the same table differ only in these fields and in the name prefix.
                item.Reserved = 12;
                item.LSGXDM = 12;
                items.Add(item);
                //地方部门
                var item2 = new JTableSettingItem();
                setting.CopyTo(item2);
                item2.Sign = table.Sign;
                item2.Name = string.Format("(地方){0}", table.Name);
                item2.Name2 = string.Format("(地方){0}", table.Name2);
                item2.DataTableName = table.DataTableName;
                item2.zxxcfxxlb = 0;
                item2.gjcf = 0;
                item2.Reserved = 22;
                item2.LSGXDM = 22;
                items.Add(item2);
            }
            else
            {
                //地方部门
                var item2 = new JTableSettingItem();
                setting.CopyTo(item2);
                item2.Sign = table.Sign;
                item2.Name = string.Format("(地方){0}", table.Name);
                item2.Name2 = string.Format("(地方){0}", table.Name2);
                item2.DataTableName = table.DataTableName;
                item2.zxxcfxxlb = 0;
                item2.gjcf = 0;
                item2.Reserved = 22;
                item2.LSGXDM = 22;
                items.Add(item2);
            }
            return items;
        }

        /// <summary>
        /// Splits the loaded tables into school sub-types when required, then recalculates each
        /// sub-type group. It changes the array it was given in place.
        /// </summary>
        public bool Spliter(IxvoLia.JTableLibUnity.Model.ModelReporter modelReporter,
            IxvoLia.JTableLibUnity.Model.JTableSetting setting,
            IxvoLia.Model.ModelJTableDataState dataState,
            List<ModelJTableMapping> mappings, System.Data.DataTable[] datas)
        {
            // Mode 1 runs the automatic splitter and mode 2 the manual one; any other mode,
            // including an unanswered 0, skips splitting and goes straight to recalculation.
            switch (dataState.ZXXCFMode)
            {
                case 1:
                    //自动拆分
                    var splitAuto = new JTableZXXCFAuto();
                    splitAuto.Spliter(modelReporter, setting, dataState, mappings, datas);
                    break;
                case 2:
                    //手工拆分
                    var splitManual = new JTableZXXCFManual();
                    splitManual.Spliter(modelReporter, setting, dataState, mappings, datas);
                    break;
            }
            // Collects the distinct zxxcfxxlb values in order of first appearance, each read from
            // row 0 of a table; this runs after the splitter, so it sees whatever the splitter
            // left in that cell.
            var xxlbs = new List<int>();
            foreach (var table in datas)
            {
                int _zxxcfxxlb = table.Achieve<int>(0, "zxxcfxxlb");
                // Exists keeps each value once, e.g. tables holding 0, 5, 5 and 0 yield [0, 5].
                if (!xxlbs.Exists(delegate(int itor) { return itor == _zxxcfxxlb; }))
                {
                    xxlbs.Add(_zxxcfxxlb);
                }
            }
            foreach (var zxxxxlb in xxlbs)
            {
                // Each group holds the tables sharing one value, so the rules below only combine
                // cells within one split category.
                var groupTables = Array.FindAll(datas, delegate(System.Data.DataTable itor) { return itor.Achieve<int>(0, "zxxcfxxlb") == zxxxxlb; });
                Recalculate(modelReporter, groupTables);
            }
            // The result is true on every path that returns; failures surface only as exceptions.
            return true;
        }

        /// <summary>
        /// Evaluates each calculation rule of modelReporter against one group: parameters are read
        /// from row 0 of the named tables, the formula is run by RuleParser, and the rounded result
        /// is written to row 0 of the target table.
        /// </summary>
        void Recalculate(IxvoLia.JTableLibUnity.Model.ModelReporter modelReporter,
            System.Data.DataTable[] groupTables)
        {
            var calculates = modelReporter.Calculates;
            // With no Calculates list, the group is left untouched.
            if (calculates != null)
            {
                // Rules run in list order, and each reads its parameters after the writes of the
                // rules before it.
                for (int i = 0; i < calculates.Count; i++)
                {
                    var item = calculates[i];
                    // Keys take the form Table.Cell, spelled as in the rule; a pair listed twice
                    // in one rule makes Dictionary.Add throw.
                    var parameters = new Dictionary<string, string>();
                    for (int j = 0; j < item.Rule.Parameters.Count; j++)
                    {
                        var param = item.Rule.Parameters[j];
                        long vTemp = 0;
                        // Table names match ignoring case; a table absent from this group
                        // contributes 0 instead of failing.
                        var tableParam = Array.Find(groupTables, delegate(DataTable itor) { return string.Compare(param.Table, itor.TableName, true) == 0; });
                        if (tableParam != null)
                        {
                            vTemp = tableParam.Achieve<long>(0, param.Cell);
                        }
                        parameters.Add(string.Format("{0}.{1}", param.Table, param.Cell), vTemp.ToString());
                    }
                    var expression = new RuleParser();
                    // The parser receives the parameter map before the rule's formula is compiled
                    // and executed.
                    expression.SetParameters(parameters);
                    var compiled = expression.Compile(item.Rule.Formula);
                    var result = expression.Execute(compiled);
                    long v = 0;
                    if (result != null)
                    {
                        double vv = 0.0;
                        // A null or non-numeric result becomes 0.
                        if (double.TryParse(result.ToString(), out vv))
                        {
                            // Fractions round up towards positive infinity: 12.1 gives 13 and -2.5
                            // gives -2.
                            v = (long)Math.Ceiling(vv);
                        }
                    }
                    // If this group has no table named ValueToTable (ignoring case), the result is
                    // dropped, so a rule aimed at tables outside the group does nothing here.
                    var tableResult = Array.Find(groupTables, delegate(DataTable itor) { return string.Compare(item.ValueToTable, itor.TableName, true) == 0; });
                    if (tableResult != null)
                    {
                        tableResult.SetRow(0, item.ValueToCell, v);
                    }
                }
            }
        }

        #endregion
    }
}
