/*
 * A serializable record of a short code (CXFLDM) and a name (CXFLMC), plus an IsChecked flag for
 * multi-select lists that is not stored. It can be built from arguments, from the current row of a
 * DbDataReader, or from a DataRow through the string indexer, and static helpers convert whole
 * DataTables. Both stored properties have private setters, so from outside the class only the
 * indexer can change them. The CXFLMC setter first asks any PropertyValidate handler and keeps the
 * old name if the handler refuses, yet it raises PropertyChanged either way. The CXFLDM setter
 * raises no notification.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace IxvoLia.Model
{
	[System.Serializable()]
	public class ModelCxfldmInfo : ICloneable, INotifyPropertyChanged
	{
        #region Events and Enumerates

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Consulted only by the CXFLMC setter; returning false keeps the current name.
		/// </summary>
		public event Func<object, string, object, object, bool> PropertyValidate;

        #endregion

        #region Members of Object

        public static string[] Properties { get { return _Properties; } }
		private static string[] _Properties = new string[] {"CXFLDM", "CXFLMC"};

        private short _CXFLDM;
        /// <summary>
        /// Starts as an empty string, so an instance built without a name reads "" rather than
        /// null.
        /// </summary>
        private string _CXFLMC = string.Empty;

        /// <summary>
        /// Not listed in Properties, not reachable through the indexer and not copied by DeepClone,
        /// so a clone starts unchecked.
        /// </summary>
        private bool _IsChecked;
        /// <summary>
        /// Checked in a multi-select list (not stored).
        /// </summary>
        public bool IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; Notify("IsChecked"); }
        }

        #endregion

        #region Constructor of Object

        public ModelCxfldmInfo()
		{
		}

		/// <summary>
		/// Sets fields directly, bypassing both Validate and PropertyChanged.
		/// </summary>
		public ModelCxfldmInfo(short cxfldm, string cxflmc) 
			 : this()
        {
			
			_CXFLDM	= cxfldm;
			_CXFLMC	= cxflmc;

		}

		/// <summary>
		/// CXFLDM stays at its default of 0.
		/// </summary>
		public ModelCxfldmInfo(string cxflmc) 
			 : this()
        {
			_CXFLMC	= cxflmc;

		}
		public ModelCxfldmInfo(DbDataReader reader) 
			: this()
		{
			LoadReader(reader);
		}

        public ModelCxfldmInfo(DataRow row) 
			: this()
		{
			LoadDataRow(row);
		}

        #endregion

        #region Properties of Object

        public short CXFLDM
        {
            get
            {
                return _CXFLDM;
            }
            // Private and silent: set only inside the class, and it raises no PropertyChanged.
            private set
            {
                _CXFLDM = value;
            }
        }
        
        public string CXFLMC
        {
            get
            {
                return _CXFLMC;
            }
            private set
            {
                // Validate returns true when no handler is attached, so without subscribers every
                // value is accepted.
                if(this.Validate("CXFLMC",_CXFLMC, value))
                    _CXFLMC  = value ;
                // Outside the if, so listeners are told to re-read CXFLMC even when the handler
                // rejected the value.
                Notify("CXFLMC");
            }
        }

        public object this[string PropertyName]
        {
            get
            {
                object pvalue = null;
                if (!string.IsNullOrEmpty(PropertyName))
                    PropertyName = PropertyName.ToLower();
                switch (PropertyName)
                {
                    case "cxfldm":
                        pvalue = _CXFLDM;
                        break;
                    case "cxflmc":
                        pvalue = _CXFLMC;
                        break;

                }
                return pvalue;
            }
            set
            {
                // Null and DBNull are dropped, so a DBNull column leaves CXFLDM at 0 and CXFLMC at
                // "".
                if (null == value || DBNull.Value == value) return;
                if (!string.IsNullOrEmpty(PropertyName))
                    PropertyName = PropertyName.ToLower();
                switch (PropertyName)
                {
                    case "cxfldm":
                        // Convert.ToInt16 accepts other numeric types and numeric strings (an int
                        // 7 becomes 7); values outside -32768..32767 throw OverflowException.
                        this.CXFLDM = Convert.ToInt16( value);
                        break;
                    case "cxflmc":
                        this.CXFLMC = Convert.ToString( value);
                        break;

                }
            }
        }
        #endregion

        #region Clone Object or Objects

        public object Clone()
        {
            return DeepClone();
        }

        public ModelCxfldmInfo DeepClone()
        {
            // Private setters are usable here because this code is inside the class. The new
            // object has no PropertyValidate handler, so CXFLMC is always accepted.
            return new ModelCxfldmInfo()
			{
				 CXFLDM = this._CXFLDM
				 ,CXFLMC = this._CXFLMC

			};
        }

        #endregion

        #region Load

        private void LoadReader(DbDataReader reader)
        {
            // A null or closed reader leaves the defaults (0 and "").
            if (null == reader || reader.IsClosed) return;
            int fieldCount = reader.FieldCount;
            for (int i = 0; i < fieldCount; i++)
            {
                if (reader.IsDBNull(i)) continue;
                // Column names are compared lower-cased, and unmatched columns are ignored.
                switch (reader.GetName(i).ToLower())
                {
					case "cxfldm" :
					    this.CXFLDM = reader.GetInt16(i);
					    break;
					case "cxflmc" :
					    // This assignment passes through Validate, but it runs inside a
					    // constructor before anyone can subscribe, so it is always accepted.
					    this.CXFLMC = reader.GetString(i);
					    break;

                }
            }
        }

        /// <summary>
        /// The table must not be null; one instance per row in row order, and an empty table yields
        /// an empty list.
        /// </summary>
        public static List<ModelCxfldmInfo> DataTableToList(DataTable table)
        {
            List<ModelCxfldmInfo> list = new List<ModelCxfldmInfo>();
            int count = table.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                list.Add(new ModelCxfldmInfo(table.Rows[i]));
            }
            return list;
        }
        
        /// <summary>
        /// Same conversion as DataTableToList, into a collection that notifies bound views of each
        /// added item.
        /// </summary>
        public static ObservableCollection<ModelCxfldmInfo> DataTableToObservableCollection(DataTable table)
        {
            ObservableCollection<ModelCxfldmInfo> list = new ObservableCollection<ModelCxfldmInfo>();
            int count = table.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                list.Add(new ModelCxfldmInfo(table.Rows[i]));
            }
            return list;
        }
        private void LoadDataRow(DataRow row)
        {
            if (null == row) return;
            // Both columns must exist in the row, since the DataRow indexer throws for an unknown
            // column name.
            this["CXFLDM"] = row["CXFLDM"];
            this["CXFLMC"] = row["CXFLMC"];
        }
        #endregion

        #region Members of INotifyPropertyChanged

        private void Notify(string propertyName)
        {
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool Validate(string propertyName, object oldValue, object newValue)
        {
            if (null == PropertyValidate) return true;
            return PropertyValidate(this, propertyName, oldValue, newValue);
        }
        #endregion

	}

}
