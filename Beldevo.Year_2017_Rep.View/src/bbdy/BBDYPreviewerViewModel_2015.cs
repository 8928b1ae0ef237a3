/*
 * Holds the bindable state of a preview screen: a collection view of items, the selected item and
 * a loading flag, and each setter raises a change notification through Notify. Setting
 * SelectedItem also forwards the new value to OnSelectedItemChangedHandler.
 */
using IxvoLia.ExcelSpliter;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Xps;
using IxvoLia.Configuration;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    public class BBDYPreviewerViewModel_2015 : ViewModelBaseWithCommand
    {
        public event Action<object> OnSelectedItemChangedHandler;

        private ListCollectionView _Source;
        public ListCollectionView Source
        {
            get { return _Source; }
            set
            {
                _Source = value;
                Notify("Source");
            }
        }

        private object _SelectedItem;
        public object SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                Notify("SelectedItem");
                // Runs after Notify on every assignment, even when the value is unchanged; with no
                // subscriber the setter only stores and notifies.
                if (OnSelectedItemChangedHandler != null) OnSelectedItemChangedHandler(value);
            }
        }

        private bool _LoadingVisible = false;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set { _LoadingVisible = value; Notify("LoadingVisible"); }
        }
    }
}
