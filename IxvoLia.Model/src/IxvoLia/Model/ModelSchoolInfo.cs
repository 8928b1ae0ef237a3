/*
 * Holds one school record as a bindable, XML-serializable object whose property setters first ask
 * an optional PropertyValidate handler and then raise PropertyChanged. Records are built from
 * constructor arguments, from the current row of a DbDataReader, or from a DataRow, either singly
 * or per row through DataTableToList and DataTableToObservableCollection. The DataRow path and
 * DeepClone send every value through the string indexer, which lower-cases the name, skips null
 * and DBNull, converts the value and calls the matching setter. The reader path matches
 * lower-cased column names and calls the setters itself. All of these loaders fill an instance
 * that has only just been created, so no handler is attached yet and every value is accepted. The
 * static Properties and FiledsToInsert lists give column names to callers, and UpdateTimeXML
 * carries UpdateTime through XML as text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Common;
using System.Xml.Serialization;

namespace IxvoLia.Model
{
	///<summary>
	/// Model class [ModelSchoolInfo]
	///</summary>
	[Serializable]
	[XmlRoot("school")]
	[XmlType(TypeName = "school")]
	public class ModelSchoolInfo : ICloneable, INotifyPropertyChanged
	{
		/// <summary>
		/// Raised by Notify with the property name. Most setters raise it on every assignment, even
		/// when the new value equals the old one. SchoolID never raises it.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Veto hook called by Validate with this instance, the property name, the old value and
		/// the new value, the last two boxed as object; returning false keeps the old value. With
		/// several subscribers only the last one's return value decides, as with any multicast
		/// delegate that returns a value.
		/// </summary>
		public event Func<object,string, object,object,bool> PropertyValidate;
		#region Model

		private int _SchoolID;
		/// <summary>
		/// The string fields from here through _Tel start as empty strings. _JSZ through _COUN and
		/// the string fields declared further down start as null, so getters and the indexer return
		/// null for them until they are set.
		/// </summary>
		private string _XXDM = string.Empty;
		private string _XXMC = string.Empty;
		private string _XXMCSZM = string.Empty;
		private string _DQDM = string.Empty;
		private string _DQMC = string.Empty;
		private string _DQDMAll = string.Empty;
		private short _LSGXDM;
		private string _LSGXMC = string.Empty;
		private short _XXLBDM;
		private string _XXLBMC = string.Empty;
		private short _CXFLDM;
		private string _CXFLMC = string.Empty;
		private short _JGS;
		private short _JGSSYTJ;
		/// <summary>
		/// These four flag fields are sbyte, so a value reaching them through the indexer must fit
		/// -128 to 127. The reader path narrows 16-bit columns into them.
		/// </summary>
		private sbyte _SFZDY;
		private sbyte _XXLBDMSFKXG;
		private sbyte _GXSXDM;
		private sbyte _SYQK;
		private string _ZXXXXDM = string.Empty;
		private short _ZXXLB;
		private long _Ver;
		private string _Updater = string.Empty;
		/// <summary>
		/// Holds default(DateTime), that is DateTime.MinValue, until something assigns it. XML
		/// reaches it only through UpdateTimeXML.
		/// </summary>
		private DateTime _UpdateTime;
		private string _Tel = string.Empty;
		/// <summary>
		/// Selection state kept only on the instance. It isn't serialized, isn't reachable through
		/// the indexer and isn't copied by DeepClone, so a clone always starts unchecked.
		/// </summary>
		private bool _Check;
		private string _JSZ;
		private string _PHX;
		private string _MZXX;
		private string _EDUC;
		private string _PROV;
		private string _CITY;
		private string _COUN;


		///<summary>
		/// SchoolID
		///</summary>
		[XmlElement("SchoolID")]
		public int SchoolID
		{
            // Assigns directly without Validate or Notify, so a PropertyValidate handler can't
            // veto the identifier and bound views aren't told it changed.
            set { _SchoolID = value; }
            get { return _SchoolID; }
		}
		
		///<summary>
		/// 是否选择
		///</summary>
		[XmlIgnore]
		public bool Check
		{
			get { return _Check; }
			// Unlike the data properties, Check skips Validate and always notifies, even when the
			// value is unchanged.
			set
			{
				_Check = value;
				Notify("Check");
			}
		}
		
		///<summary>
		/// XXDM
		///</summary>
		[XmlElement("XXDM")]
		public string XXDM
		{
            set
            {
                // Validate receives the current field and the proposed value. The field changes
                // only when it returns true, which includes the case where no handler is attached.
                if (Validate("XXDM", _XXDM, value))
                {
                    _XXDM = value;
                }
                // Notify runs outside the if, so listeners hear about XXDM even when the value was
                // rejected and the field still holds the old one; a bound view that re-reads it
                // gets the kept value. Every property from XXDM through Tel follows this same
                // order.
                Notify("XXDM");
            }
		    get { return _XXDM; }
		}
		
		///<summary>
		/// XXMC
		///</summary>
		[XmlElement("XXMC")]
		public string XXMC
		{
            set
            {
                if (Validate("XXMC", _XXMC, value))
                {
                    _XXMC = value;
                }
                Notify("XXMC");
            }
		    get { return _XXMC; }
		}
		
		///<summary>
		/// XXMCSZM
		///</summary>
		[XmlElement("XXMCSZM")]
		public string XXMCSZM
		{
            set
            {
                if (Validate("XXMCSZM", _XXMCSZM, value))
                {
                    _XXMCSZM = value;
                }
                Notify("XXMCSZM");
            }
		    get { return _XXMCSZM; }
		}
		
		///<summary>
		/// DQDM
		///</summary>
		[XmlElement("DQDM")]
		public string DQDM
		{
            set
            {
                if (Validate("DQDM", _DQDM, value))
                {
                    _DQDM = value;
                }
                Notify("DQDM");
            }
		    get { return _DQDM; }
		}

        ///<summary>
        /// DQMC
        ///</summary>
        [XmlIgnore]
        public string DQMC
        {
            // DQMC, like LSGXMC, XXLBMC and CXFLMC, is XmlIgnore, so these name fields never
            // travel through XML and must be filled from data or set in code.
            set
            {
                if (Validate("DQMC", _DQMC, value))
                {
                    _DQMC = value;
                }
                Notify("DQMC");
            }
            get { return _DQMC; }
        }
		
		///<summary>
		/// DQDMAll
		///</summary>
		[XmlElement("DQDMAll")]
		public string DQDMAll
		{
            set
            {
                if (Validate("DQDMAll", _DQDMAll, value))
                {
                    _DQDMAll = value;
                }
                Notify("DQDMAll");
            }
		    get { return _DQDMAll; }
		}
		
		///<summary>
		/// LSGXDM
		///</summary>
		[XmlElement("LSGXDM")]
		public short LSGXDM
		{
            set
            {
                // The short values are boxed when passed to Validate, so a handler comparing old
                // and new must unbox them or use Equals rather than ==, since two boxes compare by
                // reference.
                if (Validate("LSGXDM", _LSGXDM, value))
                {
                    _LSGXDM = value;
                }
                Notify("LSGXDM");
            }
		    get { return _LSGXDM; }
		}

        ///<summary>
        /// LSGXMC
        ///</summary>
        [XmlIgnore]
        public string LSGXMC
        {
            set
            {
                if (Validate("LSGXMC", _LSGXMC, value))
                {
                    _LSGXMC = value;
                }
                Notify("LSGXMC");
            }
            get { return _LSGXMC; }
        }
		
		///<summary>
		/// XXLBDM
		///</summary>
		[XmlElement("XXLBDM")]
		public short XXLBDM
		{
            set
            {
                if (Validate("XXLBDM", _XXLBDM, value))
                {
                    _XXLBDM = value;
                }
                Notify("XXLBDM");
            }
		    get { return _XXLBDM; }
		}

        ///<summary>
        /// XXLBMC
        ///</summary>
        [XmlIgnore]
        public string XXLBMC
        {
            set
            {
                if (Validate("XXLBMC", _XXLBMC, value))
                {
                    _XXLBMC = value;
                }
                Notify("XXLBMC");
            }
            get { return _XXLBMC; }
        }
		
		///<summary>
		/// CXFLDM
		///</summary>
		[XmlElement("CXFLDM")]
		public short CXFLDM
		{
            set
            {
                if (Validate("CXFLDM", _CXFLDM, value))
                {
                    _CXFLDM = value;
                }
                Notify("CXFLDM");
            }
		    get { return _CXFLDM; }
		}

        ///<summary>
        /// CXFLMC
        ///</summary>
        [XmlIgnore]
        public string CXFLMC
        {
            set
            {
                if (Validate("CXFLMC", _CXFLMC, value))
                {
                    _CXFLMC = value;
                }
                Notify("CXFLMC");
            }
            get { return _CXFLMC; }
        }
		
		///<summary>
		/// JGS
		///</summary>
		[XmlElement("JGS")]
		public short JGS
		{
            set
            {
                if (Validate("JGS", _JGS, value))
                {
                    _JGS = value;
                }
                Notify("JGS");
            }
		    get { return _JGS; }
		}
		
		///<summary>
		/// JGSSYTJ
		///</summary>
		[XmlElement("JGSSYTJ")]
		public short JGSSYTJ
		{
            set
            {
                if (Validate("JGSSYTJ", _JGSSYTJ, value))
                {
                    _JGSSYTJ = value;
                }
                Notify("JGSSYTJ");
            }
		    get { return _JGSSYTJ; }
		}
		
		///<summary>
		/// SFZDY
		///</summary>
		[XmlElement("SFZDY")]
		public sbyte SFZDY
		{
            set
            {
                if (Validate("SFZDY", _SFZDY, value))
                {
                    _SFZDY = value;
                }
                Notify("SFZDY");
            }
		    get { return _SFZDY; }
		}
		
		///<summary>
		/// XXLBDMSFKXG
		///</summary>
		[XmlElement("XXLBDMSFKXG")]
		public sbyte XXLBDMSFKXG
		{
            set
            {
                if (Validate("XXLBDMSFKXG", _XXLBDMSFKXG, value))
                {
                    _XXLBDMSFKXG = value;
                }
                Notify("XXLBDMSFKXG");
            }
		    get { return _XXLBDMSFKXG; }
		}
		
		///<summary>
		/// GXSXDM
		///</summary>
		[XmlElement("GXSXDM")]
		public sbyte GXSXDM
		{
            set
            {
                if (Validate("GXSXDM", _GXSXDM, value))
                {
                    _GXSXDM = value;
                }
                Notify("GXSXDM");
            }
		    get { return _GXSXDM; }
		}
		
		///<summary>
		/// SYQK
		///</summary>
		[XmlElement("SYQK")]
		public sbyte SYQK
		{
            set
            {
                if (Validate("SYQK", _SYQK, value))
                {
                    _SYQK = value;
                }
                Notify("SYQK");
            }
		    get { return _SYQK; }
		}
		
		///<summary>
		/// ZXXXXDM
		///</summary>
		[XmlElement("ZXXXXDM")]
		public string ZXXXXDM
		{
            set
            {
                if (Validate("ZXXXXDM", _ZXXXXDM, value))
                {
                    _ZXXXXDM = value;
                }
                Notify("ZXXXXDM");
            }
		    get { return _ZXXXXDM; }
		}
		
		///<summary>
		/// ZXXLB
		///</summary>
		[XmlElement("ZXXLB")]
		public short ZXXLB
		{
            set
            {
                if (Validate("ZXXLB", _ZXXLB, value))
                {
                    _ZXXLB = value;
                }
                Notify("ZXXLB");
            }
		    get { return _ZXXLB; }
		}
		
		///<summary>
		/// Ver
		///</summary>
		[XmlElement("Ver")]
		public long Ver
		{
            set
            {
                if (Validate("Ver", _Ver, value))
                {
                    _Ver = value;
                }
                Notify("Ver");
            }
		    get { return _Ver; }
		}
		
		///<summary>
		/// Updater
		///</summary>
		[XmlElement("Updater")]
		public string Updater
		{
            set
            {
                if (Validate("Updater", _Updater, value))
                {
                    _Updater = value;
                }
                Notify("Updater");
            }
		    get { return _Updater; }
		}
		
		///<summary>
		/// UpdateTime
		///</summary>
		[XmlIgnore]
		public DateTime UpdateTime
		{
            set
            {
                // UpdateTime is XmlIgnore itself, but UpdateTimeXML assigns through this setter,
                // so values read from XML pass the same validate-then-notify path.
                if (Validate("UpdateTime", _UpdateTime, value))
                {
                    _UpdateTime = value;
                }
                Notify("UpdateTime");
            }
		    get { return _UpdateTime; }
		}

        // ToString()值
        [XmlElement("UpdateTime")]
        public string UpdateTimeXML
        {
            // ToString formats with the current culture and Parse reads with the current culture,
            // so XML written under one culture setting must be read back under matching settings.
            // Text Parse can't read throws FormatException, and null throws ArgumentNullException.
            get { return UpdateTime.ToString(); }
            set { UpdateTime = DateTime.Parse(value); }
        }
		
		///<summary>
		/// Tel
		///</summary>
		[XmlElement("Tel")]
		public string Tel
		{
			set
            {
                if (Validate("Tel", _Tel, value))
                {
                    _Tel = value;
                }
                Notify("Tel");
            }
		    get { return _Tel; }
		}

        [XmlElement("JSZ")]
        public string JSZ
        {
            set
            {
                if (Validate("JSZ", _JSZ, value))
                {
                    _JSZ = value;
                    // From JSZ onward the order differs: Notify sits inside the if, so a rejected
                    // value raises no PropertyChanged at all.
                    Notify("JSZ");
                }
            }
            get { return _JSZ; }
        }

        [XmlElement("PHX")]
        public string PHX
        {
            set
            {
                if (Validate("PHX", _PHX, value))
                {
                    _PHX = value;
                    Notify("PHX");
                }
            }
            get { return _PHX; }
        }

        [XmlElement("MZXX")]
        public string MZXX
        {
            set
            {
                if (Validate("MZXX", _MZXX, value))
                {
                    _MZXX = value;
                    Notify("MZXX");
                }
            }
            get { return _MZXX; }
        }

        private string _XXJGXZLBM;
        /// <summary>
        /// 学校（机构）性质类别码（Year_2017_Rep 的 schoolinfo 列；不在 Properties/FiledsToInsert 中）
        /// </summary>
        [XmlElement("XXJGXZLBM")]
        public string XXJGXZLBM
        {
            set
            {
                if (Validate("XXJGXZLBM", _XXJGXZLBM, value))
                {
                    _XXJGXZLBM = value;
                    Notify("XXJGXZLBM");
                }
            }
            get { return _XXJGXZLBM; }
        }

        private string _XXJGXZLBMMC;
        /// <summary>
        /// 学校（机构）性质类别名称（Year_2017_Rep 的 schoolinfo 列）
        /// </summary>
        [XmlElement("XXJGXZLBMMC")]
        public string XXJGXZLBMMC
        {
            set
            {
                if (Validate("XXJGXZLBMMC", _XXJGXZLBMMC, value))
                {
                    _XXJGXZLBMMC = value;
                    Notify("XXJGXZLBMMC");
                }
            }
            get { return _XXJGXZLBMMC; }
        }

        private string _XXHB;
        /// <summary>
        /// 学校合并（Year_2020_Rep 的 schoolinfo 列）
        /// </summary>
        [XmlElement("XXHB")]
        public string XXHB
        {
            set
            {
                if (Validate("XXHB", _XXHB, value))
                {
                    _XXHB = value;
                    Notify("XXHB");
                }
            }
            get { return _XXHB; }
        }

        private short _SYLDX;
        /// <summary>
        /// Year_2020_Rep 的 schoolinfo 列 SYLDX（smallint）
        /// </summary>
        [XmlElement("SYLDX")]
        public short SYLDX
        {
            set
            {
                if (Validate("SYLDX", _SYLDX, value))
                {
                    _SYLDX = value;
                    Notify("SYLDX");
                }
            }
            get { return _SYLDX; }
        }

        [XmlElement("EDUC")]
        public string EDUC
        {
            set
            {
                if (Validate("EDUC", _EDUC, value))
                {
                    _EDUC = value;
                    Notify("EDUC");
                }
            }
            get { return _EDUC; }
        }

        [XmlElement("PROV")]
        public string PROV
        {
            set
            {
                if (Validate("PROV", _PROV, value))
                {
                    _PROV = value;
                    Notify("PROV");
                }
            }
            get { return _PROV; }
        }

        [XmlElement("CITY")]
        public string CITY
        {
            set
            {
                if (Validate("CITY", _CITY, value))
                {
                    _CITY = value;
                    Notify("CITY");
                }
            }
            get { return _CITY; }
        }

        [XmlElement("COUN")]
        public string COUN
        {
            set
            {
                if (Validate("COUN", _COUN, value))
                {
                    _COUN = value;
                    Notify("COUN");
                }
            }
            get { return _COUN; }
        }
        #endregion Model

        #region extions

        public string UsingStatus
        {
            get
            {
                // Only an SYQK value of exactly 1 gives the first status text; 0, negative values
                // and every other value give the second. The text is computed on each read and no
                // setter raises PropertyChanged for it, so bindings aren't told to refresh it when
                // SYQK changes.
                if (Convert.ToInt16(this.SYQK) == 1) return "在用";
                return "撤销";
            }
        }


        #endregion

        #region Accessor

        /// <summary>
        /// Returns the shared static array itself, not a copy, so callers must treat it as
        /// read-only; writing into it changes the list for every caller. It holds 32 names, each
        /// one a key the indexer accepts.
        /// </summary>
        public static string[] Properties { get { return _Properties; } }
        /// <summary>
        /// Shares its array the same way as Properties. Its 27 names are those of Properties
        /// without SchoolID and the four name columns DQMC, LSGXMC, XXLBMC and CXFLMC.
        /// </summary>
        public static string[] FiledsToInsert { get { return filedsToInsert; } }
        /// <summary>
        /// Name-based access used by LoadDataRow and DeepClone. The name is lower-cased before
        /// matching, so "XXDM" and "xxdm" reach the same field.
        /// </summary>
        public object this[string PropertyName]
        {
            get
            {
                object value = null;
                if (!string.IsNullOrEmpty(PropertyName))
                { PropertyName = PropertyName.ToLower(); }
                // Reads backing fields directly, so a get never triggers validation or events. A
                // null, empty or unknown name matches no case and yields null, just as a string
                // field still at its null default does, so callers can't tell these cases apart.
                switch (PropertyName)
                {
                    case "schoolid": value = this._SchoolID; break;
                    case "xxdm": value = this._XXDM; break;
                    case "xxmc": value = this._XXMC; break;
                    case "xxmcszm": value = this._XXMCSZM; break;
                    case "dqdm": value = this._DQDM; break;
                    case "dqmc": value = this._DQMC; break;
                    case "dqdmall": value = this._DQDMAll; break;
                    case "lsgxdm": value = this._LSGXDM; break;
                    case "lsgxmc": value = this._LSGXMC; break;
                    case "xxlbdm": value = this._XXLBDM; break;
                    case "xxlbmc": value = this._XXLBMC; break;
                    case "cxfldm": value = this._CXFLDM; break;
                    case "cxflmc": value = this._CXFLMC; break;
                    case "jgs": value = this._JGS; break;
                    case "jgssytj": value = this._JGSSYTJ; break;
                    case "sfzdy": value = this._SFZDY; break;
                    case "xxlbdmsfkxg": value = this._XXLBDMSFKXG; break;
                    case "gxsxdm": value = this._GXSXDM; break;
                    case "syqk": value = this._SYQK; break;
                    case "zxxxxdm": value = this._ZXXXXDM; break;
                    case "zxxlb": value = this._ZXXLB; break;
                    case "ver": value = this._Ver; break;
                    case "updater": value = this._Updater; break;
                    // Returns a boxed DateTime, not the UpdateTimeXML text.
                    case "updatetime": value = this._UpdateTime; break;
                    case "tel": value = this._Tel; break;
                    case "jsz": value = this._JSZ; break;
                    case "phx": value = this._PHX; break;
                    case "mzxx": value = this._MZXX; break;
                    case "xxjgxzlbm": value = this._XXJGXZLBM; break;
                    case "xxjgxzlbmmc": value = this._XXJGXZLBMMC; break;
                    case "xxhb": value = this._XXHB; break;
                    case "syldx": value = this._SYLDX; break;
                    case "educ": value = this._EDUC; break;
                    case "prov": value = this._PROV; break;
                    case "city": value = this._CITY; break;
                    case "coun": value = this._COUN; break;
                }
                return value;
            }
            set
            {
                // Null and DBNull.Value are dropped before any conversion. A database NULL
                // therefore leaves the current value, and no property can be reset to null through
                // the indexer.
                if (value == null || value == DBNull.Value) return;
                if (!string.IsNullOrEmpty(PropertyName))
                { PropertyName = PropertyName.ToLower(); }
                // Each case converts with Convert and then assigns through the public property, so
                // Validate and Notify run exactly as for a direct assignment. An unknown name is
                // silently ignored.
                switch (PropertyName)
                {
                    case "schoolid": SchoolID = Convert.ToInt32(value); break;
                    case "xxdm": XXDM = Convert.ToString(value); break;
                    case "xxmc": XXMC = Convert.ToString(value); break;
                    case "xxmcszm": XXMCSZM = Convert.ToString(value); break;
                    case "dqdm": DQDM = Convert.ToString(value); break;
                    case "dqmc": DQMC = Convert.ToString(value); break;
                    case "dqdmall": DQDMAll = Convert.ToString(value); break;
                    case "lsgxdm": LSGXDM = Convert.ToInt16(value); break;
                    case "lsgxmc": LSGXMC = Convert.ToString(value); break;
                    case "xxlbdm": XXLBDM = Convert.ToInt16(value); break;
                    case "xxlbmc": XXLBMC = Convert.ToString(value); break;
                    case "cxfldm": CXFLDM = Convert.ToInt16(value); break;
                    case "cxflmc": CXFLMC = Convert.ToString(value); break;
                    case "jgs": JGS = Convert.ToInt16(value); break;
                    case "jgssytj": JGSSYTJ = Convert.ToInt16(value); break;
                    // Convert checks ranges: a value of 200, or the string "200", throws
                    // OverflowException here because sbyte tops out at 127. Non-numeric text
                    // throws FormatException.
                    case "sfzdy": SFZDY = Convert.ToSByte(value); break;
                    case "xxlbdmsfkxg": XXLBDMSFKXG = Convert.ToSByte(value); break;
                    case "gxsxdm": GXSXDM = Convert.ToSByte(value); break;
                    case "syqk": SYQK = Convert.ToSByte(value); break;
                    case "zxxxxdm": ZXXXXDM = Convert.ToString(value); break;
                    case "zxxlb": ZXXLB = Convert.ToInt16(value); break;
                    case "ver": Ver = Convert.ToInt64(value); break;
                    case "updater": Updater = Convert.ToString(value); break;
                    // Convert.ToDateTime accepts both a DateTime and a string, which it parses
                    // with the current culture, so a text cell and a date cell both load here.
                    case "updatetime": UpdateTime = Convert.ToDateTime(value); break;
                    case "tel": Tel = Convert.ToString(value); break;
                    case "jsz": JSZ = Convert.ToString(value); break;
                    case "phx": PHX = Convert.ToString(value); break;
                    case "mzxx": MZXX = Convert.ToString(value); break;
                    case "xxjgxzlbm": XXJGXZLBM = Convert.ToString(value); break;
                    case "xxjgxzlbmmc": XXJGXZLBMMC = Convert.ToString(value); break;
                    case "xxhb": XXHB = Convert.ToString(value); break;
                    case "syldx": SYLDX = Convert.ToInt16(value); break;
                    case "educ": EDUC = Convert.ToString(value); break;
                    case "prov": PROV = Convert.ToString(value); break;
                    case "city": CITY = Convert.ToString(value); break;
                    case "coun": COUN = Convert.ToString(value); break;
                }
            }
        }
        #endregion Accessor

        #region ICloneable
        /// <summary>
        /// ICloneable entry point; it returns the result of DeepClone typed as object.
        /// </summary>
        public object Clone()
        {
            return DeepClone();
        }

        /// <summary>
        /// Builds a new instance through the indexer. Strings are shared by reference, which is
        /// harmless because they are immutable, and the other copied fields are value types. The
        /// new object starts with no PropertyChanged or PropertyValidate subscribers.
        /// </summary>
        public ModelSchoolInfo DeepClone()
        {
            // Each entry is an indexer assignment on the fresh object. A null field such as an
            // unset JSZ is skipped by the indexer's null check and stays null in the copy, and
            // every value is accepted because no handler is attached yet.
            return new ModelSchoolInfo()
            {
                ["SchoolID"] = this._SchoolID,
                ["XXDM"] = this._XXDM,
                ["XXMC"] = this._XXMC,
                ["XXMCSZM"] = this._XXMCSZM,
                ["DQDM"] = this._DQDM,
                ["DQMC"] = this._DQMC,
                ["DQDMAll"] = this._DQDMAll,
                ["LSGXDM"] = this._LSGXDM,
                ["LSGXMC"] = this._LSGXMC,
                ["XXLBDM"] = this._XXLBDM,
                ["XXLBMC"] = this._XXLBMC,
                ["CXFLDM"] = this._CXFLDM,
                ["CXFLMC"] = this._CXFLMC,
                ["JGS"] = this._JGS,
                ["JGSSYTJ"] = this._JGSSYTJ,
                ["SFZDY"] = this._SFZDY,
                ["XXLBDMSFKXG"] = this._XXLBDMSFKXG,
                ["GXSXDM"] = this._GXSXDM,
                ["SYQK"] = this._SYQK,
                ["ZXXXXDM"] = this._ZXXXXDM,
                ["ZXXLB"] = this._ZXXLB,
                ["Ver"] = this._Ver,
                ["Updater"] = this._Updater,
                ["UpdateTime"] = this._UpdateTime,
                ["Tel"] = this._Tel,
                ["JSZ"] = this.JSZ,
                ["PHX"] = this.PHX,
                ["MZXX"] = this.MZXX,
                ["EDUC"] = this._EDUC,
                ["PROV"] = this._PROV,
                ["CITY"] = this._CITY,
                ["COUN"] = this._COUN
            };
        }
        #endregion ICloneable

        #region Private
        /// <summary>
        /// Fills the instance from the reader's current row, so the caller must already have called
        /// Read. Columns are matched by lower-cased name and unknown columns are ignored; if a name
        /// appears twice, the later column wins.
        /// </summary>
        private void LoadReader(DbDataReader reader)
        {
            // A null or closed reader leaves every field at its default without throwing.
            if (reader == null || reader.IsClosed)
            {
                return;
            }
            for (int i = 0; i < reader.FieldCount; ++i)
            {
                // NULL columns are skipped, so those fields keep their defaults.
                if (!reader.IsDBNull(i))
                {
                    switch (reader.GetName(i).ToLower())
                    {
                        case "schoolid": SchoolID = reader.GetInt32(i); break;
                        case "xxdm": XXDM = reader.GetString(i); break;
                        case "xxmc": XXMC = reader.GetString(i); break;
                        case "xxmcszm": XXMCSZM = reader.GetString(i); break;
                        case "dqdm": DQDM = reader.GetString(i); break;
                        case "dqmc": DQMC = reader.GetString(i); break;
                        case "dqdmall": DQDMAll = reader.GetString(i); break;
                        case "lsgxdm": LSGXDM = reader.GetInt16(i); break;
                        case "lsgxmc": LSGXMC = reader.GetString(i); break;
                        case "xxlbdm": XXLBDM = reader.GetInt16(i); break;
                        case "xxlbmc": XXLBMC = reader.GetString(i); break;
                        case "cxfldm": CXFLDM = reader.GetInt16(i); break;
                        case "cxflmc": CXFLMC = reader.GetString(i); break;
                        case "jgs": JGS = reader.GetInt16(i); break;
                        case "jgssytj": JGSSYTJ = reader.GetInt16(i); break;
                        // The four flag columns are read with GetInt16 and then cast down to
                        // sbyte, so these columns must be readable as 16-bit integers.
                        case "sfzdy": SFZDY = (sbyte)reader.GetInt16(i); break;
                        case "xxlbdmsfkxg": XXLBDMSFKXG = (sbyte)reader.GetInt16(i); break;
                        case "gxsxdm": GXSXDM = (sbyte)reader.GetInt16(i); break;
                        case "syqk": SYQK = (sbyte)reader.GetInt16(i); break;
                        case "zxxxxdm": ZXXXXDM = reader.GetString(i); break;
                        case "zxxlb": ZXXLB = reader.GetInt16(i); break;
                        case "ver": Ver = reader.GetInt64(i); break;
                        case "updater": Updater = reader.GetString(i); break;
                        // UpdateTime may arrive as text or as a DateTime, depending on the column
                        // type. Any other column type leaves UpdateTime unchanged.
                        case "updatetime":
                            Type dateType = reader.GetFieldType(i);
                            if (dateType == typeof(string))
                            {
                                DateTime time = DateTime.Now;
                                // TryParse sets its out value to DateTime.MinValue on failure,
                                // which is why the current time is assigned again here. Text such
                                // as "n/a" therefore loads as the moment of reading.
                                if (!DateTime.TryParse(reader.GetString(i), out time))
                                    time = DateTime.Now;
                                UpdateTime = time;
                            }
                            else if (dateType == typeof(DateTime)) UpdateTime = reader.GetDateTime(i);
                            break;
                        case "tel": Tel = reader.GetString(i); break;
                        case "jsz": JSZ = reader.GetString(i);break;
                        case "phx": PHX = reader.GetString(i);break;
                        case "mzxx": MZXX = reader.GetString(i);break;
                        // These three columns go through GetValue and Convert, so they load
                        // whatever type the column has, for instance a numeric column read into
                        // the string XXJGXZLBM.
                        case "xxjgxzlbm": XXJGXZLBM = Convert.ToString(reader.GetValue(i));break;
                        case "xxjgxzlbmmc": XXJGXZLBMMC = reader.GetString(i);break;
                        case "xxhb": XXHB = Convert.ToString(reader.GetValue(i));break;
                        case "syldx": SYLDX = Convert.ToInt16(reader.GetValue(i));break;
                        case "educ": EDUC = reader.GetString(i);break;
                        case "prov": PROV = reader.GetString(i);break;
                        case "city": CITY = reader.GetString(i);break;
                        case "coun": COUN = reader.GetString(i);break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one instance per row, in row order, through the DataRow constructor. An empty
        /// table gives an empty list, and the table must not be null because table.Rows is read
        /// directly.
        /// </summary>
        public static List<ModelSchoolInfo> DataTableToList(DataTable table)
        {
            List<ModelSchoolInfo> list = new List<ModelSchoolInfo>();
            for (int i = 0; i < table.Rows.Count; ++i)
            {
                list.Add(new ModelSchoolInfo(table.Rows[i]));
            }
            return list;
        }

        /// <summary>
        /// Does the same per-row conversion as DataTableToList but collects into an
        /// ObservableCollection for binding. The items are added before the collection is returned,
        /// so no caller sees CollectionChanged for them.
        /// </summary>
        public static ObservableCollection<ModelSchoolInfo> DataTableToObservableCollection(DataTable table)
        {
            ObservableCollection<ModelSchoolInfo> list = new ObservableCollection<ModelSchoolInfo>();
            for (int i = 0; i < table.Rows.Count; ++i)
            {
                list.Add(new ModelSchoolInfo(table.Rows[i]));
            }
            return list;
        }

        /// <summary>
        /// Copies the row's cells through the indexer, so each cell is converted and DBNull leaves
        /// the default. Every column read here without a Contains check must exist, because
        /// DataRow's string indexer throws ArgumentException for an unknown column. If a lookup or
        /// conversion throws partway, the fields already set keep their new values.
        /// </summary>
        private void LoadDataRow(DataRow row)
        {
            if (row != null)
            {
                this["SchoolID"] = row["SchoolID"];
                this["XXDM"] = row["XXDM"];
                this["XXMC"] = row["XXMC"];
                this["XXMCSZM"] = row["XXMCSZM"];
                this["DQDM"] = row["DQDM"];
                // The four name columns DQMC, LSGXMC, XXLBMC and CXFLMC are optional: each is read
                // only when the table has it, so a table without them still loads and leaves those
                // properties empty.
                if (row.Table.Columns.Contains("DQMC")) this["DQMC"] = row["DQMC"];
                this["DQDMAll"] = row["DQDMAll"];
                this["LSGXDM"] = row["LSGXDM"];
                if (row.Table.Columns.Contains("LSGXMC")) this["LSGXMC"] = row["LSGXMC"];
                this["XXLBDM"] = row["XXLBDM"];
                if (row.Table.Columns.Contains("XXLBMC")) this["XXLBMC"] = row["XXLBMC"];
                this["CXFLDM"] = row["CXFLDM"];
                if (row.Table.Columns.Contains("CXFLMC")) this["CXFLMC"] = row["CXFLMC"];
                this["JGS"] = row["JGS"];
                this["JGSSYTJ"] = row["JGSSYTJ"];
                this["SFZDY"] = row["SFZDY"];
                this["XXLBDMSFKXG"] = row["XXLBDMSFKXG"];
                this["GXSXDM"] = row["GXSXDM"];
                this["SYQK"] = row["SYQK"];
                this["ZXXXXDM"] = row["ZXXXXDM"];
                this["ZXXLB"] = row["ZXXLB"];
                this["Ver"] = row["Ver"];
                this["Updater"] = row["Updater"];
                // Through the indexer, a string cell is parsed by Convert.ToDateTime and a
                // DateTime cell is taken as it is.
                this["UpdateTime"] = row["UpdateTime"];
                this["Tel"] = row["Tel"];
                this["JSZ"] = row["JSZ"];
                this["PHX"] = row["PHX"];
                this["MZXX"] = row["MZXX"];
                this["EDUC"] = row["EDUC"];
                this["PROV"] = row["PROV"];
                this["CITY"] = row["CITY"];
                this["COUN"] = row["COUN"];
            }
        }

        /// <summary>
        /// Raises PropertyChanged only when there are subscribers. Handlers run synchronously,
        /// before the calling setter returns.
        /// </summary>
        private void Notify(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private bool Validate(string propertyName, object oldValue, object newValue)
        {
            // Accepts when no handler is attached; otherwise the handler's result decides. An
            // exception thrown by the handler propagates out of the setter before the field
            // changes or Notify runs.
            return (this.PropertyValidate == null) || this.PropertyValidate(this, propertyName, oldValue, newValue);
        }
        #endregion Private

        #region Static Field
        /// <summary>
        /// Backing array for Properties, listed in field declaration order.
        /// </summary>
        private static string[] _Properties =
		{
			"SchoolID",
			"XXDM",
			"XXMC",
			"XXMCSZM",
			"DQDM",
			"DQMC",
			"DQDMAll",
			"LSGXDM",
			"LSGXMC",
			"XXLBDM",
			"XXLBMC",
			"CXFLDM",
			"CXFLMC",
			"JGS",
			"JGSSYTJ",
			"SFZDY",
			"XXLBDMSFKXG",
			"GXSXDM",
			"SYQK",
			"ZXXXXDM",
			"ZXXLB",
			"Ver",
			"Updater",
			"UpdateTime",
			"Tel",
            "JSZ",
            "PHX",
            "MZXX",
            "EDUC",
            "PROV",
            "CITY",
            "COUN"
		};

		/// <summary>
		/// Backing array for FiledsToInsert, in the same order as _Properties but without five
		/// names.
		/// </summary>
		private static string[] filedsToInsert =
		{
			"XXDM",
			"XXMC",
			"XXMCSZM",
			"DQDM",
			"DQDMAll",
			"LSGXDM",
			"XXLBDM",
			"CXFLDM",
			"JGS",
			"JGSSYTJ",
			"SFZDY",
			"XXLBDMSFKXG",
			"GXSXDM",
			"SYQK",
			"ZXXXXDM",
			"ZXXLB",
			"Ver",
			"Updater",
			"UpdateTime",
			"Tel",
            "JSZ",
            "PHX",
            "MZXX",
            "EDUC",
            "PROV",
            "CITY",
            "COUN"
		};
        #endregion Static Field

        #region Construct Method

        /// <summary>
        /// Leaves every field at its initializer default: empty strings through Tel, null for the
        /// later strings, zero for the numeric fields, false for Check and DateTime.MinValue for
        /// UpdateTime.
        /// </summary>
        public ModelSchoolInfo() : base() { }

        /// <summary>
        /// Sets 25 values through the public setters. No handler can be attached during
        /// construction, so every argument is accepted, null strings included. JSZ through COUN and
        /// the later strings stay null, and SYLDX stays 0.
        /// </summary>
        public ModelSchoolInfo(
				int __SchoolID,
				string __XXDM,
				string __XXMC,
				string __XXMCSZM,
				string __DQDM,
				string __DQMC,
				string __DQDMAll,
				short __LSGXDM,
				string __LSGXMC,
				short __XXLBDM,
				string __XXLBMC,
				short __CXFLDM,
				string __CXFLMC,
				short __JGS,
				short __JGSSYTJ,
				sbyte __SFZDY,
				sbyte __XXLBDMSFKXG,
				sbyte __GXSXDM,
				sbyte __SYQK,
				string __ZXXXXDM,
				short __ZXXLB,
				long __Ver,
				string __Updater,
				DateTime __UpdateTime,
				string __Tel
        ):base()
		{
			
			this.SchoolID=__SchoolID;
			this.XXDM=__XXDM;
			this.XXMC=__XXMC;
			this.XXMCSZM=__XXMCSZM;
			this.DQDM=__DQDM;
			this.DQMC=__DQMC;
			this.DQDMAll=__DQDMAll;
			this.LSGXDM=__LSGXDM;
			this.LSGXMC=__LSGXMC;
			this.XXLBDM=__XXLBDM;
			this.XXLBMC=__XXLBMC;
			this.CXFLDM=__CXFLDM;
			this.CXFLMC=__CXFLMC;
			this.JGS=__JGS;
			this.JGSSYTJ=__JGSSYTJ;
			this.SFZDY=__SFZDY;
			this.XXLBDMSFKXG=__XXLBDMSFKXG;
			this.GXSXDM=__GXSXDM;
			this.SYQK=__SYQK;
			this.ZXXXXDM=__ZXXXXDM;
			this.ZXXLB=__ZXXLB;
			this.Ver=__Ver;
			this.Updater=__Updater;
			this.UpdateTime=__UpdateTime;
			this.Tel=__Tel;
			
		}

        /// <summary>
        /// Same as the previous constructor without SchoolID, which stays 0; the other 24 arguments
        /// are assigned in the same order.
        /// </summary>
        public ModelSchoolInfo(
				string __XXDM,
				string __XXMC,
				string __XXMCSZM,
				string __DQDM,
				string __DQMC,
				string __DQDMAll,
				short __LSGXDM,
				string __LSGXMC,
				short __XXLBDM,
				string __XXLBMC,
				short __CXFLDM,
				string __CXFLMC,
				short __JGS,
				short __JGSSYTJ,
				sbyte __SFZDY,
				sbyte __XXLBDMSFKXG,
				sbyte __GXSXDM,
				sbyte __SYQK,
				string __ZXXXXDM,
				short __ZXXLB,
				long __Ver,
				string __Updater,
				DateTime __UpdateTime,
				string __Tel
        ):base()
		{
			this.XXDM=__XXDM;
			this.XXMC=__XXMC;
			this.XXMCSZM=__XXMCSZM;
			this.DQDM=__DQDM;
			this.DQMC=__DQMC;
			this.DQDMAll=__DQDMAll;
			this.LSGXDM=__LSGXDM;
			this.LSGXMC=__LSGXMC;
			this.XXLBDM=__XXLBDM;
			this.XXLBMC=__XXLBMC;
			this.CXFLDM=__CXFLDM;
			this.CXFLMC=__CXFLMC;
			this.JGS=__JGS;
			this.JGSSYTJ=__JGSSYTJ;
			this.SFZDY=__SFZDY;
			this.XXLBDMSFKXG=__XXLBDMSFKXG;
			this.GXSXDM=__GXSXDM;
			this.SYQK=__SYQK;
			this.ZXXXXDM=__ZXXXXDM;
			this.ZXXLB=__ZXXLB;
			this.Ver=__Ver;
			this.Updater=__Updater;
			this.UpdateTime=__UpdateTime;
			this.Tel=__Tel;
		}

		/// <summary>
		/// Loads the reader's current row and neither advances nor closes the reader, so the caller
		/// keeps ownership and must call Read before creating each instance.
		/// </summary>
		public ModelSchoolInfo(DbDataReader reader) : this()
		{
			LoadReader(reader);
		}

		/// <summary>
		/// A null row gives an instance with default values, because LoadDataRow does nothing for
		/// null.
		/// </summary>
		public ModelSchoolInfo(DataRow row) : this()
		{
			LoadDataRow(row);
		}
        #endregion Construct Method
	}
}
