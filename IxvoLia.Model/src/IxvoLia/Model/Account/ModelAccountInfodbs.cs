/*
 * Holds one row linking an account and a year to a database name, with a Selected flag and an
 * Index that no loading, indexing or cloning path touches. It can be built from a DbDataReader, a
 * DataRow or a DataTable. DBName and Selected go through PropertyValidate and then
 * PropertyChanged; AccountID, Year and Index are plain fields. DataRow loading and DeepClone both
 * write through the string indexer, sharing its case-insensitive names, its skipping of null and
 * DBNull, and its Convert coercion. The reader path matches column names itself with typed
 * getters.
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
    /// 账户数据库对应表T_SYS_ACCOUNT_DBs实体类
    /// </summary>
    [Serializable()]
    public class ModelAccountInfodbs : ICloneable, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handlers receive (instance, property name, old value, new value) and return true to
        /// allow the store; only the DBName and Selected setters consult it.
        /// </summary>
        public event Func<object, string, object, object, bool> PropertyValidate;

        #region Model
        private int _AccountID;
        private int _Year;
        private string _DBName = string.Empty;
        /// <summary>
        /// Read as a 16-bit integer from readers and through Convert.ToSByte from rows.
        /// </summary>
        private sbyte _Selected;
        /// <summary>
        /// Set only through its property; it is left out of Properties, the indexer, both loaders
        /// and DeepClone, so loaded and cloned objects carry 0.
        /// </summary>
        private int _Index;

        public ModelAccountInfodbs()
        {
        }

        /// <summary>
        /// AccountID and Year are stored without validation; DBName and Selected pass through
        /// setters with no handlers attached yet, so they are always accepted.
        /// </summary>
        public ModelAccountInfodbs(int __AccountID, int __Year, string __DBName, sbyte __Selected)
        {
            this.AccountID = __AccountID;
            this.Year = __Year;
            this.DBName = __DBName;
            this.Selected = __Selected;
        }
        /// <summary>
        /// AccountID and Year stay 0.
        /// </summary>
        public ModelAccountInfodbs(string __DBName, sbyte __Selected)
        {
            this.DBName = __DBName;
            this.Selected = __Selected;
        }

        /// <summary>
        /// 构造函数，根据DbDataReader实例生成对象
        /// </summary>
        public ModelAccountInfodbs(DbDataReader reader)
            : this()
        {
            // A null or closed reader, and any DBNull or unmatched columns, leave the defaults in
            // place.
            LoadReader(reader);
        }

        /// <summary>
        /// 构造函数，根据DataRow实例生成对象
        /// </summary>
        public ModelAccountInfodbs(DataRow row)
            : this()
        {
            // A missing column among the four throws from DataRow's indexer; DBNull cells keep the
            // defaults.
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
        /// Year
        /// </summary>
        public int Year
        {
            get
            {
                return _Year;
            }
            set
            {
                _Year = value;
            }
        }
        /// <summary>
        /// DBName
        /// </summary>
        public string DBName
        {
            get
            {
                return _DBName;
            }
            set
            {
                // The change notice below is raised even when validation keeps the old name.
                if (Validate("DBName", _DBName, value))
                {
                    _DBName = value;
                }

                Notify("DBName");
            }
        }
        /// <summary>
        /// Selected
        /// </summary>
        public sbyte Selected
        {
            get
            {
                return _Selected;
            }
            set
            {
                if (Validate("Selected", _Selected, value))
                {
                    _Selected = value;
                }

                Notify("Selected");
            }
        }
        /// <summary>
        /// Index
        /// </summary>
        public int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                _Index = value;
            }
        }

        /// <summary>
        /// Holds four names and excludes Index; every get returns this same shared array instance.
        /// </summary>
        private static string[] _Properties = new string[] { "AccountID", "Year", "DBName", "Selected" };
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
                    // Lowercasing makes lookup case-insensitive; null or unknown names fall
                    // through every case and return null.
                    PropertyName = PropertyName.ToLower();
                }
                switch (PropertyName)
                {
                    case "accountid":
                        myObject = this.AccountID;
                        break;
                    case "year":
                        myObject = this.Year;
                        break;
                    case "dbname":
                        myObject = this.DBName;
                        break;
                    case "selected":
                        myObject = this.Selected;
                        break;
                }
                return myObject;
            }
            set
            {
                // Null and DBNull keep the current value, and unknown names are ignored.
                if (null != value && value != System.DBNull.Value)
                {
                    if (!string.IsNullOrEmpty(PropertyName))
                    {
                        PropertyName = PropertyName.ToLower();
                    }
                    switch (PropertyName)
                    {
                        case "accountid":
                            this.AccountID = Convert.ToInt32(value);
                            break;
                        case "year":
                            this.Year = Convert.ToInt32(value);
                            break;
                        case "dbname":
                            this.DBName = Convert.ToString(value);
                            break;
                        case "selected":
                            // Throws OverflowException outside -128..127, e.g. for 255.
                            this.Selected = Convert.ToSByte(value);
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
            return this.DeepClone();
        }

        public ModelAccountInfodbs DeepClone()
        {
            // Writes through the new object's indexer, so no event subscriptions are carried over,
            // Index stays 0, and a null DBName becomes an empty string in the copy.
            return new ModelAccountInfodbs
            {
                ["AccountID"] = this._AccountID,
                ["Year"] = this._Year,
                ["DBName"] = this._DBName,
                ["Selected"] = this._Selected,
            };
        }

        /// <summary>
        /// 从DbDataReader转换
        /// </summary>
        private void LoadReader(DbDataReader reader)
        {
            // The caller must already have positioned the reader on a row, since Read is never
            // called here.
            if (reader != null && !reader.IsClosed)
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (!reader.IsDBNull(i))
                    {
                        // Matching is by lowercased column name, so column order is irrelevant and
                        // unknown columns are skipped.
                        switch (reader.GetName(i).ToLower())
                        {
                            case "accountid":
                                this.AccountID = reader.GetInt32(i);
                                break;
                            case "year":
                                this.Year = reader.GetInt32(i);
                                break;
                            case "dbname":
                                this.DBName = reader.GetString(i);
                                break;
                            case "selected":
                                // Narrowed from a 16-bit integer by a cast, unlike the
                                // Convert.ToSByte used by the indexer.
                                this.Selected = (sbyte)reader.GetInt16(i);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 从System.Data.DataTable转换
        /// </summary>
        public static List<ModelAccountInfodbs> DataTableToList(DataTable table)
        {
            List<ModelAccountInfodbs> myDataList = new List<ModelAccountInfodbs>();
            // An empty table gives an empty list, and a null table throws NullReferenceException.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                myDataList.Add(new ModelAccountInfodbs(table.Rows[i]));
            }
            return myDataList;
        }

        /// <summary>
        /// 从System.Data.DataTable转换
        /// </summary>
        public static ObservableCollection<ModelAccountInfodbs> DataTableToObservableCollection(DataTable table)
        {
            ObservableCollection<ModelAccountInfodbs> myDataList = new ObservableCollection<ModelAccountInfodbs>();
            // Uses the same per-row conversion as DataTableToList, with the same empty and null
            // behaviour.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                myDataList.Add(new ModelAccountInfodbs(table.Rows[i]));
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
                // Each cell goes through the indexer, which coerces it with Convert and skips
                // DBNull.
                this["AccountID"] = row["AccountID"];
                this["Year"] = row["Year"];
                this["DBName"] = row["DBName"];
                this["Selected"] = row["Selected"];
            }
        }
        #endregion

        #region NotifyAction

        private void Notify(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // Raised synchronously, so handlers run inside the setter before it returns.
                PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private bool Validate(string propertyName, object oldValue, object newValue)
        {
            // No handler means accept; an exception from a handler leaves the field unchanged and
            // skips Notify.
            return (null == PropertyValidate) ? true : PropertyValidate.Invoke(this, propertyName, oldValue, newValue);
        }

        #endregion
    }
}
