/*
 * Holds one set of filter codes, each paired with a name, plus the code arrays, JGS, PHX, MZXX,
 * State and a dictionary of long arrays, all in a ModelBase subclass whose scalar setters store
 * the value and then pass the property name to Notify. Clone creates an empty instance and hands
 * it to CopyTo, which assigns through the public setters, so the copy sends its own notifications
 * as it is filled. DWOption has no backing field and is worked out on each read from DQDM and
 * DWDM.
 */
namespace IxvoLia.JTableLibUnity.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Report filter settings for a unit, region, affiliation and school type; most setters raise
    /// change notifications.
    /// </summary>
    public class JTableSetting : ModelBase, ICloneable
    {
        private string _dwdm;
        private string _DWMC;
        private string[] _DWDMS;
        private string _DQDM;
        private string _DQMC;
        private string[] _DQDMS;
        private short _LSGXDM;
        private short[] _LSGXDMS;
        private string _LSGXMC;
        private string _XXLBMC;
        private short _XXLBDM;
        private short[] _XXLBDMS;
        private short _CXFLDM;
        private string _CXFLMC;
        private int _JGS;
        /// <summary>
        /// SettingValues is a public field, not a property, so neither replacing it nor changing
        /// its entries goes through Notify. Every new instance, clones included, gets its own empty
        /// dictionary.
        /// </summary>
        public Dictionary<string, long[]> SettingValues = new Dictionary<string, long[]>();

        /// <summary>
        /// Clone copies only the scalar fields listed in CopyTo; the arrays, JGS and SettingValues
        /// are not copied and stay at their defaults.
        /// </summary>
        public object Clone()
        {
            JTableSetting item = new JTableSetting();
            // The copy is filled through its setters, so it sends one Notify per copied property
            // before it is returned.
            this.CopyTo(item);
            return item;
        }

        /// <summary>
        /// CopyTo assigns ten properties through their setters. Everything else on the target keeps
        /// what it already held, including PHX, MZXX, State, JGS, the arrays and SettingValues, so
        /// copying onto an existing object can mix its old values with this one's.
        /// </summary>
        public void CopyTo(JTableSetting setting)
        {
            // DQDM is assigned before DWDM. A handler reacting to the target's DQDM notification
            // therefore sees the target's old DWDM. For example, copying DQDM "A" and DWDM "A"
            // onto a target whose DWDM is "B" reads DWOption 0 at that moment and 1 once DWDM is
            // copied.
            setting.DQDM = this.DQDM;
            setting.DQMC = this.DQMC;
            setting.DWDM = this.DWDM;
            setting.DWMC = this.DWMC;
            setting.LSGXDM = this.LSGXDM;
            setting.LSGXMC = this.LSGXMC;
            setting.XXLBDM = this.XXLBDM;
            setting.XXLBMC = this.XXLBMC;
            setting.CXFLDM = this.CXFLDM;
            setting.CXFLMC = this.CXFLMC;
        }

        /// <summary>
        /// Changing DWDM also changes DWOption, but only the name DWDM is passed to Notify.
        /// </summary>
        public string DWDM
        {
            get
            {
                return this._dwdm;
            }
            set
            {
                this._dwdm = value;
                base.Notify("DWDM");
            }
        }

        public string DWMC
        {
            get
            {
                return this._DWMC;
            }
            set
            {
                this._DWMC = value;
                base.Notify("DWMC");
            }
        }

        /// <summary>
        /// The plural array properties do not raise change notifications.
        /// </summary>
        public string[] DWDMS
        {
            get
            {
                return this._DWDMS;
            }
            set
            {
                this._DWDMS = value;
            }
        }

        public string DQDM
        {
            get
            {
                return this._DQDM;
            }
            set
            {
                this._DQDM = value;
                base.Notify("DQDM");
            }
        }

        public string DQMC
        {
            get
            {
                return this._DQMC;
            }
            set
            {
                this._DQMC = value;
                base.Notify("DQMC");
            }
        }

        public string[] DQDMS
        {
            get
            {
                return this._DQDMS;
            }
            set
            {
                this._DQDMS = value;
            }
        }

        /// <summary>
        /// LSGXDM is a short, so an unset code reads 0 rather than null, unlike the string codes.
        /// </summary>
        public short LSGXDM
        {
            get
            {
                return this._LSGXDM;
            }
            set
            {
                this._LSGXDM = value;
                base.Notify("LSGXDM");
            }
        }

        /// <summary>
        /// The setter stores the caller's array reference, so later changes to that array's
        /// elements show through this property without any notification.
        /// </summary>
        public short[] LSGXDMS
        {
            get
            {
                return this._LSGXDMS;
            }
            set
            {
                this._LSGXDMS = value;
            }
        }

        public string LSGXMC
        {
            get
            {
                return this._LSGXMC;
            }
            set
            {
                this._LSGXMC = value;
                base.Notify("LSGXMC");
            }
        }

        public string XXLBMC
        {
            get
            {
                return this._XXLBMC;
            }
            set
            {
                this._XXLBMC = value;
                base.Notify("XXLBMC");
            }
        }

        public short XXLBDM
        {
            get
            {
                return this._XXLBDM;
            }
            set
            {
                this._XXLBDM = value;
                base.Notify("XXLBDM");
            }
        }

        public short[] XXLBDMS
        {
            get
            {
                return this._XXLBDMS;
            }
            set
            {
                this._XXLBDMS = value;
            }
        }

        public short CXFLDM
        {
            get
            {
                return this._CXFLDM;
            }
            set
            {
                this._CXFLDM = value;
                base.Notify("CXFLDM");
            }
        }

        public string CXFLMC
        {
            get
            {
                return this._CXFLMC;
            }
            set
            {
                this._CXFLMC = value;
                base.Notify("CXFLMC");
            }
        }

        public int JGS
        {
            get
            {
                return this._JGS;
            }
            set
            {
                this._JGS = value;
                base.Notify("JGS");
            }
        }

        private string _PHX;
        /// <summary>
        /// 学校的片区（学校信息 PHX）
        /// </summary>
        public string PHX
        {
            get
            {
                return this._PHX;
            }
            set
            {
                this._PHX = value;
                base.Notify("PHX");
            }
        }

        private string _MZXX;
        /// <summary>
        /// 学校的民族学校标识（学校信息 MZXX）
        /// </summary>
        public string MZXX
        {
            get
            {
                return this._MZXX;
            }
            set
            {
                this._MZXX = value;
                base.Notify("MZXX");
            }
        }

        /// <summary>
        /// State defaults to 0 and is not carried by CopyTo, so a clone always reads 0.
        /// </summary>
        private int _State;
        /// <summary>
        /// 单位的数据状态（jtable_data_state.State）
        /// </summary>
        public int State
        {
            get
            {
                return this._State;
            }
            set
            {
                this._State = value;
                base.Notify("State");
            }
        }

        /// <summary>
        /// 1 when the region code equals the unit code, including when both are null, otherwise 0.
        /// </summary>
        public int DWOption
        {
            // DWOption is computed on every read and never passed to Notify, so listeners learn of
            // a change only through the DQDM or DWDM notifications.
            get
            {
                // String == compares by value, ordinal and case-sensitive. DQDM "A1" with DWDM
                // "a1" gives 0, and "A1" with "A1" gives 1.
                if (this.DQDM == this.DWDM)
                {
                    return 1;
                }
                return 0;
            }
        }
    }
}
