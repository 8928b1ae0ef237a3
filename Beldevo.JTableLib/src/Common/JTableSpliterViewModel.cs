/*
 * View model for split tables. It shows its menu only when more than one item is present, and it
 * exposes a delete command and a string command for binding. The constructor subscribes to
 * Items.CollectionChanged, so Items must already exist once the base constructor has run.
 * MenuVisible is recomputed on every collection change and raises change notification. The two
 * commands start unassigned and are set from outside.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Collections.Specialized;

namespace Beldevo.JTableLib.Common
{
    public class JTableSpliterViewModel : JTableViewModelBase
    {
        public JTableSpliterViewModel(Panel jTableOuter)
            : base(jTableOuter)
        {
            Items.CollectionChanged += new NotifyCollectionChangedEventHandler(Items_CollectionChanged);
        }
           
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if(Items != null)
            {
                // For example, with 0 or 1 item the menu is collapsed, and with 2 or more it is
                // visible.
                MenuVisible = Items.Count <= 1 ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                MenuVisible = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// 删除国际采风的JTable
        /// </summary>
        private RelayCommand<JTableSettingItem> _DeleteGJCFCommand;
        /// <summary>
        /// 删除国际采风的JTable
        /// </summary>
        public RelayCommand<JTableSettingItem> DeleteGJCFCommand
        {
            // The setter raises no notification, so the command must be assigned before a binding
            // reads it.
            get { return _DeleteGJCFCommand; }
            set { _DeleteGJCFCommand = value; }
        }

        /// <summary>
        /// Until the first collection change, this field keeps Visibility's default of Visible,
        /// even when only one item exists.
        /// </summary>
        private Visibility _MenuVisible;
        /// <summary>
        /// 菜单栏
        /// </summary>
        public Visibility MenuVisible
        {
            get { return _MenuVisible; }
            set { 
                _MenuVisible = value;
                this.Notify("MenuVisible");
            }
        }

        private RelayCommand<string> _CommandStringArg;
        /// <summary>
        /// 执行命令
        /// </summary>
        public RelayCommand<string> CommandStringArg
        {
            get { return _CommandStringArg; }
            set { _CommandStringArg = value; }
        }
    }
}
