/*
 * Holds one table entry's settings (a mapping name, a report name, a number and a GJCF flag with
 * its option) as plain properties whose setters only store the value.
 */
namespace IxvoLia.JTableLibUnity
{
    using System.ComponentModel;

    public class JTableCollectionItem : INotifyPropertyChanged
    {
        private string _MappingName;
        private string _ReportName;
        private bool _GJCFController;
        private GJCFOptions _GJCFOption;
        private int _ZxxcfNum;

        /// <summary>
        /// Declared for INotifyPropertyChanged but raised nowhere in this class, so a listener is
        /// not told when a property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public string MappingName
        {
            get
            {
                return this._MappingName;
            }
            set
            {
                this._MappingName = value;
            }
        }

        public string ReportName
        {
            get
            {
                return this._ReportName;
            }
            set
            {
                this._ReportName = value;
            }
        }

        /// <summary>
        /// No range is enforced, and any int is stored as given.
        /// </summary>
        public int ZxxcfNum
        {
            get
            {
                return this._ZxxcfNum;
            }
            set
            {
                this._ZxxcfNum = value;
            }
        }

        public bool GJCFController
        {
            get
            {
                return this._GJCFController;
            }
            set
            {
                this._GJCFController = value;
            }
        }

        /// <summary>
        /// GJCFOption is stored apart from GJCFController, and nothing here ties one to the other.
        /// </summary>
        public GJCFOptions GJCFOption
        {
            get
            {
                return this._GJCFOption;
            }
            set
            {
                this._GJCFOption = value;
            }
        }
    }
}
