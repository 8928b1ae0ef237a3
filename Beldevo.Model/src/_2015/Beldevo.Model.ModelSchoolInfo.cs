/*
 * Holds one school record as a bindable model that can be filled from constructors, a database
 * reader, a DataRow or XML, and read or written by property name. Every path that stores data ends
 * in the property setters: the name indexer, the row loader and the clone all go through the
 * indexer, and the indexer calls the setters. For every property except SchoolID and Check, a
 * setter first asks the optional PropertyValidate handler and then raises PropertyChanged. The
 * indexer converts values with Convert and drops null and DBNull. LoadReader instead reads typed
 * values straight from the reader, and accepts the update time as either text or a date.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
namespace Beldevo.Model._2015
{
    /// <summary>
    /// XmlSerializer writes the object as a "school" element. Members marked XmlIgnore are left
    /// out, and the update time travels through UpdateTimeXML.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "school")]
    [XmlRoot("school")]
    public class ModelSchoolInfo : ICloneable, INotifyPropertyChanged
    {
        #region "INotifyPropertyChange" Members
        /// <summary>
        /// Notify raises this after each setter call except SchoolID's. It fires even when the
        /// value is unchanged or PropertyValidate rejected it, so a listener must read the property
        /// again rather than assume the new value was stored.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Optional veto hook, called as (sender, property name, old value, new value); returning
        /// false keeps the old field value. With no subscriber every value is accepted. With
        /// several subscribers only the last one's return value counts, because a multicast
        /// delegate returns the result of its final target.
        /// </summary>
        public event Func<object, string, object, object, bool> PropertyValidate;
        #endregion

        /// <summary>
        /// Names of the 25 data properties in declaration order; Check and UpdateTimeXML are not
        /// among them. Each name is also a key the indexer accepts, in any letter case.
        /// </summary>
        public static string[] Properties { get { return _Properties; } }
        private static string[] _Properties = new string[] {
			"SchoolID", "XXDM", "XXMC", "XXMCSZM", "DQDM", "DQMC", "DQDMAll", "LSGXDM", "LSGXMC", "XXLBDM", "XXLBMC", "CXFLDM", "CXFLMC", "JGS", "JGSSYTJ", "SFZDY", "XXLBDMSFKXG", "GXSXDM", "SYQK", "ZXXXXDM", "ZXXLB", "Ver", "Updater", "UpdateTime", "Tel"
		};

        #region Private Fields
        private int _SchoolID;
        private bool _Check;
        /// <summary>
        /// String fields start as string.Empty, so a fresh or partly loaded record returns no null
        /// strings unless a setter was handed null.
        /// </summary>
        private string _XXDM = string.Empty;
        private string _XXMC = string.Empty;
        private string _XXMCSZM = string.Empty;
        private string _DQDM = string.Empty;
        private string _DQMC = string.Empty;
        private string _DQDMAll = string.Empty;
        private Int16 _LSGXDM;
        private string _LSGXMC = string.Empty;
        private Int16 _XXLBDM;
        private string _XXLBMC = string.Empty;
        private Int16 _CXFLDM;
        private string _CXFLMC = string.Empty;
        private Int16 _JGS;
        private Int16 _JGSSYTJ;
        /// <summary>
        /// The four SByte fields are read from a reader with GetByte and a cast; see LoadReader for
        /// how values above 127 come out.
        /// </summary>
        private SByte _SFZDY;
        private SByte _XXLBDMSFKXG;
        private SByte _GXSXDM;
        private SByte _SYQK;
        private string _ZXXXXDM = string.Empty;
        private Int16 _ZXXLB;
        private Int64 _Ver;
        private string _Updater = string.Empty;
        private DateTime _UpdateTime;
        private string _Tel = string.Empty;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every field at its default: 0 for numbers, string.Empty for strings,
        /// DateTime.MinValue for UpdateTime and false for Check. The reader and DataRow
        /// constructors chain to it.
        /// </summary>
        public ModelSchoolInfo() { }
        /// <summary>
        /// Assigns through the properties. No handler can be attached while the constructor runs,
        /// so Validate accepts every value and Notify raises nothing.
        /// </summary>
        public ModelSchoolInfo(int __SchoolID, string __XXDM, string __XXMC, string __XXMCSZM, string __DQDM, string __DQMC, string __DQDMAll, Int16 __LSGXDM, string __LSGXMC, Int16 __XXLBDM, string __XXLBMC, Int16 __CXFLDM, string __CXFLMC, Int16 __JGS, Int16 __JGSSYTJ, SByte __SFZDY, SByte __XXLBDMSFKXG, SByte __GXSXDM, SByte __SYQK, string __ZXXXXDM, Int16 __ZXXLB, Int64 __Ver, string __Updater, DateTime __UpdateTime, string __Tel)
        {
            SchoolID = __SchoolID;
            XXDM = __XXDM;
            XXMC = __XXMC;
            XXMCSZM = __XXMCSZM;
            DQDM = __DQDM;
            DQMC = __DQMC;
            DQDMAll = __DQDMAll;
            LSGXDM = __LSGXDM;
            LSGXMC = __LSGXMC;
            XXLBDM = __XXLBDM;
            XXLBMC = __XXLBMC;
            CXFLDM = __CXFLDM;
            CXFLMC = __CXFLMC;
            JGS = __JGS;
            JGSSYTJ = __JGSSYTJ;
            SFZDY = __SFZDY;
            XXLBDMSFKXG = __XXLBDMSFKXG;
            GXSXDM = __GXSXDM;
            SYQK = __SYQK;
            ZXXXXDM = __ZXXXXDM;
            ZXXLB = __ZXXLB;
            Ver = __Ver;
            Updater = __Updater;
            UpdateTime = __UpdateTime;
            Tel = __Tel;
        }

		
        /// <summary>
        /// Same as the full constructor but takes no school ID, so SchoolID stays 0.
        /// </summary>
        public ModelSchoolInfo(string __XXDM, string __XXMC, string __XXMCSZM, string __DQDM, string __DQMC, string __DQDMAll, Int16 __LSGXDM, string __LSGXMC, Int16 __XXLBDM, string __XXLBMC, Int16 __CXFLDM, string __CXFLMC, Int16 __JGS, Int16 __JGSSYTJ, SByte __SFZDY, SByte __XXLBDMSFKXG, SByte __GXSXDM, SByte __SYQK, string __ZXXXXDM, Int16 __ZXXLB, Int64 __Ver, string __Updater, DateTime __UpdateTime, string __Tel)
        {
            XXDM = __XXDM;
            XXMC = __XXMC;
            XXMCSZM = __XXMCSZM;
            DQDM = __DQDM;
            DQMC = __DQMC;
            DQDMAll = __DQDMAll;
            LSGXDM = __LSGXDM;
            LSGXMC = __LSGXMC;
            XXLBDM = __XXLBDM;
            XXLBMC = __XXLBMC;
            CXFLDM = __CXFLDM;
            CXFLMC = __CXFLMC;
            JGS = __JGS;
            JGSSYTJ = __JGSSYTJ;
            SFZDY = __SFZDY;
            XXLBDMSFKXG = __XXLBDMSFKXG;
            GXSXDM = __GXSXDM;
            SYQK = __SYQK;
            ZXXXXDM = __ZXXXXDM;
            ZXXLB = __ZXXLB;
            Ver = __Ver;
            Updater = __Updater;
            UpdateTime = __UpdateTime;
            Tel = __Tel;
        }

        /// <summary>
        /// Fills the instance from the reader's current row, so the caller must already have called
        /// Read. The reader is neither advanced nor closed here.
        /// </summary>
        public ModelSchoolInfo(System.Data.Common.DbDataReader reader)
            : this()
        {
            LoadReader(reader);
        }
        /// <summary>
        /// Fills the instance through LoadDataRow, so the row's table must contain every column
        /// that method names.
        /// </summary>
        public ModelSchoolInfo(DataRow row)
            : this()
        {
            LoadDataRow(row);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// This setter skips both Validate and Notify, so changes to SchoolID can never be vetoed
        /// and raise no PropertyChanged.
        /// </summary>
        [XmlElement("SchoolID")]
        public int SchoolID { get { return _SchoolID; } set { _SchoolID = value; } }
        /// <summary>
        /// Check is not serialized, not listed in Properties, not reachable through the indexer and
        /// not copied by DeepClone. Setting it always notifies and is never validated.
        /// </summary>
        [XmlIgnore]
        public bool Check { get { return _Check; } 
            set {
                _Check = value;
                Notify("Check");
            } 
        }
        /// <summary>
        /// Pattern shared by the setters below: Validate gets the old field value and the new one,
        /// and the field is replaced only on true, but Notify runs either way. Example: a handler
        /// that rejects an empty XXDM leaves "A1" stored and still raises PropertyChanged("XXDM").
        /// </summary>
        [XmlElement("XXDM")]
        public string XXDM { get { return _XXDM; } 
            set {
                if (Validate("XXDM", _XXDM, value))
                {
                    _XXDM = value;
    
                }
                Notify("XXDM");
            } 
        }
        [XmlElement("XXMC")]
        public string XXMC { get { return _XXMC; } 
            set {
                if (Validate("XXMC", _XXMC, value))
                {
                    _XXMC = value;
    
                }
                Notify("XXMC");
            } 
        }
        [XmlElement("XXMCSZM")]
        public string XXMCSZM { get { return _XXMCSZM; } 
            set {
                if (Validate("XXMCSZM", _XXMCSZM, value))
                {
                    _XXMCSZM = value;
    
                }
                Notify("XXMCSZM");
            } 
        }
        [XmlElement("DQDM")]
        public string DQDM { get { return _DQDM; } 
            set {
                if (Validate("DQDM", _DQDM, value))
                {
                    _DQDM = value;
    
                }
                Notify("DQDM");
            } 
        }
        /// <summary>
        /// DQMC is XmlIgnore, as are LSGXMC, XXLBMC and CXFLMC, so XmlSerializer neither writes nor
        /// reads it. LoadDataRow skips it too, so it is filled only by a constructor, the reader,
        /// the indexer or direct assignment.
        /// </summary>
        [XmlIgnore]
        public string DQMC { get { return _DQMC; }
            set
            {
                if (Validate("DQMC", _DQMC, value))
                {
                    _DQMC = value;

                }
                Notify("DQMC");
            }
        }
        [XmlElement("DQDMAll")]
        public string DQDMAll { get { return _DQDMAll; } 
            set {
                if (Validate("DQDMAll", _DQDMAll, value))
                {
                    _DQDMAll = value;
    
                }
                Notify("DQDMAll");
            } 
        }
        /// <summary>
        /// When the indexer sets an Int16 property it uses Convert.ToInt16, which throws
        /// OverflowException for numbers outside -32768..32767.
        /// </summary>
        [XmlElement("LSGXDM")]
        public Int16 LSGXDM { get { return _LSGXDM; } 
            set {
                if (Validate("LSGXDM", _LSGXDM, value))
                {
                    _LSGXDM = value;
    
                }
                Notify("LSGXDM");
            } 
        }
        [XmlIgnore]
        public string LSGXMC { get { return _LSGXMC; }
            set
            {
                if (Validate("LSGXMC", _LSGXMC, value))
                {
                    _LSGXMC = value;

                }
                Notify("LSGXMC");
            }
        }
        [XmlElement("XXLBDM")]
        public Int16 XXLBDM { get { return _XXLBDM; } 
            set {
                if (Validate("XXLBDM", _XXLBDM, value))
                {
                    _XXLBDM = value;
    
                }
                Notify("XXLBDM");
            } 
        }
        [XmlIgnore]
        public string XXLBMC { get { return _XXLBMC; }
            set
            {
                if (Validate("XXLBMC", _XXLBMC, value))
                {
                    _XXLBMC = value;

                }
                Notify("XXLBMC");
            }
        }
        [XmlElement("CXFLDM")]
        public Int16 CXFLDM { get { return _CXFLDM; } 
            set {
                if (Validate("CXFLDM", _CXFLDM, value))
                {
                    _CXFLDM = value;
    
                }
                Notify("CXFLDM");
            } 
        }
        [XmlIgnore]
        public string CXFLMC { get { return _CXFLMC; }
            set
            {
                if (Validate("CXFLMC", _CXFLMC, value))
                {
                    _CXFLMC = value;

                }
                Notify("CXFLMC");
            }
        }
        [XmlElement("JGS")]
        public Int16 JGS { get { return _JGS; } 
            set {
                if (Validate("JGS", _JGS, value))
                {
                    _JGS = value;
    
                }
                Notify("JGS");
            } 
        }
        [XmlElement("JGSSYTJ")]
        public Int16 JGSSYTJ { get { return _JGSSYTJ; } 
            set {
                if (Validate("JGSSYTJ", _JGSSYTJ, value))
                {
                    _JGSSYTJ = value;
    
                }
                Notify("JGSSYTJ");
            } 
        }
        /// <summary>
        /// SByte properties hold -128..127. The indexer rejects larger numbers with an exception,
        /// while LoadReader wraps them.
        /// </summary>
        [XmlElement("SFZDY")]
        public SByte SFZDY { get { return _SFZDY; } 
            set {
                if (Validate("SFZDY", _SFZDY, value))
                {
                    _SFZDY = value;
    
                }
                Notify("SFZDY");
            } 
        }
        [XmlElement("XXLBDMSFKXG")]
        public SByte XXLBDMSFKXG { get { return _XXLBDMSFKXG; } 
            set {
                if (Validate("XXLBDMSFKXG", _XXLBDMSFKXG, value))
                {
                    _XXLBDMSFKXG = value;
    
                }
                Notify("XXLBDMSFKXG");
            } 
        }
        [XmlElement("GXSXDM")]
        public SByte GXSXDM { get { return _GXSXDM; } 
            set {
                if (Validate("GXSXDM", _GXSXDM, value))
                {
                    _GXSXDM = value;
    
                }
                Notify("GXSXDM");
            } 
        }
        [XmlElement("SYQK")]
        public SByte SYQK { get { return _SYQK; } 
            set {
                if (Validate("SYQK", _SYQK, value))
                {
                    _SYQK = value;
    
                }
                Notify("SYQK");
            } 
        }
        [XmlElement("ZXXXXDM")]
        public string ZXXXXDM { get { return _ZXXXXDM; } 
            set {
                if (Validate("ZXXXXDM", _ZXXXXDM, value))
                {
                    _ZXXXXDM = value;
    
                }
                Notify("ZXXXXDM");
            } 
        }
        [XmlElement("ZXXLB")]
        public Int16 ZXXLB { get { return _ZXXLB; } 
            set {
                if (Validate("ZXXLB", _ZXXLB, value))
                {
                    _ZXXLB = value;
    
                }
                Notify("ZXXLB");
            } 
        }
        /// <summary>
        /// Ver is an Int64. The indexer converts to it with Convert.ToInt64, and LoadReader reads
        /// it with GetInt64.
        /// </summary>
        [XmlElement("Ver")]
        public Int64 Ver { get { return _Ver; } 
            set {
                if (Validate("Ver", _Ver, value))
                {
                    _Ver = value;
    
                }
                Notify("Ver");
            } 
        }
        [XmlElement("Updater")]
        public string Updater { get { return _Updater; } 
            set {
                if (Validate("Updater", _Updater, value))
                {
                    _Updater = value;
    
                }
                Notify("Updater");
            } 
        }
        /// <summary>
        /// UpdateTime is kept out of XML as a DateTime. The element named UpdateTime comes from
        /// UpdateTimeXML instead.
        /// </summary>
        [XmlIgnore]
        public DateTime UpdateTime { get { return _UpdateTime; } 
            set {
                if (Validate("UpdateTime", _UpdateTime, value))
                {
                    _UpdateTime = value;
    
                }
                Notify("UpdateTime");
            } 
        }
        /// <summary>
        /// 用于XMLSerializer
        /// </summary>
        [XmlElement("UpdateTime")]
        public string UpdateTimeXML
        {
            // DateTime.ToString uses the current culture's general pattern, which has no fractions
            // of a second. An XML round trip therefore keeps the time only to the second, and the
            // reading side must use a culture that parses what was written.
            get { return UpdateTime.ToString(); }
            // DateTime.Parse throws FormatException on text it cannot read. The parsed value goes
            // through the UpdateTime setter, so Validate and Notify see the name "UpdateTime", not
            // "UpdateTimeXML".
            set { UpdateTime = DateTime.Parse(value); }
        }
        [XmlElement("Tel")]
        public string Tel { get { return _Tel; } 
            set {
                if (Validate("Tel", _Tel, value))
                {
                    _Tel = value;
    
                }
                Notify("Tel");
            } 
        }
        #endregion
        #region Public Indexer
        /// <summary>
        /// Name-based access used by DeepClone and LoadDataRow. The name is matched
        /// case-insensitively by lowercasing it, so this["XxDm"] and this["XXDM"] both reach _XXDM.
        /// </summary>
        public object this[string PropertyName]
        {
            get
            {
                object __ret__ = null;
                // The guard avoids calling ToLower on null. A null name then matches no case and
                // falls to default.
                if (!string.IsNullOrEmpty(PropertyName))
                {
                    PropertyName = PropertyName.ToLower();
                }
                switch (PropertyName)
                {
                    // The getter returns the boxed field directly, with the same result as the
                    // matching property getter.
                    case "schoolid":
                        __ret__ = _SchoolID;
                        break;

                    case "xxdm":
                        __ret__ = _XXDM;
                        break;

                    case "xxmc":
                        __ret__ = _XXMC;
                        break;

                    case "xxmcszm":
                        __ret__ = _XXMCSZM;
                        break;

                    case "dqdm":
                        __ret__ = _DQDM;
                        break;

                    case "dqmc":
                        __ret__ = _DQMC;
                        break;

                    case "dqdmall":
                        __ret__ = _DQDMAll;
                        break;

                    case "lsgxdm":
                        __ret__ = _LSGXDM;
                        break;

                    case "lsgxmc":
                        __ret__ = _LSGXMC;
                        break;

                    case "xxlbdm":
                        __ret__ = _XXLBDM;
                        break;

                    case "xxlbmc":
                        __ret__ = _XXLBMC;
                        break;

                    case "cxfldm":
                        __ret__ = _CXFLDM;
                        break;

                    case "cxflmc":
                        __ret__ = _CXFLMC;
                        break;

                    case "jgs":
                        __ret__ = _JGS;
                        break;

                    case "jgssytj":
                        __ret__ = _JGSSYTJ;
                        break;

                    case "sfzdy":
                        __ret__ = _SFZDY;
                        break;

                    case "xxlbdmsfkxg":
                        __ret__ = _XXLBDMSFKXG;
                        break;

                    case "gxsxdm":
                        __ret__ = _GXSXDM;
                        break;

                    case "syqk":
                        __ret__ = _SYQK;
                        break;

                    case "zxxxxdm":
                        __ret__ = _ZXXXXDM;
                        break;

                    case "zxxlb":
                        __ret__ = _ZXXLB;
                        break;

                    case "ver":
                        __ret__ = _Ver;
                        break;

                    case "updater":
                        __ret__ = _Updater;
                        break;

                    case "updatetime":
                        __ret__ = _UpdateTime;
                        break;

                    case "tel":
                        __ret__ = _Tel;
                        break;

                    // An unknown name yields null, so a caller cannot tell it apart from a string
                    // field that holds null.
                    default:
                        break;
                }
                return __ret__;
            }
            set
            {
                // Writes of null or DBNull are dropped and leave the current value in place. This
                // is how LoadDataRow and DeepClone skip empty columns and null fields.
                if (value != null && value != DBNull.Value)
                {
                    if (!string.IsNullOrEmpty(PropertyName))
                    {
                        PropertyName = PropertyName.ToLower();
                    }
                    switch (PropertyName)
                    {
                        case "schoolid":
                            // Convert accepts any IConvertible: the string "12" becomes 12, text
                            // that is not a number throws FormatException, and a number out of
                            // range throws OverflowException.
                            SchoolID = Convert.ToInt32(value);
                            break;

                        case "xxdm":
                            XXDM = Convert.ToString(value);
                            break;

                        case "xxmc":
                            XXMC = Convert.ToString(value);
                            break;

                        case "xxmcszm":
                            XXMCSZM = Convert.ToString(value);
                            break;

                        case "dqdm":
                            DQDM = Convert.ToString(value);
                            break;

                        case "dqmc":
                            DQMC = Convert.ToString(value);
                            break;

                        case "dqdmall":
                            DQDMAll = Convert.ToString(value);
                            break;

                        case "lsgxdm":
                            LSGXDM = Convert.ToInt16(value);
                            break;

                        case "lsgxmc":
                            LSGXMC = Convert.ToString(value);
                            break;

                        case "xxlbdm":
                            XXLBDM = Convert.ToInt16(value);
                            break;

                        case "xxlbmc":
                            XXLBMC = Convert.ToString(value);
                            break;

                        case "cxfldm":
                            CXFLDM = Convert.ToInt16(value);
                            break;

                        case "cxflmc":
                            CXFLMC = Convert.ToString(value);
                            break;

                        case "jgs":
                            JGS = Convert.ToInt16(value);
                            break;

                        case "jgssytj":
                            JGSSYTJ = Convert.ToInt16(value);
                            break;

                        case "sfzdy":
                            // Convert.ToSByte(200) throws OverflowException, unlike LoadReader's
                            // byte cast, which turns 200 into -56.
                            SFZDY = Convert.ToSByte(value);
                            break;

                        case "xxlbdmsfkxg":
                            XXLBDMSFKXG = Convert.ToSByte(value);
                            break;

                        case "gxsxdm":
                            GXSXDM = Convert.ToSByte(value);
                            break;

                        case "syqk":
                            SYQK = Convert.ToSByte(value);
                            break;

                        case "zxxxxdm":
                            ZXXXXDM = Convert.ToString(value);
                            break;

                        case "zxxlb":
                            ZXXLB = Convert.ToInt16(value);
                            break;

                        case "ver":
                            Ver = Convert.ToInt64(value);
                            break;

                        case "updater":
                            Updater = Convert.ToString(value);
                            break;

                        case "updatetime":
                            // Convert.ToDateTime parses a string with the current culture and
                            // passes a DateTime through unchanged.
                            UpdateTime = Convert.ToDateTime(value);
                            break;

                        case "tel":
                            Tel = Convert.ToString(value);
                            break;

                        // An unknown name is ignored without an error, so a misspelled key
                        // silently stores nothing.
                        default:
                            break;
                    }
                }
            }
        }
        #endregion

        #region Clone
        /// <summary>
        /// The ICloneable entry point returns the same copy DeepClone builds, typed as object.
        /// </summary>
        public object Clone()
        {
            return DeepClone();
        }
        /// <summary>
        /// Builds the copy by writing each field through the indexer of a fresh instance, so every
        /// value passes a setter. The new instance has no handlers, so nothing is vetoed or raised.
        /// Check and event subscribers are not copied. A string field holding null is dropped by
        /// the indexer, so the copy has string.Empty there instead. All fields are value types or
        /// immutable strings, so the copy shares no mutable state with the source.
        /// </summary>
        public ModelSchoolInfo DeepClone()
        {
            ModelSchoolInfo __this__ = new ModelSchoolInfo();
            __this__["SchoolID"] =_SchoolID;
            __this__["XXDM"] = _XXDM;
            __this__["XXMC"] = _XXMC;
            __this__["XXMCSZM"] = _XXMCSZM;
            __this__["DQDM"] = _DQDM;
            __this__["DQMC"] = _DQMC;
            __this__["DQDMAll"] = _DQDMAll;
            __this__["LSGXDM"] = _LSGXDM;
            __this__["LSGXMC"] = _LSGXMC;
            __this__["XXLBDM"] = _XXLBDM;
            __this__["XXLBMC"] = _XXLBMC;
            __this__["CXFLDM"] = _CXFLDM;
            __this__["CXFLMC"] = _CXFLMC;
            __this__["JGS"] = _JGS;
            __this__["JGSSYTJ"] = _JGSSYTJ;
            __this__["SFZDY"] = _SFZDY;
            __this__["XXLBDMSFKXG"] = _XXLBDMSFKXG;
            __this__["GXSXDM"] = _GXSXDM;
            __this__["SYQK"] = _SYQK;
            __this__["ZXXXXDM"] = _ZXXXXDM;
            __this__["ZXXLB"] = _ZXXLB;
            __this__["Ver"] = _Ver;
            __this__["Updater"] = _Updater;
            __this__["UpdateTime"] = _UpdateTime;
            __this__["Tel"] = _Tel;
            return __this__;
        }
        #endregion

        /// <summary>
        /// Reads every column of the current row and matches it by lowercased name. A null or
        /// closed reader leaves the instance untouched.
        /// </summary>
        private void LoadReader(System.Data.Common.DbDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // DBNull columns are skipped, so those fields keep their defaults or earlier
                    // values.
                    if (!reader.IsDBNull(i))
                    {
                        // Columns with unknown names are ignored. If two columns share a name, the
                        // later one wins because it is assigned last.
                        switch (reader.GetName(i).ToLower())
                        {
                            case "schoolid":
                                // Each typed getter expects the provider to expose the column as
                                // that exact type. A column of another type, such as a bigint read
                                // with GetInt32, can throw instead of converting.
                                SchoolID = reader.GetInt32(i);
                                break;

                            case "xxdm":
                                XXDM = reader.GetString(i);
                                break;

                            case "xxmc":
                                XXMC = reader.GetString(i);
                                break;

                            case "xxmcszm":
                                XXMCSZM = reader.GetString(i);
                                break;

                            case "dqdm":
                                DQDM = reader.GetString(i);
                                break;

                            case "dqmc":
                                DQMC = reader.GetString(i);
                                break;

                            case "dqdmall":
                                DQDMAll = reader.GetString(i);
                                break;

                            case "lsgxdm":
                                LSGXDM = reader.GetInt16(i);
                                break;

                            case "lsgxmc":
                                LSGXMC = reader.GetString(i);
                                break;

                            case "xxlbdm":
                                XXLBDM = reader.GetInt16(i);
                                break;

                            case "xxlbmc":
                                XXLBMC = reader.GetString(i);
                                break;

                            case "cxfldm":
                                CXFLDM = reader.GetInt16(i);
                                break;

                            case "cxflmc":
                                CXFLMC = reader.GetString(i);
                                break;

                            case "jgs":
                                JGS = reader.GetInt16(i);
                                break;

                            case "jgssytj":
                                JGSSYTJ = reader.GetInt16(i);
                                break;

                            case "sfzdy":
                                // The byte is cast to SByte, which wraps in the default unchecked
                                // context: 0..127 pass unchanged, 200 becomes -56 and 255 becomes
                                // -1.
                                SFZDY = (SByte)reader.GetByte(i);
                                break;

                            case "xxlbdmsfkxg":
                                XXLBDMSFKXG = (SByte)reader.GetByte(i);
                                break;

                            case "gxsxdm":
                                GXSXDM = (SByte)reader.GetByte(i);
                                break;

                            case "syqk":
                                SYQK = (SByte)reader.GetByte(i);
                                break;

                            case "zxxxxdm":
                                ZXXXXDM = reader.GetString(i);
                                break;

                            case "zxxlb":
                                ZXXLB = reader.GetInt16(i);
                                break;

                            case "ver":
                                Ver = reader.GetInt64(i);
                                break;

                            case "updater":
                                Updater = reader.GetString(i);
                                break;

                            case "updatetime":
                                // The update time may be stored as text or as a date. A column of
                                // any other type leaves UpdateTime unchanged.
                                var type = reader.GetFieldType(i);
                                if (type == typeof(string))
                                {
                                    // This initial value is overwritten by TryParse whether or not
                                    // parsing succeeds.
                                    DateTime _temp = DateTime.Now;
                                    if (!DateTime.TryParse(reader.GetString(i), out _temp))
                                    {
                                        // On failure TryParse sets its out value to
                                        // DateTime.MinValue, so the time is reset here. Unreadable
                                        // text therefore records the moment of loading rather than
                                        // raising an error.
                                        _temp = DateTime.Now;
                                    }
                                    UpdateTime = _temp;
                                }
                                else if (type == typeof(DateTime))
                                {
                                    UpdateTime = reader.GetDateTime(i);
                                }
                                break;

                            case "tel":
                                Tel = reader.GetString(i);
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns one instance per row in table order, each built by the DataRow constructor, and
        /// an empty list for an empty table. A null table throws when Rows is read.
        /// </summary>
        public static List<ModelSchoolInfo> DataTableToList(DataTable table)
        {
            List<ModelSchoolInfo> __list__ = new List<ModelSchoolInfo>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                __list__.Add(new ModelSchoolInfo(table.Rows[i]));
            }
            return __list__;
        }
        /// <summary>
        /// Same conversion as DataTableToList, but into an ObservableCollection, so bound views
        /// also see items added or removed later.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<ModelSchoolInfo> DataTableToObservableCollection(DataTable table)
        {
            System.Collections.ObjectModel.ObservableCollection<ModelSchoolInfo> __list__ = new System.Collections.ObjectModel.ObservableCollection<ModelSchoolInfo>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                __list__.Add(new ModelSchoolInfo(table.Rows[i]));
            }
            return __list__;
        }

        /// <summary>
        /// Copies a fixed set of columns through the indexer, so values are converted by Convert
        /// and DBNull columns are skipped. DataRow's indexer throws ArgumentException for a column
        /// the table lacks. DQMC, LSGXMC, XXLBMC and CXFLMC are not read and stay string.Empty. A
        /// null row does nothing.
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
                this["DQDMAll"] = row["DQDMAll"];
                this["LSGXDM"] = row["LSGXDM"];
                this["XXLBDM"] = row["XXLBDM"];
                this["CXFLDM"] = row["CXFLDM"];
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
                this["UpdateTime"] = row["UpdateTime"];
                this["Tel"] = row["Tel"];
            }
        }

        #region "INotifyPropertyChange" Methods
        /// <summary>
        /// Raises PropertyChanged only when someone subscribes. The name passed must equal the
        /// property name so that listeners refresh the right property.
        /// </summary>
        private void Notify(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Returns true when no handler is attached, otherwise the handler's answer. Both values
        /// arrive boxed as object, so a handler comparing them needs Equals: (object)(short)5 ==
        /// (object)(short)5 is false, while Equals gives true.
        /// </summary>
        private bool Validate(string propertyName, object oldValue, object newValue)
        {
            return this.PropertyValidate == null || this.PropertyValidate(this, propertyName, oldValue, newValue);
        }
        #endregion
    }
}
