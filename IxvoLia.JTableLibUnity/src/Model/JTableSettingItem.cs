/*
 * Extends the filter settings with a table name, two names, source region and affiliation codes,
 * several flags and a reference to one child item, all as properties that call Notify after
 * storing, except Name2. Clone creates an item and fills it through the derived CopyTo, which runs
 * the base copy first and then assigns the item's own properties through their setters. Child lets
 * an item point to one further item of the same type, and copies start without it.
 */
namespace IxvoLia.JTableLibUnity.Model
{
    using System;

    /// <summary>
    /// A single report-table setting, extended with source region, affiliation and split
    /// information.
    /// </summary>
    public class JTableSettingItem : JTableSetting
    {
        /// <summary>
        /// Each backing field changes only through its property, and _BZSM is declared further down
        /// beside BZSM.
        /// </summary>
        private string _Sign;
        private string _Name;
        private string _Name2;
        private string _DataTableName;
        private short _zxxcfxxlb;
        private short _gjcf;
        private bool _IsDataCopy;
        private int _Reserved;
        private bool _ReadOnly;
        private string _SourceDQDM;
        private string _SourceDQMC;
        private short _SourceLSGXDM;
        private string _SourceLSGXMC;
        private string _LSGX;
        private string _XXLB;
        private bool _IsGJCFParent;
        /// <summary>
        /// _Child holds a reference to another item of this type and defaults to null.
        /// </summary>
        private JTableSettingItem _Child;

        /// <summary>
        /// Hides the base Clone, so a call through a JTableSetting reference copies only the base
        /// fields.
        /// </summary>
        public new object Clone()
        {
            JTableSettingItem item = new JTableSettingItem();
            // Because item is statically a JTableSettingItem, overload resolution picks
            // CopyTo(JTableSettingItem), so both base and derived properties are copied.
            this.CopyTo(item);
            // This class does not restate ICloneable. A call through an ICloneable reference
            // therefore maps to JTableSetting.Clone and yields a plain JTableSetting.
            return item;
        }

        /// <summary>
        /// IsDataCopy and Child are not copied, so a clone starts with no child and IsDataCopy set
        /// to false.
        /// </summary>
        public void CopyTo(JTableSettingItem setting)
        {
            // CopyTo is an overload, not an override: passing a target typed as JTableSetting
            // picks the base version, which copies only base fields. The base fields go first
            // here, so derived notifications arrive after the base values are already on the
            // target.
            base.CopyTo(setting);
            setting.DataTableName = this.DataTableName;
            setting.gjcf = this.gjcf;
            setting.IsGJCFParent = this.IsGJCFParent;
            setting.LSGX = this.LSGX;
            setting.Name = this.Name;
            // This is the one assignment in CopyTo that sends no Notify, because the Name2 setter
            // has none.
            setting.Name2 = this.Name2;
            setting.ReadOnly = this.ReadOnly;
            setting.Reserved = this.Reserved;
            setting.Sign = this.Sign;
            setting.SourceDQDM = this.SourceDQDM;
            setting.SourceDQMC = this.SourceDQMC;
            setting.SourceLSGXDM = this.SourceLSGXDM;
            setting.SourceLSGXMC = this.SourceLSGXMC;
            // BZSM is copied while IsDataCopy and Child are not, so on an existing target those
            // two keep their old values.
            setting.BZSM = this.BZSM;
            setting.XXLB = this.XXLB;
            setting.zxxcfxxlb = this.zxxcfxxlb;
        }

        /// <summary>
        /// Replacing the reference notifies under Child, but changes made inside the child item
        /// notify only on that item.
        /// </summary>
        public JTableSettingItem Child
        {
            get
            {
                return this._Child;
            }
            set
            {
                this._Child = value;
                base.Notify("Child");
            }
        }

        public string DataTableName
        {
            get
            {
                return this._DataTableName;
            }
            set
            {
                this._DataTableName = value;
                base.Notify("DataTableName");
            }
        }

        public short gjcf
        {
            get
            {
                return this._gjcf;
            }
            set
            {
                this._gjcf = value;
                base.Notify("gjcf");
            }
        }

        public bool IsDataCopy
        {
            get
            {
                return this._IsDataCopy;
            }
            set
            {
                this._IsDataCopy = value;
                base.Notify("IsDataCopy");
            }
        }

        public bool IsGJCFParent
        {
            get
            {
                return this._IsGJCFParent;
            }
            set
            {
                this._IsGJCFParent = value;
                base.Notify("IsGJCFParent");
            }
        }

        /// <summary>
        /// LSGX is a string kept apart from the inherited short LSGXDM and string LSGXMC, and
        /// setting one does not update the others.
        /// </summary>
        public string LSGX
        {
            get
            {
                return this._LSGX;
            }
            set
            {
                this._LSGX = value;
                base.Notify("LSGX");
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                base.Notify("Name");
            }
        }

        public string Name2
        {
            get
            {
                return this._Name2;
            }
            // Name2 raises no change notification, unlike the other properties.
            set
            {
                this._Name2 = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return this._ReadOnly;
            }
            set
            {
                this._ReadOnly = value;
                base.Notify("ReadOnly");
            }
        }

        public int Reserved
        {
            get
            {
                return this._Reserved;
            }
            set
            {
                this._Reserved = value;
                base.Notify("Reserved");
            }
        }

        public string Sign
        {
            get
            {
                return this._Sign;
            }
            set
            {
                this._Sign = value;
                base.Notify("Sign");
            }
        }

        /// <summary>
        /// SourceDQDM is stored separately from the inherited DQDM. DWOption compares only DQDM
        /// with DWDM and never reads this value.
        /// </summary>
        public string SourceDQDM
        {
            get
            {
                return this._SourceDQDM;
            }
            set
            {
                this._SourceDQDM = value;
                base.Notify("SourceDQDM");
            }
        }

        private string _BZSM;
        /// <summary>
        /// 非同级拆分的备注说明
        /// </summary>
        public string BZSM
        {
            get
            {
                return this._BZSM;
            }
            set
            {
                this._BZSM = value;
                base.Notify("BZSM");
            }
        }

        public string SourceDQMC
        {
            get
            {
                return this._SourceDQMC;
            }
            set
            {
                this._SourceDQMC = value;
                base.Notify("SourceDQMC");
            }
        }

        /// <summary>
        /// SourceLSGXDM reads 0 when unset, like the inherited LSGXDM, and SourceLSGXMC is a
        /// separate string not kept in step with it.
        /// </summary>
        public short SourceLSGXDM
        {
            get
            {
                return this._SourceLSGXDM;
            }
            set
            {
                this._SourceLSGXDM = value;
                base.Notify("SourceLSGXDM");
            }
        }

        public string SourceLSGXMC
        {
            get
            {
                return this._SourceLSGXMC;
            }
            set
            {
                this._SourceLSGXMC = value;
                base.Notify("SourceLSGXMC");
            }
        }

        /// <summary>
        /// XXLB is a string distinct from the inherited short XXLBDM and string XXLBMC, and nothing
        /// here converts between them.
        /// </summary>
        public string XXLB
        {
            get
            {
                return this._XXLB;
            }
            set
            {
                this._XXLB = value;
                base.Notify("XXLB");
            }
        }

        public short zxxcfxxlb
        {
            get
            {
                return this._zxxcfxxlb;
            }
            set
            {
                this._zxxcfxxlb = value;
                base.Notify("zxxcfxxlb");
            }
        }
    }
}
