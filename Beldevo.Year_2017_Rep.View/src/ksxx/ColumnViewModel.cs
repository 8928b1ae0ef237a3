/*
 * Wraps one grid column for a selectable list. IsSelected and ColumnHeader raise PropertyChanged
 * only when their value actually changes. Column holds the grid column itself and raises no
 * notification.
 */
using System.ComponentModel;
using DevExpress.Xpf.Grid;

namespace Beldevo.Year_2017_Rep.View.ksxx
{
    public class ColumnViewModel : INotifyPropertyChanged
    {

        private bool isSelected;
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    this.notify("IsSelected");
                }
            }
        }

        private string columnHeader;
        public string ColumnHeader
        {
            get
            {
                return this.columnHeader;
            }
            set
            {
                // The ordinal comparison treats case as significant and accepts null on either
                // side, so setting null while the header is already null raises nothing.
                if (string.CompareOrdinal(this.columnHeader, value) != 0)
                {
                    this.columnHeader = value;
                    this.notify("ColumnHeader");
                }
            }
        }

        public GridColumn Column
        {
            get;
            set;
        }

        private void notify(string propertyName)
        {
            // The check lets a property change happen before any view subscribes without throwing.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }

}
