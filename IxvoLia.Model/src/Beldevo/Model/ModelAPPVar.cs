/*
 * Holds one key/value pair that can be loaded from a data reader or a DataRow and bound to a UI
 * through change notifications. Value passes through an optional PropertyValidate hook that may
 * reject the new value, then raises PropertyChanged; KeyName is a plain field. The reader and row
 * constructors fill fields before any handler can be attached, so loaded data always sticks. The
 * indexer maps case-insensitive column names onto the properties, and the row loader uses it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;

namespace Beldevo.Model
{
    /// <summary>
    /// ModelAPPVar
    /// </summary>
    [Serializable]
    public class ModelAPPVar : ICloneable, INotifyPropertyChanged
    {
        #region Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Column names in the order the indexer and loaders recognise them; Properties hands out
        /// this same array instance.
        /// </summary>
        private static string[] _Properties =
        {
			"KeyName",
			"Value"
		};

        private string _KeyName = string.Empty;

        private string _Value = string.Empty;
        #endregion

        #region Construction
        public ModelAPPVar()
        {
        }

        /// <summary>
        /// Assigns through the properties, but no handlers exist yet, so both values are kept as
        /// given.
        /// </summary>
        public ModelAPPVar( string __KeyName, string __Value )
        {
            KeyName = __KeyName;
            Value = __Value;
        }

        /// <summary>
        /// KeyName stays at its empty-string default.
        /// </summary>
        public ModelAPPVar( string __Value )
        {
            Value = __Value;
        }
        #endregion

        #region Reader/Row Construction
        public ModelAPPVar( DbDataReader reader )
            : this()
        {
            LoadReader( reader );
        }

        public ModelAPPVar( DataRow row )
            : this()
        {
            LoadDataRow( row );
        }
        #endregion

        #region Public Properties
        public string KeyName
        {
            get
            {
                return _KeyName;
            }
            set
            {

                _KeyName = value;

            }
        }
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                // A rejected value leaves _Value unchanged, yet the notification below is still
                // raised.
                if ( Validate( "Value", _Value, value ) )
                    _Value = value;

                Notify( "Value" );
            }
        }
        #endregion

        #region Indexer
        public object this[string PropertyName]
        {
            get
            {
                object retval = null;

                // Lower-casing makes lookups case-insensitive; a null name falls to the default
                // branch and yields null.
                PropertyName = PropertyName == null ? PropertyName : PropertyName.ToLower();

                switch ( PropertyName )
                {
                    case "keyname":
                        retval = _KeyName;
                        break;
                    case "value":
                        retval = _Value;
                        break;
                    default:
                        break;
                }

                return retval;
            }
            set
            {
                // Null and DBNull are ignored, so a database null leaves the property at its
                // current value instead of storing an empty string.
                if ( value != null && value != DBNull.Value )
                {
                    PropertyName = PropertyName == null ? PropertyName : PropertyName.ToLower();

                    switch ( PropertyName )
                    {
                        case "keyname":
                            {
                                KeyName = Convert.ToString( value );
                                break;
                            }
                        case "value":
                            {
                                Value = Convert.ToString( value );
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
            return DeepClone();
        }
        #endregion

        #region DeepClone
        /// <summary>
        /// DeepClone
        /// </summary>
        public ModelAPPVar DeepClone()
        {
            // The initializer sets the new object's properties before anyone subscribes, so the
            // copy carries none of the original's PropertyValidate or PropertyChanged handlers.
            return new ModelAPPVar()
            {
                KeyName = _KeyName,
                Value = _Value
            };
        }
        #endregion

        #region LoadReader
        private void LoadReader( DbDataReader reader )
        {
            // A null or closed reader leaves the object with its empty defaults instead of
            // throwing.
            if ( reader == null || reader.IsClosed )


                return;

            int colCount = reader.FieldCount;

            for ( int i = 0; i < colCount; ++i )
            {
                // Null columns are skipped, keeping the empty-string defaults. Other columns are
                // matched after lower-casing, and unknown ones are ignored.
                if ( reader.IsDBNull( i ) )
                    continue;

                switch ( reader.GetName( i ).ToLower() )
                {
                    case "keyname":
                        KeyName = reader.GetString( i );
                        break;
                    case "value":
                        Value = reader.GetString( i );
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region DataTableToList
        public static List<ModelAPPVar> DataTableToList( DataTable table )
        {

            List<ModelAPPVar> list = new List<ModelAPPVar>();
            // A null table throws when Rows is read; an empty table gives an empty list.
            for ( int n = 0; n < table.Rows.Count; n++ )
            {
                list.Add( new ModelAPPVar( table.Rows[n] ) );
            }
            return list;
        }
        #endregion

        #region DataTableToObservableCollection
        public static ObservableCollection<ModelAPPVar> DataTableToObservableCollection( DataTable table )
        {
            ObservableCollection<ModelAPPVar> collection = new ObservableCollection<ModelAPPVar>();
            for ( int n = 0; n < table.Rows.Count; n++ )
            {
                collection.Add( new ModelAPPVar( table.Rows[n] ) );
            }
            return collection;
        }
        #endregion

        #region  Row Method
        private void LoadDataRow( DataRow row )
        {
            if ( row == null )
                return;

            // The row must contain columns named KeyName and Value, or the DataRow indexer throws
            // ArgumentException.
            this["KeyName"] = row["KeyName"];
            this["Value"] = row["Value"];

        }
        #endregion

        #region Notify
        private void Notify( string propertyName )
        {
            if ( PropertyChanged != null )
                PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
        }

        public static string[] Properties
        {
            get
            {
                return _Properties;
            }
        }
        #endregion

        #region Validate
        private bool Validate( string propertyName, object oldValue, object newValue )
        {
            // With several handlers attached, the delegate call returns only the last handler's
            // result, so an earlier false can be overridden.
            if ( PropertyValidate != null )
                return PropertyValidate( this, propertyName, oldValue, newValue );

            return true;
        }

        public event Func<object, string, object, object, bool> PropertyValidate;
        #endregion

        #endregion
    }
}
