/*
 * Holds the previewer's state: a grouped list view of printable items, the selected item and a
 * loading flag. Each setter stores the value and then raises a property change through Notify.
 * Setting SelectedItem also raises OnSelectedItemChangedHandler, and the window behind this view
 * model starts an export on that event.
 */
using IxvoLia.ExcelSpliter;
using IxvoLia.Unity;
using System;

namespace IxvoLia.View.bbdy
{
    public class BBDYPreviewerViewModel_2015 : ViewModelBaseWithCommand
    {
        System.Windows.Data.ListCollectionView _Source;

        public System.Windows.Data.ListCollectionView Source
        {
            get { return _Source; }
            set
            {
                _Source = value;
                Notify("Source");
            }
        }

        object _SelectedItem;
        public object SelectedItem
        {
            get
            {
                return _SelectedItem;
            }
            set
            {
                // The notification comes before the event, so bound views show the new selection
                // before the handler starts work. Both happen on every set, even when the value is
                // unchanged.
                _SelectedItem = value;
                Notify("SelectedItem");
                if (OnSelectedItemChangedHandler != null)
                {
                    OnSelectedItemChangedHandler(value);
                }
            }
        }

        bool _LoadingVisible;
        public bool LoadingVisible
        {
            get
            {
                return _LoadingVisible;
            }
            set
            {
                _LoadingVisible = value;
                Notify("LoadingVisible");
            }
        }

        /// <summary>
        /// Receives the new SelectedItem value; null is passed on as well.
        /// </summary>
        public event Action<object> OnSelectedItemChangedHandler;
    }
}
