/*
 * Holds the state behind a previewer view: a bound list, the selected item and a loading flag.
 * Each property setter stores its value and raises a change notification through Notify. Setting
 * SelectedItem also passes the new value to any subscribers of OnSelectedItemChangedHandler.
 */
using Beldevo.Common;
using Beldevo.Model;
using Beldevo.Configuration;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Module2015.bbdy
{
    public class BBDYPreviewerViewModel_2015 : ViewModelBaseWithCommand
    {
        public BBDYPreviewerViewModel_2015()
        {
            // Assigns the field, not the property, so no change notification is raised during
            // construction.
            _LoadingVisible = false;
        }

        /// <summary>
        /// This delegate backs the event's custom add and remove accessors, and only the
        /// SelectedItem setter invokes it.
        /// </summary>
        private Action<object> _OnSelectedItemChangedHandler;
        public event Action<object> OnSelectedItemChangedHandler
        {
            add { _OnSelectedItemChangedHandler += value; }
            remove { _OnSelectedItemChangedHandler -= value; }
        }

        private IList _Source;
        public IList Source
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
                // The delegate is null when no one has subscribed. Subscribers run after Notify,
                // so bindings already see the new value. With no equality check, setting the same
                // object again still notifies and calls the subscribers.
                if (_OnSelectedItemChangedHandler != null)
                {
                    _OnSelectedItemChangedHandler(value);
                }
            }
        }

        private bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set { _LoadingVisible = value; Notify("LoadingVisible"); }
        }
    }
}
