/*
 * Holds the nine values of one report-state record: unit code, option flag, fill state, data-valid
 * flag, empty-report reason, filler, person in charge, phone and update time. It is filled from
 * constructor arguments, from the current row of a DbDataReader, or from a DataRow. All property
 * setters are private, so outside code changes values only through the string indexer, which
 * converts the incoming object and passes it to those setters. Every setter except DWDM first asks
 * any PropertyValidate handler whether to accept the new value, then raises PropertyChanged.
 * DeepClone and the DataRow loader both write through the indexer, so both follow its rule of
 * skipping null and DBNull inputs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.ComponentModel;

namespace IxvoLia.Model
{
    /// <summary>
    /// 业务实体ModelSchoolDataState
    /// </summary>
    [Serializable]
    public class ModelSchoolDataState : ICloneable, INotifyPropertyChanged
    {
        #region "构造函数" 
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ModelSchoolDataState()
        {
        }

        /// <summary>
        /// 主键构造函数
        /// </summary>
        public ModelSchoolDataState(string __DWDM, sbyte __DWOption, sbyte __State, sbyte __DataValid, string __NullDescription, string __TBR, string __FZR, string __TEL, DateTime __UpdateTime)
        {
            // Each assignment goes through a private setter, so DWDM is stored directly while the
            // other eight go through Validate and Notify. A null string argument is stored as null
            // here, which the indexer path would never do.
            DWDM = __DWDM;
            DWOption = __DWOption;
            State = __State;
            DataValid = __DataValid;
            NullDescription = __NullDescription;
            TBR = __TBR;
            FZR = __FZR;
            TEL = __TEL;
            UpdateTime = __UpdateTime;
        }

        /// <summary>
        /// 非主键构造函数
        /// </summary>
        public ModelSchoolDataState(sbyte __DWOption, sbyte __State, sbyte __DataValid, string __NullDescription, string __TBR, string __FZR, string __TEL, DateTime __UpdateTime)
        {
            // DWDM is not assigned here, so it keeps its initial empty string.
            DWOption = __DWOption;
            State = __State;
            DataValid = __DataValid;
            NullDescription = __NullDescription;
            TBR = __TBR;
            FZR = __FZR;
            TEL = __TEL;
            UpdateTime = __UpdateTime;
        }
        #endregion

        #region "Fields"
        /// <summary>
        /// String fields start as empty strings rather than null, so an entity built empty, or from
        /// a row whose columns are DBNull, returns empty strings from its getters.
        /// </summary>
        private string _DWDM = string.Empty;
        /// <summary>
        /// The three flag fields are sbyte, so any value written to them must fit in -128..127.
        /// </summary>
        private sbyte _DWOption;
        private sbyte _State;
        private sbyte _DataValid;
        private string _NullDescription = string.Empty;
        private string _TBR = string.Empty;
        private string _FZR = string.Empty;
        private string _TEL = string.Empty;
        private DateTime _UpdateTime;
        #endregion

        #region "属性列表"
        /// <summary>
        /// The names follow the field order and each one matches a case of the indexer, so callers
        /// can loop over this list to read or write every value through this[name].
        /// </summary>
        private static string[] _Properties = new string[] { "DWDM", "DWOption", "State", "DataValid", "NullDescription", "TBR", "FZR", "TEL", "UpdateTime" };

        /// <summary>
        /// 本类属性列表
        /// </summary>
        public static string[] Properties
        {
            get
            {
                return _Properties;
            }
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// 单位代码：DWDM
        /// </summary>
        public string DWDM
        {
            get
            {
                return _DWDM;
            }
            // Unlike the other setters, this one skips both PropertyValidate and PropertyChanged,
            // so a change to DWDM is never vetoed and never announced.
            private set
            {
                _DWDM = value;
            }
        }
        /// <summary>
        /// 报表填报操作标志：DWOption
        /// </summary>
        public sbyte DWOption
        {
            get
            {
                return _DWOption;
            }
            private set
            {
                // If a PropertyValidate handler returns false, the old value is kept. With no
                // handler attached, every value is accepted.
                if (this.Validate("DWOption", _DWOption, value))
                {
                    _DWOption = value;
                }
                // This is raised even when the new value was rejected or equals the old one, so
                // listeners should re-read the property rather than assume it changed.
                this.Notify("DWOption");
            }
        }
        /// <summary>
        /// 报表填报状态：State
        /// </summary>
        public sbyte State
        {
            get
            {
                return _State;
            }
            private set
            {
                // Same pattern as DWOption: the value is stored only if validation allows it, and
                // notification is raised either way.
                if (this.Validate("State", _State, value))
                {
                    _State = value;
                }
                this.Notify("State");
            }
        }
        /// <summary>
        /// 报表数据状态：DataValid
        /// </summary>
        public sbyte DataValid
        {
            get
            {
                return _DataValid;
            }
            private set
            {
                if (this.Validate("DataValid", _DataValid, value))
                {
                    _DataValid = value;
                }
                this.Notify("DataValid");
            }
        }
        /// <summary>
        /// 空表原因：NullDescription
        /// </summary>
        public string NullDescription
        {
            get
            {
                return _NullDescription;
            }
            private set
            {
                if (this.Validate("NullDescription", _NullDescription, value))
                {
                    _NullDescription = value;
                }
                this.Notify("NullDescription");
            }
        }
        /// <summary>
        /// 填表人：TBR
        /// </summary>
        public string TBR
        {
            get
            {
                return _TBR;
            }
            private set
            {
                if (this.Validate("TBR", _TBR, value))
                {
                    _TBR = value;
                }
                this.Notify("TBR");
            }
        }
        /// <summary>
        /// 负责人：FZR
        /// </summary>
        public string FZR
        {
            get
            {
                return _FZR;
            }
            private set
            {
                if (this.Validate("FZR", _FZR, value))
                {
                    _FZR = value;
                }
                this.Notify("FZR");
            }
        }
        /// <summary>
        /// 联系电话：TEL
        /// </summary>
        public string TEL
        {
            get
            {
                return _TEL;
            }
            private set
            {
                if (this.Validate("TEL", _TEL, value))
                {
                    _TEL = value;
                }
                this.Notify("TEL");
            }
        }
        /// <summary>
        /// 数据更新时间：UpdateTime
        /// </summary>
        public DateTime UpdateTime
        {
            get
            {
                return _UpdateTime;
            }
            private set
            {
                // A DateTime is boxed into object for the validator, so handlers must unbox it as
                // DateTime to compare the old and new times.
                if (this.Validate("UpdateTime", _UpdateTime, value))
                {
                    _UpdateTime = value;
                }
                this.Notify("UpdateTime");
            }
        }

        /// <summary>
        /// 通过字符串索引实体的属性值
        /// </summary>
        /// <param name="PropertyName"></param>
        public object this[string PropertyName]
        {
            get
            {
                object _Value = null;
                // Lowercasing makes the lookup case-insensitive, so "DwOption" and "DWOPTION" both
                // reach the dwoption case. A null or empty name, or a name that matches no case,
                // leaves _Value null.
                if (!string.IsNullOrEmpty(PropertyName)) PropertyName = PropertyName.ToLower();
                switch (PropertyName)
                {
                    case "dwdm":
                        {
                            // The getter reads backing fields directly. Values come back boxed in
                            // their own types, so flags are boxed sbyte and UpdateTime is a boxed
                            // DateTime.
                            _Value = _DWDM;
                            break;
                        }
                    case "dwoption":
                        {
                            _Value = _DWOption;
                            break;
                        }
                    case "state":
                        {
                            _Value = _State;
                            break;
                        }
                    case "datavalid":
                        {
                            _Value = _DataValid;
                            break;
                        }
                    case "nulldescription":
                        {
                            _Value = _NullDescription;
                            break;
                        }
                    case "tbr":
                        {
                            _Value = _TBR;
                            break;
                        }
                    case "fzr":
                        {
                            _Value = _FZR;
                            break;
                        }
                    case "tel":
                        {
                            _Value = _TEL;
                            break;
                        }
                    case "updatetime":
                        {
                            _Value = _UpdateTime;
                            break;
                        }
                }
                return _Value;
            }
            set
            {
                // A null or DBNull value is ignored and the current value stays. This is how
                // DBNull cells from a DataRow leave fields at their defaults.
                if (value != null && value != DBNull.Value)
                {
                    // A name that matches no case falls through the switch and is silently
                    // ignored.
                    if (!string.IsNullOrEmpty(PropertyName)) PropertyName = PropertyName.ToLower();
                    switch (PropertyName)
                    {
                        case "dwdm":
                            {
                                this.DWDM = Convert.ToString(value);
                                break;
                            }
                        case "dwoption":
                            {
                                // Convert.ToSByte accepts numbers and numeric strings. For
                                // example, "3" gives 3, while 200 or "200" lies outside -128..127
                                // and throws OverflowException, and a non-numeric string throws
                                // FormatException.
                                this.DWOption = Convert.ToSByte(value);
                                break;
                            }
                        case "state":
                            {
                                this.State = Convert.ToSByte(value);
                                break;
                            }
                        case "datavalid":
                            {
                                this.DataValid = Convert.ToSByte(value);
                                break;
                            }
                        case "nulldescription":
                            {
                                this.NullDescription = Convert.ToString(value);
                                break;
                            }
                        case "tbr":
                            {
                                this.TBR = Convert.ToString(value);
                                break;
                            }
                        case "fzr":
                            {
                                this.FZR = Convert.ToString(value);
                                break;
                            }
                        case "tel":
                            {
                                this.TEL = Convert.ToString(value);
                                break;
                            }
                        case "updatetime":
                            {
                                // String input is parsed using the current culture's date format,
                                // so the same text can yield different dates on differently
                                // configured machines.
                                this.UpdateTime = Convert.ToDateTime(value);
                                break;
                            }
                    }
                }
            }
        }
        #endregion

        #region "方法函数"
        #region "Clone"
        /// <summary>
        /// 创建一个新对象，它是此实例的副本。
        /// </summary>
        public Object Clone()
        {
            // Returns the typed copy as object to satisfy ICloneable.
            return DeepClone();
        }

        /// <summary>
        /// 深拷贝
        /// </summary>
        public ModelSchoolDataState DeepClone()
        {
            // The copy is built through the indexer, so each value passes through Convert and the
            // setters. The new object has no handlers yet, so nothing is vetoed or notified, and
            // it carries none of the source's event subscriptions. A string field holding null in
            // the source, which the nine-argument constructor allows, is skipped by the indexer
            // and stays empty in the copy.
            return new ModelSchoolDataState()
            {
                ["DWDM"] = this._DWDM,
                ["DWOption"] = this._DWOption,
                ["State"] = this._State,
                ["DataValid"] = this._DataValid,
                ["NullDescription"] = this._NullDescription,
                ["TBR"] = this._TBR,
                ["FZR"] = this._FZR,
                ["TEL"] = this._TEL,
                ["UpdateTime"] = this._UpdateTime
            };
        }
        #endregion

        #region "PropertyChanged"
        /// <summary>
        /// 属性值有修改
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知属性修改
        /// </summary>
        private void Notify(string propertyName)
        {
            // Checking for null first avoids invoking the event when nothing has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 验证属性是否能赋新值
        /// </summary>
        private bool Validate(string propertyName, object oldValue, object newValue)
        {
            // With no subscriber, every assignment is allowed. With several subscribers, invoking
            // the multicast Func returns only the last handler's result, so an earlier handler's
            // false is overridden.
            return PropertyValidate == null ? true : PropertyValidate(this, propertyName, oldValue, newValue);
        }

        /// <summary>
        /// 属性错误消息接管
        /// 参数1为实体本身
        /// 参数2为属性名称
        /// 参数3为属性旧值
        /// 参数4为属性新值
        /// 返回值如果为True允许赋新值，如果为False禁止赋新值
        /// </summary>
        public event Func<object, string, object, object, bool> PropertyValidate;
        #endregion

        #region "实体读取"
        /// <summary>
        /// 将Reader的当前记录读取到实体
        /// </summary>
        /// <param name="reader"></param>
        private void LoadReader(DbDataReader reader)
        {
            // A null or closed reader leaves the entity at its defaults without error. Only the
            // current record is loaded, so the caller must already have advanced the reader to a
            // row with Read.
            if (reader != null && !reader.IsClosed)
            {
                // Columns are matched by name rather than position. The query may return them in
                // any order and include extra columns, which the default case ignores. Columns not
                // present keep their defaults.
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // DBNull columns are skipped, so the field keeps its initial value, such as an
                    // empty string or zero.
                    if (!reader.IsDBNull(i))
                    {
                        switch (reader.GetName(i).ToLower())
                        {
                            case "dwdm":
                                {
                                    this.DWDM = reader.GetString(i);
                                    break;
                                }
                            case "dwoption":
                                {
                                    // The value is read as a 16-bit integer and then narrowed to
                                    // sbyte, so the provider must be able to return this column as
                                    // Int16.
                                    this.DWOption = (sbyte)reader.GetInt16(i);
                                    break;
                                }
                            case "state":
                                {
                                    this.State = (sbyte)reader.GetInt16(i);
                                    break;
                                }
                            case "datavalid":
                                {
                                    this.DataValid = (sbyte)reader.GetInt16(i);
                                    break;
                                }
                            case "nulldescription":
                                {
                                    this.NullDescription = reader.GetString(i);
                                    break;
                                }
                            case "tbr":
                                {
                                    this.TBR = reader.GetString(i);
                                    break;
                                }
                            case "fzr":
                                {
                                    this.FZR = reader.GetString(i);
                                    break;
                                }
                            case "tel":
                                {
                                    this.TEL = reader.GetString(i);
                                    break;
                                }
                            case "updatetime":
                                {
                                    // GetDateTime requires a column the provider can return as a
                                    // DateTime. The time is stored as read, with no conversion
                                    // between time zones.
                                    this.UpdateTime = reader.GetDateTime(i);
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                }
            }
        }
        #endregion

        #region "构造函数"
        /// <summary>
        /// 利用Reader构造新实体
        /// </summary>
        public ModelSchoolDataState(DbDataReader reader) : this()
        {
            // Loads the reader's current row. LoadReader describes how columns are matched and
            // when values are skipped.
            LoadReader(reader);
        }

        /// <summary>
        /// DataTable转换List
        /// </summary>
        public static List<ModelSchoolDataState> DataTableToList(DataTable table)
        {
            // Creates one entity per row, in table order. An empty table gives an empty list, and
            // a null table throws NullReferenceException at table.Rows.
            List<ModelSchoolDataState> list = new List<ModelSchoolDataState>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                list.Add(new ModelSchoolDataState(table.Rows[i]));
            }
            return list;
        }

        /// <summary>
        /// DataTable转换ObservableCollection
        /// </summary>
        public static ObservableCollection<ModelSchoolDataState> DataTableToObservableCollection(DataTable table)
        {
            // Uses the same row-by-row conversion as DataTableToList, but collects the entities in
            // an ObservableCollection, which raises change notifications as items are added or
            // removed.
            ObservableCollection<ModelSchoolDataState> list = new ObservableCollection<ModelSchoolDataState>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                list.Add(new ModelSchoolDataState(table.Rows[i]));
            }
            return list;
        }
        #endregion
        #region "DataTable读取"
        /// <summary>
        /// 将DataRow的当前记录读取到实体
        /// </summary>
        /// <param name="row"></param>
        private void LoadDataRow(DataRow row)
        {
            // A null row leaves the entity at its defaults.
            if (row != null)
            {
                // Unlike LoadReader, every column is looked up by name through the DataRow
                // indexer, so the table must contain all nine columns or an ArgumentException is
                // thrown. Each value then goes through Convert, so an Int32 column holding 2 still
                // loads into the sbyte properties.
                this["DWDM"] = row["DWDM"];
                this["DWOption"] = row["DWOption"];
                this["State"] = row["State"];
                this["DataValid"] = row["DataValid"];
                this["NullDescription"] = row["NullDescription"];
                this["TBR"] = row["TBR"];
                this["FZR"] = row["FZR"];
                this["TEL"] = row["TEL"];
                this["UpdateTime"] = row["UpdateTime"];
            }
        }

        /// <summary>
        /// 从DataRow读取的构造函数
        /// </summary>
        public ModelSchoolDataState(DataRow row) : this()
        {
            // Loads the row through the indexer, so any DBNull cell leaves the matching field at
            // its default.
            LoadDataRow(row);
        }
        #endregion
        #endregion
    }
}
