/*
 * Represents one validation tip row: the unit, region and school categories a check applies to,
 * the formula that ran, its result and the message shown. Objects come from a data reader, from a
 * DataRow (which fills only TipContent), or from the two constructors. DataTableToList and
 * DataTableToObservableCollection turn whole tables into collections through the row path. Most
 * setters pass the new value to an optional PropertyValidate hook and then raise PropertyChanged,
 * but DWDM, ZXXCFXXLB, GJCF, Reserved and FormulaID are plain fields with neither step.
 */
using System; 
using System.Collections.Generic; 
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
 
 namespace IxvoLia.Model 
{
	/// <summary>
	/// ModelValidtip  
	/// </summary> 
	[Serializable]
	public class ModelValidtip : ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// A plain auto-property outside the 20 listed fields. The indexer, the loaders and
        /// DeepClone never read or write it, so a clone or a loaded row starts with false.
        /// </summary>
        public bool Check { get; set; }

        #region Members 
        public event PropertyChangedEventHandler PropertyChanged;

	    /// <summary>
	    /// The same 20 names, in the same order, as the full constructor's parameters and the
	    /// indexer cases.
	    /// </summary>
	    private static string[] _Properties = 
			{
			"DWDM", 
			"DWMC", 
			"ZXXCFXXLB", 
			"GJCF", 
			"Reserved", 
			"FormulaID", 
			"DWOption", 
			"Formula", 
			"FType", 
			"JBDM", 
			"TipContent", 
			"Fresult", 
			"DYOption", 
			"ERRORINFO", 
			"CELLField", 
			"DQDM", 
			"DQMC", 
			"LSGXDM", 
			"XXLBDM", 
			"CXFLDM"
		};

	    /// <summary>
	    /// String fields start as empty strings, except _FormulaID, which is null until set.
	    /// </summary>
	    private string _DWDM = string.Empty;
	    private string _DWMC = string.Empty;
	    private short _ZXXCFXXLB;
	    private short _GJCF;
	    private int _Reserved;
	    private string _FormulaID;
	    private int _DWOption;
	    private string _Formula = string.Empty;
	    /// <summary>
	    /// FType and DYOption are sbyte, range -128 to 127; the reader and the indexer handle wider
	    /// values differently.
	    /// </summary>
	    private sbyte _FType;
	    private string _JBDM = string.Empty;
	    private string _TipContent = string.Empty;
	    private string _Fresult = string.Empty;
	    private sbyte _DYOption;
	    private string _ERRORINFO = string.Empty;
	    private string _CELLField = string.Empty;
	    private string _DQDM = string.Empty;
	    private string _DQMC = string.Empty;
	    private short _LSGXDM;
	    private short _XXLBDM;
	    private short _CXFLDM;
    #endregion
       
       #region Construction 
	    /// <summary>
	    /// Used by the reader and row constructors so the field initializers run before any data is
	    /// copied in.
	    /// </summary>
	    public ModelValidtip(){} 

	    /// <summary>
	    /// Assigns through the properties, but no handler can be attached during construction, so
	    /// validation always passes and every value is stored.
	    /// </summary>
	    public ModelValidtip( string __DWDM, string __DWMC, short __ZXXCFXXLB, short __GJCF, int __Reserved, string __FormulaID, int __DWOption, string __Formula, sbyte __FType, string __JBDM, string __TipContent, string __Fresult, sbyte __DYOption, string __ERRORINFO, string __CELLField, string __DQDM, string __DQMC, short __LSGXDM, short __XXLBDM, short __CXFLDM)
		{
			this.DWDM = __DWDM;
		    this.DWMC = __DWMC;
		    this.ZXXCFXXLB = __ZXXCFXXLB;
		    this.GJCF = __GJCF;
		    this.Reserved = __Reserved;
		    this.FormulaID = __FormulaID;
		    this.DWOption = __DWOption;
		    this.Formula = __Formula;
		    this.FType = __FType;
		    this.JBDM = __JBDM;
		    this.TipContent = __TipContent;
		    this.Fresult = __Fresult;
		    this.DYOption = __DYOption;
		    this.ERRORINFO = __ERRORINFO;
		    this.CELLField = __CELLField;
		    this.DQDM = __DQDM;
		    this.DQMC = __DQMC;
		    this.LSGXDM = __LSGXDM;
		    this.XXLBDM = __XXLBDM;
		    this.CXFLDM = __CXFLDM;
		}

		/// <summary>
		/// Leaves DWDM, ZXXCFXXLB, GJCF, Reserved and FormulaID at their defaults: an empty DWDM,
		/// zeros, and a null FormulaID.
		/// </summary>
		public ModelValidtip( string __DWMC, int __DWOption, string __Formula, sbyte __FType, string __JBDM, string __TipContent, string __Fresult, sbyte __DYOption, string __ERRORINFO, string __CELLField, string __DQDM, string __DQMC, short __LSGXDM, short __XXLBDM, short __CXFLDM)
		{
			this.DWMC = __DWMC;
		    this.DWOption = __DWOption;
		    this.Formula = __Formula;
		    this.FType = __FType;
		    this.JBDM = __JBDM;
		    this.TipContent = __TipContent;
		    this.Fresult = __Fresult;
		    this.DYOption = __DYOption;
		    this.ERRORINFO = __ERRORINFO;
		    this.CELLField = __CELLField;
		    this.DQDM = __DQDM;
		    this.DQMC = __DQMC;
		    this.LSGXDM = __LSGXDM;
		    this.XXLBDM = __XXLBDM;
		    this.CXFLDM = __CXFLDM;
		}
    #endregion
  
       #region Reader/Row Construction 
	       	 public ModelValidtip(DbDataReader reader) : this() { LoadReader(reader); } 
		       	 
        /// <summary>
        /// Only TipContent is taken from the row, as LoadDataRow copies nothing else.
        /// </summary>
        public ModelValidtip(DataRow row) : this() 
        { 
        		LoadDataRow( row ); 
        } 
         #endregion
  
      #region Public Properties 
        
         
        	 /// <summary>
        	 /// Like ZXXCFXXLB, GJCF, Reserved and FormulaID below, this setter neither consults
        	 /// PropertyValidate nor raises PropertyChanged, so bound views are not told of changes
        	 /// to it.
        	 /// </summary>
        	 public string DWDM 
	        { 
	            get {return _DWDM;} 
	            set {_DWDM = value;} 
	        }

        	 public short ZXXCFXXLB 
	        { 
	            get {return _ZXXCFXXLB;} 
	            set {_ZXXCFXXLB = value;} 
	        }

        	 public short GJCF 
	        { 
	            get {return _GJCF;} 
	            set {_GJCF = value;} 
	        }

        	 public int Reserved 
	        { 
	            get {return _Reserved;} 
	            set {_Reserved = value;} 
	        }

        	 public string FormulaID 
	        { 
	            get {return _FormulaID;} 
	            set {_FormulaID = value ;} 
	        }

         	 public string DWMC 
	        { 
	           get {return  _DWMC ;} 
	           set
	            { 
	                // The old and new values are boxed into object. A handler returning false
	                // leaves _DWMC unchanged, yet Notify still fires, so listeners re-read an
	                // unchanged value.
	                if (Validate("DWMC",_DWMC, value)) 
	                    _DWMC = value;
	                 Notify("DWMC");
	            } 
	        }

         	 public int DWOption 
	        { 
	           get {return  _DWOption ;} 
	           set
	            { 
	                if (Validate("DWOption",_DWOption, value)) 
	                    _DWOption = value;
	                 Notify("DWOption");
	            } 
	        }

         	 public string Formula 
	        { 
	           get {return  _Formula ;} 
	           set
	            { 
	                if (Validate("Formula",_Formula, value)) 
	                    _Formula = value;
	                 Notify("Formula");
	            } 
	        }

         	 public sbyte FType 
	        { 
	           get {return  _FType ;} 
	           set
	            { 
	                // Validated the same way as DWMC: a rejected value is dropped, but the change
	                // event is still raised.
	                if (Validate("FType",_FType, value)) 
	                    _FType = value;
	                 Notify("FType");
	            } 
	        }

         	 public string JBDM 
	        { 
	           get {return  _JBDM ;} 
	           set
	            { 
	                if (Validate("JBDM",_JBDM, value)) 
	                    _JBDM = value;
	                 Notify("JBDM");
	            } 
	        }

         	 public string TipContent 
	        { 
	           get {return  _TipContent ;} 
	           set
	            { 
	                if (Validate("TipContent",_TipContent, value)) 
	                    _TipContent = value;
	                 Notify("TipContent");
	            } 
	        }

         	 public string Fresult 
	        { 
	           get {return  _Fresult ;} 
	           set
	            { 
	                if (Validate("Fresult",_Fresult, value)) 
	                    _Fresult = value;
	                 Notify("Fresult");
	            } 
	        }

         	 public sbyte DYOption 
	        { 
	           get {return  _DYOption ;} 
	           set
	            { 
	                if (Validate("DYOption",_DYOption, value)) 
	                    _DYOption = value;
	                 Notify("DYOption");
	            } 
	        }

         	 public string ERRORINFO 
	        { 
	           get {return  _ERRORINFO ;} 
	           set
	            { 
	                if (Validate("ERRORINFO",_ERRORINFO, value)) 
	                    _ERRORINFO = value;
	                 Notify("ERRORINFO");
	            } 
	        }

         	 public string CELLField 
	        { 
	           get {return  _CELLField ;} 
	           set
	            { 
	                if (Validate("CELLField",_CELLField, value)) 
	                    _CELLField = value;
	                 Notify("CELLField");
	            } 
	        }

         	 public string DQDM 
	        { 
	           get {return  _DQDM ;} 
	           set
	            { 
	                if (Validate("DQDM",_DQDM, value)) 
	                    _DQDM = value;
	                 Notify("DQDM");
	            } 
	        }

         	 public string DQMC 
	        { 
	           get {return  _DQMC ;} 
	           set
	            { 
	                if (Validate("DQMC",_DQMC, value)) 
	                    _DQMC = value;
	                 Notify("DQMC");
	            } 
	        }

         	 public short LSGXDM 
	        { 
	           get {return  _LSGXDM ;} 
	           set
	            { 
	                if (Validate("LSGXDM",_LSGXDM, value)) 
	                    _LSGXDM = value;
	                 Notify("LSGXDM");
	            } 
	        }

         	 public short XXLBDM 
	        { 
	           get {return  _XXLBDM ;} 
	           set
	            { 
	                if (Validate("XXLBDM",_XXLBDM, value)) 
	                    _XXLBDM = value;
	                 Notify("XXLBDM");
	            } 
	        }

         	 public short CXFLDM 
	        { 
	           get {return  _CXFLDM ;} 
	           set
	            { 
	                if (Validate("CXFLDM",_CXFLDM, value)) 
	                    _CXFLDM = value;
	                 Notify("CXFLDM");
	            } 
	        } 
 	#endregion
  
      #region Indexer 
        /// <summary>
        /// Names are the _Properties entries compared without case, so "tipcontent" and
        /// "TIPCONTENT" both reach TipContent.
        /// </summary>
        public object this[string PropertyName] 
        { 
            get 
            { 
                object retval = null; 
                
                // A null name skips lower-casing and matches no case, so the getter returns null,
                // as it does for any unknown name.
                PropertyName = PropertyName == null ? PropertyName : PropertyName.ToLower();

		        switch( PropertyName ) 
                { 
                   	 	case "dwdm": 
                            retval = _DWDM;
                            break; 
                        
                   	 	case "dwmc": 
                            retval = _DWMC;
                            break; 
                        
                   	 	case "zxxcfxxlb": 
                            // Numeric fields come back boxed as their own type, short here, so a
                            // caller must convert rather than unbox straight to int, which would
                            // throw InvalidCastException.
                            retval = _ZXXCFXXLB;
                            break; 
                        
                   	 	case "gjcf": 
                            retval = _GJCF;
                            break; 
                        
                   	 	case "reserved": 
                            retval = _Reserved;
                            break; 
                        
                   	 	case "formulaid": 
                            retval = _FormulaID;
                            break; 
                        
                   	 	case "dwoption": 
                            retval = _DWOption;
                            break; 
                        
                   	 	case "formula": 
                            retval = _Formula;
                            break; 
                        
                   	 	case "ftype": 
                            retval = _FType;
                            break; 
                        
                   	 	case "jbdm": 
                            retval = _JBDM;
                            break; 
                        
                   	 	case "tipcontent": 
                            retval = _TipContent;
                            break; 
                        
                   	 	case "fresult": 
                            retval = _Fresult;
                            break; 
                        
                   	 	case "dyoption": 
                            retval = _DYOption;
                            break; 
                        
                   	 	case "errorinfo": 
                            retval = _ERRORINFO;
                            break; 
                        
                   	 	case "cellfield": 
                            retval = _CELLField;
                            break; 
                        
                   	 	case "dqdm": 
                            retval = _DQDM;
                            break; 
                        
                   	 	case "dqmc": 
                            retval = _DQMC;
                            break; 
                        
                   	 	case "lsgxdm": 
                            retval = _LSGXDM;
                            break; 
                        
                   	 	case "xxlbdm": 
                            retval = _XXLBDM;
                            break; 
                        
                   	 	case "cxfldm": 
                            retval = _CXFLDM;
                            break;

                    default:
                        break; 
               }    

                return retval; 
            } 
            set 
            { 
				// Null and DBNull are ignored, so a database null keeps whatever the field already
				// holds.
				if(value != null && value != DBNull.Value) 
				{ 
                    // Unknown names fall to the default branch and are silently ignored, so a
                    // misspelled name sets nothing.
                    PropertyName = PropertyName == null ? PropertyName : PropertyName.ToLower(); 
			
			  	switch (PropertyName) 
                { 
                   	 	case "dwdm": 
                            {   
                                DWDM = Convert.ToString(value);
                                break; 
                            } 
                   	 	case "dwmc": 
                            {   
                                // Goes through the property setter, so PropertyValidate can reject
                                // the converted value and PropertyChanged fires; DWDM above skips
                                // both.
                                DWMC = Convert.ToString(value);
                                break; 
                            } 
                   	 	case "zxxcfxxlb": 
                            {   
                                // Convert.ToInt16 accepts numbers and numeric strings; a
                                // non-numeric string throws FormatException, and a value outside
                                // -32768 to 32767 throws OverflowException.
                                ZXXCFXXLB = Convert.ToInt16(value);
                                break; 
                            } 
                   	 	case "gjcf": 
                            {   
                                GJCF = Convert.ToInt16(value);
                                break; 
                            } 
                   	 	case "reserved": 
                            {   
                                // Convert.ToInt32 rounds fractional input to the nearest even
                                // integer: 2.5 becomes 2 and 3.5 becomes 4.
                                Reserved = Convert.ToInt32(value);
                                break; 
                            } 
                   	 	case "formulaid": 
                            {   
                                FormulaID = Convert.ToString(value);
                                break; 
                            } 
                   	 	case "dwoption": 
                            {   
                                DWOption = Convert.ToInt32(value);
                                break; 
                            } 
                   	 	case "formula": 
                            {   
                                Formula = Convert.ToString(value);
                                break; 
                            } 
                   	 	case "ftype": 
                            {   
                                // Convert.ToSByte checks range, so 200 throws OverflowException
                                // here, whereas LoadReader's cast of the same 200 stores -56.
                                FType = Convert.ToSByte(value);
                                break; 
                            } 
                   	 	case "jbdm": 
                            {   
                                JBDM = Convert.ToString(value);
                                break; 
                            } 
                   	 	case "tipcontent": 
                            {   
                                TipContent = Convert.ToString(value);
                                break; 
                            } 
                   	 	case "fresult": 
                            {   
                                Fresult = Convert.ToString(value);
                                break; 
                            } 
                   	 	case "dyoption": 
                            {   
                                DYOption = Convert.ToSByte(value);
                                break; 
                            } 
                   	 	case "errorinfo": 
                            {   
                                ERRORINFO = Convert.ToString(value);
                                break; 
                            } 
                   	 	case "cellfield": 
                            {   
                                CELLField = Convert.ToString(value);
                                break; 
                            } 
                   	 	case "dqdm": 
                            {   
                                DQDM = Convert.ToString(value);
                                break; 
                            } 
                   	 	case "dqmc": 
                            {   
                                DQMC = Convert.ToString(value);
                                break; 
                            } 
                   	 	case "lsgxdm": 
                            {   
                                LSGXDM = Convert.ToInt16(value);
                                break; 
                            } 
                   	 	case "xxlbdm": 
                            {   
                                XXLBDM = Convert.ToInt16(value);
                                break; 
                            } 
                   	 	case "cxfldm": 
                            {   
                                CXFLDM = Convert.ToInt16(value);
                                break; 
                            } 

                    default:
                        break; 
                  } 
               }	 	 	
	         }
        }
       #endregion
  
       #region Methods 
       

		#region ICloneable Members
        public object Clone()
        {
            // Gives ICloneable the same copy DeepClone builds, typed as object.
            return DeepClone();
        }
		#endregion
  
		#region DeepClone 
		/// <summary>
        /// DeepClone
        /// </summary>
        public ModelValidtip DeepClone() 
        {
            // The initializer writes through the setters of an instance with no handlers, so every
            // one of the 20 fields is copied. Strings are shared, which is harmless because they
            // are immutable. Check and any event subscribers are not carried over.
            return new ModelValidtip()
			{
			DWDM = _DWDM,
			DWMC = _DWMC,
			ZXXCFXXLB = _ZXXCFXXLB,
			GJCF = _GJCF,
			Reserved = _Reserved,
			FormulaID = _FormulaID,
			DWOption = _DWOption,
			Formula = _Formula,
			FType = _FType,
			JBDM = _JBDM,
			TipContent = _TipContent,
			Fresult = _Fresult,
			DYOption = _DYOption,
			ERRORINFO = _ERRORINFO,
			CELLField = _CELLField,
			DQDM = _DQDM,
			DQMC = _DQMC,
			LSGXDM = _LSGXDM,
			XXLBDM = _XXLBDM,
			CXFLDM = _CXFLDM,
			};
        }
		#endregion
  
		#region LoadReader 
		private void LoadReader( DbDataReader reader)
		{
			// A null or closed reader returns without reading, leaving all fields at their
			// defaults.
			if( reader == null || reader.IsClosed )
			{

				
                return;

			}
				
			// Only the reader's current row is read, so the caller must already have moved onto a
			// row with Read.
			int colCount = reader.FieldCount;
			
			for(int i=0; i<colCount; ++i)
		    {
		    	// Null columns are skipped, so the field keeps its default. Other columns are
		    	// matched by lower-cased name, and unknown ones are ignored.
		    	if(reader.IsDBNull(i))
		    		continue;
			
			    switch( reader.GetName(i).ToLower() )
                {
                    case "dwdm":
                        {   
                            // Typed getters are used, so each column must hold the matching
                            // database type: strings here, Int32 for Reserved and DWOption, and
                            // Int16 for the short fields.
                            DWDM = reader.GetString(i);
                            break;
                        }
                    case "dwmc":
                        {   
                            DWMC = reader.GetString(i);
                            break;
                        }
                    case "zxxcfxxlb":
                        {   
                            ZXXCFXXLB = reader.GetInt16(i);
                            break;
                        }
                    case "gjcf":
                        {   
                            GJCF = reader.GetInt16(i);
                            break;
                        }
                    case "reserved":
                        {   
                            Reserved = reader.GetInt32(i);
                            break;
                        }
                    case "formulaid":
                        {   
                            FormulaID = reader.GetString(i);
                            break;
                        }
                    case "dwoption":
                        {   
                            DWOption = reader.GetInt32(i);
                            break;
                        }
                    case "formula":
                        {   
                            Formula = reader.GetString(i);
                            break;
                        }
                    case "ftype":
                        {   
                            // Read as Int16, then cast to sbyte in an unchecked context, keeping
                            // the low 8 bits: 5 stays 5, 200 becomes -56 and 300 becomes 44.
                            FType = (sbyte)reader.GetInt16(i);
                            break;
                        }
                    case "jbdm":
                        {   
                            JBDM = reader.GetString(i);
                            break;
                        }
                    case "tipcontent":
                        {   
                            TipContent = reader.GetString(i);
                            break;
                        }
                    case "fresult":
                        {   
                            Fresult = reader.GetString(i);
                            break;
                        }
                    case "dyoption":
                        {   
                            DYOption = (sbyte)reader.GetInt16(i);
                            break;
                        }
                    case "errorinfo":
                        {   
                            ERRORINFO = reader.GetString(i);
                            break;
                        }
                    case "cellfield":
                        {   
                            CELLField = reader.GetString(i);
                            break;
                        }
                    case "dqdm":
                        {   
                            DQDM = reader.GetString(i);
                            break;
                        }
                    case "dqmc":
                        {   
                            DQMC = reader.GetString(i);
                            break;
                        }
                    case "lsgxdm":
                        {   
                            LSGXDM = reader.GetInt16(i);
                            break;
                        }
                    case "xxlbdm":
                        {   
                            XXLBDM = reader.GetInt16(i);
                            break;
                        }
                    case "cxfldm":
                        {   
                            CXFLDM = reader.GetInt16(i);
                            break;
                        }
                    default:
                        break; 
                } 
			}
		}
		#endregion
   
		#region DataTableToList
				
        public static List<ModelValidtip> DataTableToList( DataTable table)
        {
            
            List<ModelValidtip> list = new List<ModelValidtip>();
            // A null table throws when Rows is read, and an empty table gives an empty list. Each
            // row becomes an object with only TipContent filled.
            for(int n=0; n<table.Rows.Count; n++)
            {
                list.Add( new ModelValidtip(table.Rows[n]) );
            }
            return list;
        }
		#endregion
   
		#region DataTableToObservableCollection
		
         public static ObservableCollection<ModelValidtip> DataTableToObservableCollection( DataTable table)
        {
            ObservableCollection<ModelValidtip> collection = new ObservableCollection<ModelValidtip>();
            for(int n=0; n<table.Rows.Count; n++)
            {
                // Items are built before anyone subscribes to their events, so no validation
                // applies while the collection is filled.
                collection.Add( new ModelValidtip(table.Rows[n]) );
            }
            return collection;
        }		
		#endregion

        #region  Row Method
 		/// <summary>
 		/// Called only from the DataRow constructor.
 		/// </summary>
 		private void LoadDataRow( DataRow row )
		{
			if( row == null )
				return;
			
			// Only TipContent is copied. The row must have a TipContent column or the DataRow
			// indexer throws ArgumentException, and a DBNull value leaves the field empty.
			this[  "TipContent" ] = row[  "TipContent" ];
		}
	    #endregion
        

        #region Notify
        private void Notify(string propertyName)
        {
            // Raised only when at least one handler is attached.
            if (PropertyChanged != null )
                PropertyChanged( this ,new PropertyChangedEventArgs(propertyName) );
        }
   
	
	    public static string[] Properties
	    {            
	        // Returns the shared static array itself, so a caller that writes into it changes the
	        // list for every instance.
	        get{ return _Properties; } 
	    }
	     #endregion
        
        #region Validate
        private bool Validate(string propertyName, object oldValue, object newValue)
        {
            // With several handlers attached, only the last handler's return value decides;
            // earlier ones run, but their results are discarded.
            if( PropertyValidate != null )
                return PropertyValidate(this, propertyName, oldValue, newValue);

            // With no handler, every value is accepted.
            return true;
        }

		
        /// <summary>
        /// Handlers receive the sender, the property name, the old value and the new value, in that
        /// order; returning false blocks the assignment.
        /// </summary>
        public event Func<object,string,object,object, bool> PropertyValidate;
        #endregion 

        
    #endregion
 }
}
