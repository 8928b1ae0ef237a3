/*
 * Event data that carries a setting item and the control showing it. JTableViewModelBase fills it
 * when the selection changes: jTablebase is the selected control, and jTable is either that
 * control or, for a JTableSpliter, its selected inner table. Both stay null when no control
 * matches.
 */
namespace IxvoLia.JTableLib.Common
{
    using IxvoLia.JTableLibUnity.Model;
    using log4net;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public class JTableSettingItemArgs : EventArgs
    {
        private JTable _jTable;
        private IJTableBase _jTablebase;
        private JTableSettingItem _SettingItem;

        public JTable jTable
        {
            get { return _jTable; }
            set { _jTable = value; }
        }

        public IJTableBase jTablebase
        {
            get { return _jTablebase; }
            set { _jTablebase = value; }
        }

        public JTableSettingItem SettingItem
        {
            get { return _SettingItem; }
            set { _SettingItem = value; }
        }
    }
}
