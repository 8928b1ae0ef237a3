/*
 * Holds a previewer's bindable list, its current selection and its loading-overlay flag. Setting
 * SelectedItem raises the property notification and then calls any OnSelectedItemChangedHandler
 * subscribers with the new value.
 */
using System;
using System.Collections;

// Written for 004 from the 041 twin (IxvoLia.View.bbdy.BBDYEmptyPreviewerViewModel_2015): the list, selection and
// loading state of the empty-report previewer.
namespace Beldevo.Year_2017_Rep.View.bbdy
{
    public class BBDYEmptyPreviewerViewModel_2015 : ViewModelBaseWithCommand
    {
        private IList _Source;

        public IList Source
        {
            get { return _Source; }
            set { _Source = value; Notify("Source"); }
        }
        private object _SelectedItem;

        public object SelectedItem
        {
            get { return _SelectedItem; }
            set { _SelectedItem = value; Notify("SelectedItem");
            // Runs on every assignment, even when the value is unchanged or null. Subscribers
            // therefore see repeated and empty selections too.
            if (OnSelectedItemChangedHandler != null)
            {
                OnSelectedItemChangedHandler(value);
            }
            }
        }
        /// <summary>
        /// 选中项改变
        /// </summary>
        public event Action<object> OnSelectedItemChangedHandler;
        /// <summary>
        /// 加载动画可见性
        /// </summary>
        private bool _LoadingVisible;
        /// <summary>
        /// 加载动画可见性
        /// </summary>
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
    }
}
