/*
 * Adds two view-model layers on ModelBase. ViewModelBase keeps per-property validation messages
 * for IDataErrorInfo in a dictionary whose keys ignore case, set and cleared through the indexer
 * or through SetDataError and ClearDataError. ViewModelBaseWithCommand adds relay commands that
 * forward their argument to events: StringArgCommand goes to StringArgCommandHandler and
 * RoutedEventCommand goes to RoutedEventCommandHandler. EventCommand is left for subclasses to
 * assign, as FormulaListViewModel does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Beldevo.Formula.View.ViewModel;
using GalaSoft.MvvmLight.Command;
using System.Windows;

namespace Beldevo.Formula.View.ViewModel
{
    /// <summary>
    /// ViewModel基类
    /// </summary>
    public class ViewModelBase : ModelBase, IDataErrorInfo
    {
        #region 数据校验

        /// <summary>
        /// 存储Error的Dictionary
        /// </summary>
        private Dictionary<string, string> ErrorDic;

        public ViewModelBase()
        {
            // OrdinalIgnoreCase makes "Name" and "name" share one entry.
            ErrorDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        private string _Error;
        public string Error
        {
            get
            {
                return _Error;
            }
        }

        /// <summary>
        /// WPF validation reads this for each property, and null means the property has no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (ErrorDic.ContainsKey(columnName))
                {
                    return ErrorDic[columnName];
                }
                return null;
            }
            set
            {
                // A non-empty message records an error, while null or empty removes any stored
                // one.
                if (!string.IsNullOrEmpty(value))
                {
                    SetDataError(columnName, value);
                    return;
                }
                ClearDataError(columnName);
            }


        }

        /// <summary>
        /// 设置Error数据
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="error"></param>
        public void SetDataError(string columnName, string error)
        {
            // An existing entry is overwritten, so each property keeps only its latest message.
            if (ErrorDic.ContainsKey(columnName))
            {
                ErrorDic[columnName] = error;
                return;
            }
            ErrorDic.Add(columnName, error);

        }

        /// <summary>
        /// 清除Error数据
        /// </summary>
        /// <param name="columnName"></param>
        public void ClearDataError(string columnName)
        {
            // Clearing a property that has no error does nothing.
            if (ErrorDic.ContainsKey(columnName))
            {
                ErrorDic.Remove(columnName);
            }
        }

        #endregion

    }



    /// <summary>
    /// ViewModel基类
    /// </summary>
    public class ViewModelBaseWithCommand : ViewModelBase
    {


        #region Command

        public event Action<string> StringArgCommandHandler;
        public event Action<RoutedEventArgs> RoutedEventCommandHandler;





        private RelayCommand<string> _StringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set
            {
                _StringArgCommand = value;
            }
        }

        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;
        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        {
            get { return _RoutedEventCommand; }
            set
            {
                _RoutedEventCommand = value;
            }
        }

        /// <summary>
        /// Not assigned in this class. Its setter raises a change notification, so a binding made
        /// before a subclass sets it still picks it up.
        /// </summary>
        private RelayCommand<EventArgs> _EventCommand;
        public RelayCommand<EventArgs> EventCommand
        {
            get { return _EventCommand; }
            set
            {
                _EventCommand = value;
                this.RaisePropertyChanged("EventCommand");
            }
        }

        /// <summary>
        /// The two forwarding commands are created here, before any subclass constructor body runs
        /// and subscribes to their events.
        /// </summary>
        public ViewModelBaseWithCommand()
        {

            //基础操作
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);


        }


        private void StringArgCommandExecute(string args)
        {
            // With no subscriber, the command has no effect.
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }

        }

        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            if (RoutedEventCommandHandler != null)
            {
                RoutedEventCommandHandler(e);
            }
        }


        #endregion

    }

}
