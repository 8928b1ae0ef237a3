/*
 * Holds one account row (an ID, name, password, type, the strings DQDM, DQMC, DWDM and DWMC, an
 * update time and a version) and builds it from a DbDataReader, a DataRow or a DataTable. Every
 * property except AccountID uses the same setter pattern: PropertyValidate handlers may reject the
 * new value, and PropertyChanged is then raised whether or not the value was accepted. DataRow
 * loading and DeepClone both write through the string indexer. They therefore share its
 * case-insensitive name matching, its skipping of null and DBNull, and its Convert-based type
 * coercion. Reader loading does its own column-name matching with typed getters instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using IxvoLia.Model.Enums;
using System.Collections.ObjectModel;

namespace IxvoLia.Model.Account
{
    /// <summary>
    /// 账户表T_SYS_ACCOUNT_INFO实体类
    /// </summary>
    [Serializable()]
    public class ModelAccountInfo : ICloneable, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by Notify after every validated setter runs; changes to AccountID never raise it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handlers get (this instance, property name, old value, new value) and return true to let
        /// the setter store the value; with no handler every value is accepted. With several
        /// handlers attached, only the last one's return value counts, as for any multicast
        /// delegate that returns a value.
        /// </summary>
        public event Func<object, string, object, object, bool> PropertyValidate;

        #region Model
        /// <summary>
        /// The only field whose setter skips both validation and notification.
        /// </summary>
        private int _AccountID;
        /// <summary>
        /// The string fields start as empty rather than null, so a fresh object, or one loaded from
        /// DBNull columns, reads back empty strings.
        /// </summary>
        private string _Name = string.Empty;
        private string _Password = string.Empty;
        private sbyte _Type;
        private string _DQDM = string.Empty;
        private string _DQMC = string.Empty;
        private string _DWDM = string.Empty;
        private string _DWMC = string.Empty;
        /// <summary>
        /// Stays DateTime.MinValue until it is set or loaded.
        /// </summary>
        private DateTime _UpdateTime;
        private string _Version = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ModelAccountInfo()
        {
        }

        /// <summary>
        /// 构造函数，包含全部字段
        /// </summary>
        public ModelAccountInfo(int __AccountID, string __Name, string __Password, sbyte __Type, string __DQDM, string __DQMC, string __DWDM, string __DWMC, DateTime __UpdateTime, string __Version)
        {
            // Each assignment goes through its property setter; no handler can be attached yet, so
            // validation always passes and no change event reaches anyone.
            this.AccountID = __AccountID;
            this.Name = __Name;
            this.Password = __Password;
            this.Type = __Type;
            this.DQDM = __DQDM;
            this.DQMC = __DQMC;
            this.DWDM = __DWDM;
            this.DWMC = __DWMC;
            this.UpdateTime = __UpdateTime;
            this.Version = __Version;
        }

        /// <summary>
        /// 构造函数，包含除ID外的全部字段
        /// </summary>
        public ModelAccountInfo(string __Name, string __Password, sbyte __Type, string __DQDM, string __DQMC, string __DWDM, string __DWMC, DateTime __UpdateTime, string __Version)
        {
            // AccountID is left at 0.
            this.Name = __Name;
            this.Password = __Password;
            this.Type = __Type;
            this.DQDM = __DQDM;
            this.DQMC = __DQMC;
            this.DWDM = __DWDM;
            this.DWMC = __DWMC;
            this.UpdateTime = __UpdateTime;
            this.Version = __Version;
        }

        /// <summary>
        /// 构造函数，根据DbDataReader实例生成对象
        /// </summary>
        public ModelAccountInfo(DbDataReader reader)
            : this()
        {
            // Columns that are absent, DBNull or unrecognised leave the defaults from the
            // parameterless constructor in place.
            LoadReader(reader);
        }

        /// <summary>
        /// 构造函数，根据DataRow实例生成对象
        /// </summary>
        public ModelAccountInfo(DataRow row)
            : this()
        {
            // Loading goes through the indexer, so DBNull cells keep the defaults; a row lacking
            // any of the ten column names makes DataRow's indexer throw.
            LoadDataRow(row);
        }

        /// <summary>
        /// AccountID
        /// </summary>
        public int AccountID
        {
            get
            {
                return _AccountID;
            }
            set
            {
                _AccountID = value;
            }
        }
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Notify below runs even when validation rejects the value, so listeners get a
                // change notice while the old value stays.
                if (Validate("Name", _Name, value))
                {
                    _Name = value;
                }

                Notify("Name");
            }
        }
        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                if (Validate("Password", _Password, value))
                {
                    _Password = value;
                }

                Notify("Password");
            }
        }
        /// <summary>
        /// Type
        /// </summary>
        public sbyte Type
        {
            get
            {
                return _Type;
            }
            set
            {
                // Validate receives the old and new values boxed as sbyte, not as int.
                if (Validate("Type", _Type, value))
                {
                    _Type = value;
                }

                Notify("Type");
            }
        }
        /// <summary>
        /// DQDM
        /// </summary>
        public string DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                if (Validate("DQDM", _DQDM, value))
                {
                    _DQDM = value;
                }

                Notify("DQDM");
            }
        }
        /// <summary>
        /// DQMC
        /// </summary>
        public string DQMC
        {
            get
            {
                return _DQMC;
            }
            set
            {
                if (Validate("DQMC", _DQMC, value))
                {
                    _DQMC = value;
                }

                Notify("DQMC");
            }
        }
        /// <summary>
        /// DWDM
        /// </summary>
        public string DWDM
        {
            get
            {
                return _DWDM;
            }
            set
            {
                if (Validate("DWDM", _DWDM, value))
                {
                    _DWDM = value;
                }

                Notify("DWDM");
            }
        }
        /// <summary>
        /// DWMC
        /// </summary>
        public string DWMC
        {
            get
            {
                return _DWMC;
            }
            set
            {
                if (Validate("DWMC", _DWMC, value))
                {
                    _DWMC = value;
                }

                Notify("DWMC");
            }
        }
        /// <summary>
        /// UpdateTime
        /// </summary>
        public DateTime UpdateTime
        {
            get
            {
                return _UpdateTime;
            }
            set
            {
                if (Validate("UpdateTime", _UpdateTime, value))
                {
                    _UpdateTime = value;
                }

                Notify("UpdateTime");
            }
        }
        /// <summary>
        /// Version
        /// </summary>
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                if (Validate("Version", _Version, value))
                {
                    _Version = value;
                }

                Notify("Version");
            }
        }

        /// <summary>
        /// Lists the ten property names in the same order as the indexer's cases; the getter hands
        /// out this one array instance, so a change to an element is seen by every caller.
        /// </summary>
        private static string[] _Properties = new string[] { "AccountID", "Name", "Password", "Type", "DQDM", "DQMC", "DWDM", "DWMC", "UpdateTime", "Version" };
        public static string[] Properties
        {
            get
            {
                return _Properties;
            }
        }

        /// <summary>
        /// 索引
        /// </summary>
        public object this[string PropertyName]
        {
            get
            {
                object myObject = null;
                if (!string.IsNullOrEmpty(PropertyName))
                {
                    // Lowercasing makes lookup case-insensitive, e.g. "ACCOUNTID" and "AccountId"
                    // both reach the accountid case; a null name skips this step and matches no
                    // case.
                    PropertyName = PropertyName.ToLower();
                }
                switch (PropertyName)
                {
                    case "accountid":
                        myObject = this.AccountID;
                        break;
                    case "name":
                        myObject = this.Name;
                        break;
                    case "password":
                        myObject = this.Password;
                        break;
                    case "type":
                        myObject = this.Type;
                        break;
                    case "dqdm":
                        myObject = this.DQDM;
                        break;
                    case "dqmc":
                        myObject = this.DQMC;
                        break;
                    case "dwdm":
                        myObject = this.DWDM;
                        break;
                    case "dwmc":
                        myObject = this.DWMC;
                        break;
                    case "updatetime":
                        myObject = this.UpdateTime;
                        break;
                    case "version":
                        myObject = this.Version;
                        break;
                }
                // An unknown or null name returns null, which looks the same as a string property
                // that holds null.
                return myObject;
            }
            set
            {
                // Null and DBNull are ignored, so writing them keeps the current value; e.g. a
                // DBNull Name cell leaves the empty-string default.
                if (null != value && value != System.DBNull.Value)
                {
                    if (!string.IsNullOrEmpty(PropertyName))
                    {
                        PropertyName = PropertyName.ToLower();
                    }
                    // Names outside the ten cases are silently ignored.
                    switch (PropertyName)
                    {
                        case "accountid":
                            // Convert coerces the boxed value, e.g. a long 7 or the string "7"
                            // becomes 7; an unconvertible value throws FormatException or
                            // InvalidCastException.
                            this.AccountID = Convert.ToInt32(value);
                            break;
                        case "name":
                            this.Name = Convert.ToString(value);
                            break;
                        case "password":
                            this.Password = Convert.ToString(value);
                            break;
                        case "type":
                            // Convert.ToSByte throws OverflowException outside -128..127, e.g. for
                            // a value of 200.
                            this.Type = Convert.ToSByte(value);
                            break;
                        case "dqdm":
                            this.DQDM = Convert.ToString(value);
                            break;
                        case "dqmc":
                            this.DQMC = Convert.ToString(value);
                            break;
                        case "dwdm":
                            this.DWDM = Convert.ToString(value);
                            break;
                        case "dwmc":
                            this.DWMC = Convert.ToString(value);
                            break;
                        case "updatetime":
                            // A string value is parsed with the current culture's date format.
                            this.UpdateTime = Convert.ToDateTime(value);
                            break;
                        case "version":
                            this.Version = Convert.ToString(value);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 克隆
        /// </summary>
        public object Clone()
        {
            // ICloneable entry point; it returns the same copy that DeepClone builds.
            return this.DeepClone();
        }

        public ModelAccountInfo DeepClone()
        {
            // The initializer writes each field through the new object's indexer and setters. That
            // object has no handlers yet, so every value is accepted, and this instance's event
            // subscriptions are not carried over. The indexer's null check skips a null string
            // field, so the copy holds an empty string there instead.
            return new ModelAccountInfo
            {
                ["AccountID"] = this._AccountID,
                ["Name"] = this._Name,
                ["Password"] = this._Password,
                ["Type"] = this._Type,
                ["DQDM"] = this._DQDM,
                ["DQMC"] = this._DQMC,
                ["DWDM"] = this._DWDM,
                ["DWMC"] = this._DWMC,
                ["UpdateTime"] = this._UpdateTime,
                ["Version"] = this._Version,
            };
        }

        /// <summary>
        /// 从DbDataReader转换
        /// </summary>
        private void LoadReader(DbDataReader reader)
        {
            // A null or closed reader leaves the object at its defaults; the caller must already
            // have positioned the reader on a row, since Read is never called here.
            if (reader != null && !reader.IsClosed)
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (!reader.IsDBNull(i))
                    {
                        // Columns are matched by lowercased name, so column order and extra
                        // columns do not matter.
                        switch (reader.GetName(i).ToLower())
                        {
                            case "accountid":
                                // Typed getters are used here instead of Convert, so a column
                                // whose provider type does not match can throw
                                // InvalidCastException.
                                this.AccountID = reader.GetInt32(i);
                                break;
                            case "name":
                                this.Name = reader.GetString(i);
                                break;
                            case "password":
                                this.Password = reader.GetString(i);
                                break;
                            case "type":
                                // Type is read as a 16-bit integer and narrowed to sbyte by a
                                // cast, unlike the indexer path, which uses Convert.ToSByte.
                                this.Type = (sbyte)reader.GetInt16(i);
                                break;
                            case "dqdm":
                                this.DQDM = reader.GetString(i);
                                break;
                            case "dqmc":
                                this.DQMC = reader.GetString(i);
                                break;
                            case "dwdm":
                                this.DWDM = reader.GetString(i);
                                break;
                            case "dwmc":
                                this.DWMC = reader.GetString(i);
                                break;
                            case "updatetime":
                                this.UpdateTime = reader.GetDateTime(i);
                                break;
                            case "version":
                                this.Version = reader.GetString(i);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 从System.Data.DataTable转换
        /// </summary>
        public static List<ModelAccountInfo> DataTableToList(DataTable table)
        {
            // Each row becomes its own instance through the DataRow constructor; an empty table
            // gives an empty list, and a null table throws NullReferenceException.
            List<ModelAccountInfo> myDataList = new List<ModelAccountInfo>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                myDataList.Add(new ModelAccountInfo(table.Rows[i]));
            }
            return myDataList;
        }

        /// <summary>
        /// 从System.Data.DataTable转换
        /// </summary>
        public static ObservableCollection<ModelAccountInfo> DataTableToObservableCollection(DataTable table)
        {
            // Uses the same per-row conversion as DataTableToList, collected into an
            // ObservableCollection.
            ObservableCollection<ModelAccountInfo> myDataList = new ObservableCollection<ModelAccountInfo>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                myDataList.Add(new ModelAccountInfo(table.Rows[i]));
            }
            return myDataList;
        }

        /// <summary>
        /// 从System.Data.DataRow转换
        /// </summary>
        private void LoadDataRow(DataRow row)
        {
            if (row != null)
            {
                // Each column is looked up by name on the row, and a missing one throws; the value
                // then goes through the indexer for DBNull skipping and Convert coercion.
                this["AccountID"] = row["AccountID"];
                this["Name"] = row["Name"];
                this["Password"] = row["Password"];
                this["Type"] = row["Type"];
                this["DQDM"] = row["DQDM"];
                this["DQMC"] = row["DQMC"];
                this["DWDM"] = row["DWDM"];
                this["DWMC"] = row["DWMC"];
                this["UpdateTime"] = row["UpdateTime"];
                this["Version"] = row["Version"];
            }
        }
        #endregion

        #region NotifyAction

        private void Notify(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // The event is raised synchronously, so handlers run inside the property setter
                // before it returns.
                PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private bool Validate(string propertyName, object oldValue, object newValue)
        {
            // A missing handler means accept; otherwise the handler's bool decides, and an
            // exception from the handler leaves the setter before the field or Notify is touched.
            return (null == PropertyValidate) ? true : PropertyValidate.Invoke(this, propertyName, oldValue, newValue);
        }

        #endregion
    }
}
