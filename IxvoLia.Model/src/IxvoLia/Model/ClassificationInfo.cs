/*
 * A serializable record of one short (LEVELNUM) and three strings (DQDM, CLASSIFICATION, DQMC),
 * written to XML as a "region" element. It can be built from arguments, from the current row of a
 * DbDataReader, or from a DataRow, and it can be deep-cloned. Row loading goes through the string
 * indexer, which matches names case-insensitively and skips null and DBNull values, so those
 * fields keep their defaults. Reader loading matches lower-cased column names and skips DBNull
 * columns. Every property setter raises PropertyChanged, and the static helpers turn each
 * DataTable row into one instance.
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
	[XmlRoot("region")]
	[XmlType(TypeName="region")]
	public class ClassificationInfo : ICloneable, INotifyPropertyChanged
	{
        #region Events and Enumerates

		/// <summary>
		/// Raised by each property setter through Notify after the value is stored; there is no
		/// equality check, so assigning the same value still raises it.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Handlers get the instance, property name, old value and proposed value, and return
		/// whether to accept; Validate treats no handler as acceptance.
		/// </summary>
		public event Func<object, string, object, object, bool> PropertyValidate;

        #endregion

        #region Members of Object

        public static string[] Properties { get { return _Properties; } }
		/// <summary>
		/// Column names that match the indexer keys and the columns LoadDataRow reads.
		/// </summary>
		private static string[] _Properties = new string[] {"LEVELNUM", "DQDM", "CLASSIFICATION", "DQMC"};

        private short _LEVELNUM;
        private string _DQDM;
        private string _CLASSIFICATION;
        private string _DQMC;

        #endregion

        #region Constructor of Object

        public ClassificationInfo()
		{
		}

		/// <summary>
		/// Parameter order (dqmc before classIfication) differs from the Properties order; fields
		/// are set directly, so no PropertyChanged is raised.
		/// </summary>
		public ClassificationInfo(short levelNUM, string dqdm, string dqmc, string classIfication)
        {
			
			_LEVELNUM	= levelNUM;
			_DQDM	= dqdm;
			_DQMC	= dqmc;
			_CLASSIFICATION	= classIfication;

		}

		/// <summary>
		/// Copies only the row the reader is already on; LoadReader never calls Read, so the caller
		/// must advance the reader first.
		/// </summary>
		public ClassificationInfo(DbDataReader reader) 
			: this()
		{
			LoadReader(reader);
		}

        /// <summary>
        /// Every one of the four columns must exist in the row, since the DataRow indexer throws
        /// ArgumentException for an unknown column name.
        /// </summary>
        public ClassificationInfo(DataRow row) 
			: this()
		{
			LoadDataRow(row);
		}

        #endregion

        #region Properties of Object

        public static string[] FiledsToInsert
        {
            get
            {
                return filedsToInsert;
            }
        }
        /// <summary>
        /// Same names as _Properties, but a separate array instance.
        /// </summary>
        private static string[] filedsToInsert = new string[] { "LEVELNUM", "DQDM", "CLASSIFICATION", "DQMC" };
        
        [XmlElement("LEVELNUM")]
        public short LEVELNUM
        {
            get
            {
                return _LEVELNUM;
            }
            set
            {
                _LEVELNUM = value;
                Notify("LEVELNUM");
            }
        }
        
        [XmlElement("DQDM")]
        public string DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                _DQDM = value;
                Notify("DQDM");
            }
        }
        
        [XmlElement("CLASSIFICATION")]
        public string CLASSIFICATION
        {
            get
            {
                return _CLASSIFICATION;
            }
            set
            {
                _CLASSIFICATION = value;
                Notify("CLASSIFICATION");
            }
        }
        
        [XmlElement("DQMC")]
        public string DQMC
        {
            get
            {
                return _DQMC;
            }
            set
            {
                _DQMC = value;
                Notify("DQMC");
            }
        }

        /// <summary>
        /// Name-keyed access used by LoadDataRow; unknown names read as null and are ignored on
        /// write.
        /// </summary>
        public object this[string PropertyName]
        {
            get
            {
                object pvalue = null;
                // Lower-casing makes "LevelNum" and "LEVELNUM" match the same case; a null or
                // empty name matches no case.
                if (!string.IsNullOrEmpty(PropertyName))
                    PropertyName = PropertyName.ToLower();
                switch (PropertyName)
                {
                    case "levelnum":
                        pvalue = _LEVELNUM;
                        break;
                    case "dqdm":
                        pvalue = _DQDM;
                        break;
                    case "dqmc":
                        pvalue = _DQMC;
                        break;
                    case "classification":
                        pvalue = _CLASSIFICATION;
                        break;

                }
                return pvalue;
            }
            set
            {
                // Null and DBNull are dropped, so a DBNull DQDM column leaves DQDM at its previous
                // value (null by default).
                if (null == value || DBNull.Value == value) return;
                if (!string.IsNullOrEmpty(PropertyName))
                    PropertyName = PropertyName.ToLower();
                switch (PropertyName)
                {
                    case "levelnum":
                        // Unboxing cast: value must be a boxed short, and a boxed int or decimal
                        // throws InvalidCastException.
                        this.LEVELNUM = (Int16)value;
                        break;
                    case "dqdm":
                        // Any non-null value becomes text, e.g. the number 12 becomes "12".
                        this.DQDM = Convert.ToString( value);
                        break;
                    case "dqmc":
                        this.DQMC = Convert.ToString( value);
                        break;
                    case "classification":
                        this.CLASSIFICATION = Convert.ToString( value);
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

        public ClassificationInfo DeepClone()
        {
            // Setting through properties raises PropertyChanged on the new object, but events are
            // not copied, so the clone starts with no subscribers.
            return new ClassificationInfo()
			{
				 LEVELNUM = this._LEVELNUM
				 ,DQDM = this._DQDM
				 ,DQMC = this._DQMC
				 ,CLASSIFICATION = this._CLASSIFICATION

			};
        }

        #endregion

        #region Load

        private void LoadReader(DbDataReader reader)
        {
            // A null or closed reader leaves every field at its default.
            if (null == reader || reader.IsClosed) return;
            int fieldCount = reader.FieldCount;
            for (int i = 0; i < fieldCount; i++)
            {
                if (reader.IsDBNull(i)) continue;
                // Columns whose lower-cased names match none of the four cases are ignored.
                switch (reader.GetName(i).ToLower())
                {
					case "levelnum" :
					    this.LEVELNUM = reader.GetInt16(i);
					    break;
					case "dqdm" :
					    this.DQDM = reader.GetString(i);
					    break;
					case "dqmc" :
					    this.DQMC = reader.GetString(i);
					    break;
					case "classification" :
					    this.CLASSIFICATION = reader.GetString(i);
					    break;

                }
            }
        }
        /// <summary>
        /// The table must not be null; one instance per row in row order, and an empty table gives
        /// an empty list.
        /// </summary>
        public static List<ClassificationInfo> DataTableToList(DataTable table)
        {
            List<ClassificationInfo> list = new List<ClassificationInfo>();
            int count = table.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                list.Add(new ClassificationInfo(table.Rows[i]));
            }
            return list;
        }
        /// <summary>
        /// Same conversion as DataTableToList, but into a collection that reports additions to
        /// bound views.
        /// </summary>
        public static ObservableCollection<ClassificationInfo> DataTableToObservableCollection(DataTable table)
        {
            ObservableCollection<ClassificationInfo> list = new ObservableCollection<ClassificationInfo>();
            int count = table.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                list.Add(new ClassificationInfo(table.Rows[i]));
            }
            return list;
        }

        private void LoadDataRow(DataRow row)
        {
            if (null == row) return;
            this["LEVELNUM"] = row["LEVELNUM"];
            this["DQDM"] = row["DQDM"];
            this["DQMC"] = row["DQMC"];
            this["CLASSIFICATION"] = row["CLASSIFICATION"];
        }
        #endregion

        #region Members of INotifyPropertyChanged

        /// <summary>
        /// Called by every property setter with that property's name.
        /// </summary>
        private void Notify(string propertyName)
        {
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns true when no PropertyValidate handler is attached.
        /// </summary>
        private bool Validate(string propertyName, object oldValue, object newValue)
        {
            if (null == PropertyValidate) return true;
            return PropertyValidate(this, propertyName, oldValue, newValue);
        }
        #endregion

	}

}
