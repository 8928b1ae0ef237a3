/*
 * Holds one scheme record as twenty bindable columns plus an in-memory sequence number, and fills
 * it from a DbDataReader row, a DataRow, or each row of a DataTable. Loading goes through the
 * public setters, either straight from typed reader getters or through the string-keyed indexer,
 * which converts raw cell values with Convert. Each column setter except ID first asks the
 * PropertyValidate hook, stores the value only on true, and then raises PropertyChanged whether or
 * not the value was kept. The static Properties list and the indexer together let a caller reach
 * every column by name, and DeepClone copies all columns into a fresh object with no handlers
 * attached.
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
	/// <summary>
	/// Scheme record. Every string field starts empty, not null; UpdateTime starts at
	/// DateTime.MinValue until it is loaded.
	/// </summary>
	[System.Serializable()]
	public class ModelFaxxInfo : ICloneable, INotifyPropertyChanged
	{
        #region Events and Enumerates

		/// <summary>
		/// Raised by every setter except ID, including XuHao, and also when a validator refuses a
		/// change. During construction nothing reaches a handler, because none can be attached
		/// before the constructor returns.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Hook called with (sender, property name, old value, new value). Every property except ID
		/// and XuHao asks it, and a false result keeps the old value.
		/// </summary>
		public event Func<object, string, object, object, bool> PropertyValidate;

        #endregion

        #region Members of Object

        /// <summary>
        /// Returns the shared static array itself, not a copy. Each of its twenty names matches an
        /// indexer case once lower-cased, so looping over it with this[name] reads every column
        /// value.
        /// </summary>
        public static string[] Properties { get { return _Properties; } }
		/// <summary>
		/// Column list; XuHao is not in it because it is not a column.
		/// </summary>
		private static string[] _Properties = new string[] {"ID", "FAMC", "DQDM", "XXDM", "XXLBDM", "LSGXDM", "XZQH", "SXMZ", "GMLQ", "BJSX", "JJSX", "LPTK", "UpdateTime", "DQBS", "XXBS", "JSZ", "PHX", "MZXX", "ZHLG", "CXFLDM"};

        /// <summary>
        /// Sixteen-bit id, so the value must fit in -32768..32767; both the indexer and the reader
        /// path produce a short before storing it.
        /// </summary>
        private short _ID;
        private string _FAMC = string.Empty;
        private string _DQDM = string.Empty;
        private string _XXDM = string.Empty;
        private string _XXLBDM = string.Empty;
        private string _LSGXDM = string.Empty;
        private string _XZQH = string.Empty;
        private string _SXMZ = string.Empty;
        private string _GMLQ = string.Empty;
        private string _BJSX = string.Empty;
        private string _JJSX = string.Empty;
        private string _LPTK = string.Empty;
        private DateTime _UpdateTime;
        private string _DQBS = string.Empty;
        private string _XXBS = string.Empty;
        private string _JSZ = string.Empty;
        private string _PHX = string.Empty;
        private string _MZXX = string.Empty;
        private string _ZHLG = string.Empty;
        private string _CXFLDM = string.Empty;

        #endregion

        #region Constructor of Object

        /// <summary>
        /// The other constructors chain here with this(), and this body is empty, so the starting
        /// state comes only from the field initialisers.
        /// </summary>
        public ModelFaxxInfo()
		{
		}

		/// <summary>
		/// Writes fields directly, so neither the validator nor PropertyChanged runs for these
		/// values.
		/// </summary>
		public ModelFaxxInfo(short id, string famc, string dqdm, string xxdm, string xxlbdm, string lsgxdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, DateTime updatetime, string dqbs, string xxbs, string jsz, string phx, string mzxx) 
			 : this()
        {
			
			// Neither ZHLG nor CXFLDM is among these parameters, so both stay empty. A null string
			// argument is stored as null and replaces the empty default, because the fields are
			// written directly and skip the indexer's null check.
			_ID	= id;
			_FAMC	= famc;
			_DQDM	= dqdm;
			_XXDM	= xxdm;
			_XXLBDM	= xxlbdm;
			_LSGXDM	= lsgxdm;
			_XZQH	= xzqh;
			_SXMZ	= sxmz;
			_GMLQ	= gmlq;
			_BJSX	= bjsx;
			_JJSX	= jjsx;
			_LPTK	= lptk;
			_UpdateTime	= updatetime;
			_DQBS	= dqbs;
			_XXBS	= xxbs;
			_JSZ	= jsz;
			_PHX	= phx;
			_MZXX	= mzxx;

		}

		/// <summary>
		/// Leaves ID at 0 and DQBS, XXBS, JSZ, PHX and MZXX empty.
		/// </summary>
		public ModelFaxxInfo(string famc, string dqdm, string xxdm, string xxlbdm, string lsgxdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, DateTime updatetime) 
			 : this()
        {
			// Here too a null argument is stored as null; only the indexer and the loaders skip
			// null and DBNull values.
			_FAMC	= famc;
			_DQDM	= dqdm;
			_XXDM	= xxdm;
			_XXLBDM	= xxlbdm;
			_LSGXDM	= lsgxdm;
			_XZQH	= xzqh;
			_SXMZ	= sxmz;
			_GMLQ	= gmlq;
			_BJSX	= bjsx;
			_JJSX	= jjsx;
			_LPTK	= lptk;
			_UpdateTime	= updatetime;

		}
		/// <summary>
		/// The reader must already be positioned on a row, because LoadReader reads column values
		/// without calling Read. With no handler attached yet, the validator accepts every value
		/// and no PropertyChanged is observed.
		/// </summary>
		public ModelFaxxInfo(DbDataReader reader) 
			: this()
		{
			LoadReader(reader);
		}

        /// <summary>
        /// Like the reader constructor, this loads with no handlers attached; a null row leaves
        /// every field at its initial value.
        /// </summary>
        public ModelFaxxInfo(DataRow row) 
			: this()
		{
			LoadDataRow(row);
		}

        #endregion

        #region Properties of Object

        public short ID
        {
            get
            {
                return _ID;
            }
            // No validator and no notification, unlike the other columns.
            set
            {
                _ID = value;
            }
        }
        
        /// <summary>
        /// Every column setter below UpdateTime and the string columns follows this shape: pass the
        /// property name with the old and new values to the validator, store only on true, then
        /// notify. For example, with FAMC holding "A", setting "B" while the hook returns false
        /// keeps "A" and still raises FAMC.
        /// </summary>
        public string FAMC
        {
            get
            {
                return _FAMC;
            }
            set
            {
                // Notify runs even when the validator refuses, so bindings re-read and show the
                // value that was kept.
                if(this.Validate("FAMC",_FAMC, value))
                    _FAMC  = value ;
                Notify("FAMC");
            }
        }
        
        public string DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                if(this.Validate("DQDM",_DQDM, value))
                    _DQDM  = value ;
                Notify("DQDM");
            }
        }
        
        public string XXDM
        {
            get
            {
                return _XXDM;
            }
            set
            {
                if(this.Validate("XXDM",_XXDM, value))
                    _XXDM  = value ;
                Notify("XXDM");
            }
        }
        
        public string XXLBDM
        {
            get
            {
                return _XXLBDM;
            }
            set
            {
                if(this.Validate("XXLBDM",_XXLBDM, value))
                    _XXLBDM  = value ;
                Notify("XXLBDM");
            }
        }
        
        public string LSGXDM
        {
            get
            {
                return _LSGXDM;
            }
            set
            {
                if(this.Validate("LSGXDM",_LSGXDM, value))
                    _LSGXDM  = value ;
                Notify("LSGXDM");
            }
        }
        
        public string XZQH
        {
            get
            {
                return _XZQH;
            }
            set
            {
                if(this.Validate("XZQH",_XZQH, value))
                    _XZQH  = value ;
                Notify("XZQH");
            }
        }
        
        public string SXMZ
        {
            get
            {
                return _SXMZ;
            }
            set
            {
                if(this.Validate("SXMZ",_SXMZ, value))
                    _SXMZ  = value ;
                Notify("SXMZ");
            }
        }
        
        public string GMLQ
        {
            get
            {
                return _GMLQ;
            }
            set
            {
                if(this.Validate("GMLQ",_GMLQ, value))
                    _GMLQ  = value ;
                Notify("GMLQ");
            }
        }
        
        public string BJSX
        {
            get
            {
                return _BJSX;
            }
            set
            {
                if(this.Validate("BJSX",_BJSX, value))
                    _BJSX  = value ;
                Notify("BJSX");
            }
        }
        
        public string JJSX
        {
            get
            {
                return _JJSX;
            }
            set
            {
                if(this.Validate("JJSX",_JJSX, value))
                    _JJSX  = value ;
                Notify("JJSX");
            }
        }
        
        public string LPTK
        {
            get
            {
                return _LPTK;
            }
            set
            {
                if(this.Validate("LPTK",_LPTK, value))
                    _LPTK  = value ;
                Notify("LPTK");
            }
        }
        
        /// <summary>
        /// A value loaded from a reader keeps whatever DateTimeKind the provider returned; this
        /// setter does no conversion of its own.
        /// </summary>
        public DateTime UpdateTime
        {
            get
            {
                return _UpdateTime;
            }
            set
            {
                // The validator receives boxed DateTime values for the old and new values.
                if(this.Validate("UpdateTime",_UpdateTime, value))
                    _UpdateTime  = value ;
                Notify("UpdateTime");
            }
        }
        
        public string DQBS
        {
            get
            {
                return _DQBS;
            }
            set
            {
                if(this.Validate("DQBS",_DQBS, value))
                    _DQBS  = value ;
                Notify("DQBS");
            }
        }
        
        public string XXBS
        {
            get
            {
                return _XXBS;
            }
            set
            {
                if(this.Validate("XXBS",_XXBS, value))
                    _XXBS  = value ;
                Notify("XXBS");
            }
        }
        
        public string JSZ
        {
            get
            {
                return _JSZ;
            }
            set
            {
                if(this.Validate("JSZ",_JSZ, value))
                    _JSZ  = value ;
                Notify("JSZ");
            }
        }
        
        public string PHX
        {
            get
            {
                return _PHX;
            }
            set
            {
                if(this.Validate("PHX",_PHX, value))
                    _PHX  = value ;
                Notify("PHX");
            }
        }
        
        public string MZXX
        {
            get
            {
                return _MZXX;
            }
            set
            {
                if(this.Validate("MZXX",_MZXX, value))
                    _MZXX  = value ;
                Notify("MZXX");
            }
        }

        /// <summary>
        /// 综合类（方案的筛选条件，Year_2017_Rep 的 faxxinfo 列）
        /// </summary>
        public string ZHLG
        {
            get { return _ZHLG; }
            set
            {
                // Neither field-writing constructor sets ZHLG, so it leaves empty only through
                // this setter, the indexer, a reader column or a row whose table has the column.
                if (this.Validate("ZHLG", _ZHLG, value))
                    _ZHLG = value;
                Notify("ZHLG");
            }
        }

        /// <summary>
        /// 城乡分类代码（方案的筛选条件，Year_2017_Rep 的 faxxinfo 列）
        /// </summary>
        public string CXFLDM
        {
            get { return _CXFLDM; }
            // The reader path and the row path both turn this column into text with
            // Convert.ToString, so its source type does not matter as long as the cell is not
            // DBNull.
            set
            {
                if (this.Validate("CXFLDM", _CXFLDM, value))
                    _CXFLDM = value;
                Notify("CXFLDM");
            }
        }

        /// <summary>
        /// Held only in memory: not loaded from a reader or row, not read by the indexer, and not
        /// copied by DeepClone, so a clone starts at 0.
        /// </summary>
        private int _XuHao;
        public int XuHao
        {
            get { return _XuHao; }
            // No validator is consulted here, so a hook cannot block a change to this number; only
            // the notification is raised.
            set { _XuHao = value; Notify("XuHao"); }
        }

        /// <summary>
        /// Name lookup ignores case, so "UpdateTime" and "updatetime" both match; an unknown name
        /// reads null and a write to it is ignored.
        /// </summary>
        public object this[string PropertyName]
        {
            get
            {
                object pvalue = null;
                // The null check guards ToLower; a null name then matches no case in the switch
                // and reads as null.
                if (!string.IsNullOrEmpty(PropertyName))
                    PropertyName = PropertyName.ToLower();
                // Matching is by exact lower-cased name, so a name such as "XuHao", which has no
                // case, reads null.
                switch (PropertyName)
                {
                    case "id":
                        // Value-type columns come back boxed: ID as a short and UpdateTime as a
                        // DateTime. Callers must unbox to exactly those types; unboxing the ID to
                        // int throws InvalidCastException.
                        pvalue = _ID;
                        break;
                    case "famc":
                        pvalue = _FAMC;
                        break;
                    case "dqdm":
                        pvalue = _DQDM;
                        break;
                    case "xxdm":
                        pvalue = _XXDM;
                        break;
                    case "xxlbdm":
                        pvalue = _XXLBDM;
                        break;
                    case "lsgxdm":
                        pvalue = _LSGXDM;
                        break;
                    case "xzqh":
                        pvalue = _XZQH;
                        break;
                    case "sxmz":
                        pvalue = _SXMZ;
                        break;
                    case "gmlq":
                        pvalue = _GMLQ;
                        break;
                    case "bjsx":
                        pvalue = _BJSX;
                        break;
                    case "jjsx":
                        pvalue = _JJSX;
                        break;
                    case "lptk":
                        pvalue = _LPTK;
                        break;
                    case "updatetime":
                        pvalue = _UpdateTime;
                        break;
                    case "dqbs":
                        pvalue = _DQBS;
                        break;
                    case "xxbs":
                        pvalue = _XXBS;
                        break;
                    case "jsz":
                        pvalue = _JSZ;
                        break;
                    case "phx":
                        pvalue = _PHX;
                        break;
                    case "mzxx":
                        pvalue = _MZXX;
                        break;
                    case "zhlg":
                        pvalue = _ZHLG;
                        break;
                    case "cxfldm":
                        pvalue = _CXFLDM;
                        break;

                }
                return pvalue;
            }
            set
            {
                // A null or DBNull column keeps the default, so string fields stay empty rather
                // than becoming null.
                if (null == value || DBNull.Value == value) return;
                // Lower-casing comes after the value check, so a null name with a non-null value
                // still reaches the switch and matches nothing.
                if (!string.IsNullOrEmpty(PropertyName))
                    PropertyName = PropertyName.ToLower();
                switch (PropertyName)
                {
                    case "id":
                        // Convert.ToInt16 throws OverflowException for ids outside -32768..32767.
                        this.ID = Convert.ToInt16( value);
                        break;
                    // Convert.ToString turns any non-null value into text, so a numeric cell 3
                    // written to FAMC is stored as "3" rather than failing.
                    case "famc":
                        this.FAMC = Convert.ToString( value);
                        break;
                    case "dqdm":
                        this.DQDM = Convert.ToString( value);
                        break;
                    case "xxdm":
                        this.XXDM = Convert.ToString( value);
                        break;
                    case "xxlbdm":
                        this.XXLBDM = Convert.ToString( value);
                        break;
                    case "lsgxdm":
                        this.LSGXDM = Convert.ToString( value);
                        break;
                    case "xzqh":
                        this.XZQH = Convert.ToString( value);
                        break;
                    case "sxmz":
                        this.SXMZ = Convert.ToString( value);
                        break;
                    case "gmlq":
                        this.GMLQ = Convert.ToString( value);
                        break;
                    case "bjsx":
                        this.BJSX = Convert.ToString( value);
                        break;
                    case "jjsx":
                        this.JJSX = Convert.ToString( value);
                        break;
                    case "lptk":
                        this.LPTK = Convert.ToString( value);
                        break;
                    case "updatetime":
                        // Convert.ToDateTime parses string values with the current culture, so a
                        // text date in another culture's format can throw FormatException.
                        this.UpdateTime = Convert.ToDateTime( value);
                        break;
                    case "dqbs":
                        this.DQBS = Convert.ToString( value);
                        break;
                    case "xxbs":
                        this.XXBS = Convert.ToString( value);
                        break;
                    case "jsz":
                        this.JSZ = Convert.ToString( value);
                        break;
                    case "phx":
                        this.PHX = Convert.ToString( value);
                        break;
                    case "mzxx":
                        this.MZXX = Convert.ToString( value);
                        break;
                    case "zhlg":
                        this.ZHLG = Convert.ToString( value);
                        break;
                    case "cxfldm":
                        this.CXFLDM = Convert.ToString( value);
                        break;

                }
            }
        }
        #endregion

        #region Clone Object or Objects

        /// <summary>
        /// Returns the copy typed as object to satisfy ICloneable; DeepClone gives the same copy
        /// typed as ModelFaxxInfo.
        /// </summary>
        public object Clone()
        {
            return DeepClone();
        }

        /// <summary>
        /// Every copied field is a string, a short or a DateTime, all immutable, so sharing the
        /// string references still gives an independent record.
        /// </summary>
        public ModelFaxxInfo DeepClone()
        {
            // Copies through the public setters. The new object has no validator or handlers yet,
            // so every value is taken as is.
            return new ModelFaxxInfo()
			{
				 ID = this._ID
				 ,FAMC = this._FAMC
				 ,DQDM = this._DQDM
				 ,XXDM = this._XXDM
				 ,XXLBDM = this._XXLBDM
				 ,LSGXDM = this._LSGXDM
				 ,XZQH = this._XZQH
				 ,SXMZ = this._SXMZ
				 ,GMLQ = this._GMLQ
				 ,BJSX = this._BJSX
				 ,JJSX = this._JJSX
				 ,LPTK = this._LPTK
				 ,UpdateTime = this._UpdateTime
				 ,DQBS = this._DQBS
				 ,XXBS = this._XXBS
				 ,JSZ = this._JSZ
				 ,PHX = this._PHX
				 ,MZXX = this._MZXX
				 ,ZHLG = this._ZHLG
				 ,CXFLDM = this._CXFLDM

			};
        }

        #endregion

        #region Load

        /// <summary>
        /// A null or closed reader leaves defaults. Columns are matched by lower-cased name,
        /// unknown ones are ignored, and DBNull columns keep the current value.
        /// </summary>
        private void LoadReader(DbDataReader reader)
        {
            if (null == reader || reader.IsClosed) return;
            int fieldCount = reader.FieldCount;
            // Columns are handled in reader order, so if two column names lower-case to the same
            // text, the later column's value is the one kept.
            for (int i = 0; i < fieldCount; i++)
            {
                if (reader.IsDBNull(i)) continue;
                switch (reader.GetName(i).ToLower())
                {
					case "id" :
					    // GetInt16 and GetString need matching column types (smallint, character);
					    // anything else throws InvalidCastException.
					    this.ID = reader.GetInt16(i);
					    break;
					case "famc" :
					    this.FAMC = reader.GetString(i);
					    break;
					case "dqdm" :
					    this.DQDM = reader.GetString(i);
					    break;
					case "xxdm" :
					    this.XXDM = reader.GetString(i);
					    break;
					case "xxlbdm" :
					    this.XXLBDM = reader.GetString(i);
					    break;
					case "lsgxdm" :
					    this.LSGXDM = reader.GetString(i);
					    break;
					case "xzqh" :
					    this.XZQH = reader.GetString(i);
					    break;
					case "sxmz" :
					    this.SXMZ = reader.GetString(i);
					    break;
					case "gmlq" :
					    this.GMLQ = reader.GetString(i);
					    break;
					case "bjsx" :
					    this.BJSX = reader.GetString(i);
					    break;
					case "jjsx" :
					    this.JJSX = reader.GetString(i);
					    break;
					case "lptk" :
					    this.LPTK = reader.GetString(i);
					    break;
					// The value is stored as the provider returns it, unlike the DataRow path,
					// where the indexer passes whatever the cell holds through Convert.ToDateTime.
					case "updatetime" :
					    this.UpdateTime = reader.GetDateTime(i);
					    break;
					case "dqbs" :
					    this.DQBS = reader.GetString(i);
					    break;
					case "xxbs" :
					    this.XXBS = reader.GetString(i);
					    break;
					case "jsz" :
					    this.JSZ = reader.GetString(i);
					    break;
					case "phx" :
					    this.PHX = reader.GetString(i);
					    break;
					case "mzxx" :
					    this.MZXX = reader.GetString(i);
					    break;
					case "zhlg" :
					    this.ZHLG = reader.GetString(i);
					    break;
					case "cxfldm" :
					    // Read with GetValue and Convert.ToString rather than GetString, so a
					    // numeric column is accepted too: a stored 2 becomes "2".
					    this.CXFLDM = Convert.ToString(reader.GetValue(i));
					    break;

                }
            }
        }

        /// <summary>
        /// Throws if table is null; one object per row, in row order.
        /// </summary>
        public static List<ModelFaxxInfo> DataTableToList(DataTable table)
        {
            List<ModelFaxxInfo> list = new List<ModelFaxxInfo>();
            int count = table.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                // Each row goes through the DataRow constructor, so a table missing any of the
                // eighteen required columns throws on its first row and no list is returned; a row
                // in the Deleted state also throws when its values are read.
                list.Add(new ModelFaxxInfo(table.Rows[i]));
            }
            return list;
        }
        
        public static ObservableCollection<ModelFaxxInfo> DataTableToObservableCollection(DataTable table)
        {
            // Rows are added one at a time to a fresh collection; no CollectionChanged handler can
            // be attached yet, so these adds go unobserved.
            ObservableCollection<ModelFaxxInfo> list = new ObservableCollection<ModelFaxxInfo>();
            int count = table.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                list.Add(new ModelFaxxInfo(table.Rows[i]));
            }
            return list;
        }
        private void LoadDataRow(DataRow row)
        {
            // A null row returns at once, leaving ID at 0, the strings empty and UpdateTime at
            // DateTime.MinValue.
            if (null == row) return;
            // All eighteen columns must exist in the row's table or the DataRow indexer throws
            // ArgumentException. Values go through the validating setters, so an attached
            // validator cannot see them here, because the object is still being built inside the
            // constructor.
            this["ID"] = row["ID"];
            this["FAMC"] = row["FAMC"];
            this["DQDM"] = row["DQDM"];
            this["XXDM"] = row["XXDM"];
            this["XXLBDM"] = row["XXLBDM"];
            this["LSGXDM"] = row["LSGXDM"];
            this["XZQH"] = row["XZQH"];
            this["SXMZ"] = row["SXMZ"];
            this["GMLQ"] = row["GMLQ"];
            this["BJSX"] = row["BJSX"];
            this["JJSX"] = row["JJSX"];
            this["LPTK"] = row["LPTK"];
            // A DateTime cell passes through Convert.ToDateTime unchanged, while a string cell is
            // parsed as the indexer's UpdateTime case describes.
            this["UpdateTime"] = row["UpdateTime"];
            this["DQBS"] = row["DQBS"];
            this["XXBS"] = row["XXBS"];
            this["JSZ"] = row["JSZ"];
            this["PHX"] = row["PHX"];
            this["MZXX"] = row["MZXX"];
            // The Year_2017_Rep faxxinfo table adds these two columns.
            if (row.Table.Columns.Contains("ZHLG")) this["ZHLG"] = row["ZHLG"];
            if (row.Table.Columns.Contains("CXFLDM")) this["CXFLDM"] = row["CXFLDM"];
        }
        #endregion

        #region Members of INotifyPropertyChanged

        /// <summary>
        /// Called after the field has been stored or kept, so a handler that reads the property
        /// back sees the final value.
        /// </summary>
        private void Notify(string propertyName)
        {
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns true when no handler is attached, so every change is accepted.
        /// </summary>
        private bool Validate(string propertyName, object oldValue, object newValue)
        {
            if (null == PropertyValidate) return true;
            // When several handlers are attached, the delegate call runs them all in order and
            // only the last one's return value decides whether the change is kept.
            return PropertyValidate(this, propertyName, oldValue, newValue);
        }
        #endregion


    }

}
