/*
 * Holds bindable state for a selection window: region code and name (DQDM, DQMC), LSGXDM and
 * LSGXMC, and flags that enable the selectors and show the multi-select option. Each property
 * setter stores its value and then raises Notify with the property's name, so bound controls
 * refresh. CommandStringArg is the only property whose setter raises nothing.
 */
using Beldevo.Configuration;
using Beldevo.Model.Enums;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Threading;

namespace Beldevo.Module2015.jblr
{
    public class GJCFSelectWindowViewModel : ModelBase
    {
        private bool _MultiSelectSpecialDQDMIsSelected = false;
        /// <summary>
        /// The string passed to Notify must match the property name exactly; renaming a property
        /// without changing the string stops the binding from updating.
        /// </summary>
        public bool DQDMEnable
        {
            get { return _DQDMEnable; }
            set { _DQDMEnable = value; Notify("DQDMEnable"); }
        }

        public bool DQDMSelectorEnable
        {
            get { return _DQDMSelectorEnable; }
            set { _DQDMSelectorEnable = value; Notify("DQDMSelectorEnable"); }
        }
        /// <summary>
        /// Controls whether the multi-select option is visible at all. It starts Collapsed, which
        /// takes no layout space, unlike Hidden.
        /// </summary>
        public Visibility MultiSelectDQDMVisible
        {
            get { return _MultiSelectDQDMVisible; }
            set { _MultiSelectDQDMVisible = value; Notify("MultiSelectDQDMVisible"); }
        }

        public bool MultiSelectSpecialDQDMIsSelected
        {
            get { return _MultiSelectSpecialDQDMIsSelected; }
            set { _MultiSelectSpecialDQDMIsSelected = value; Notify("MultiSelectSpecialDQDMIsSelected"); }
        }
        private string _DQDM = null;
        public string DQDM
        {
            get { return _DQDM; }
            set { _DQDM = value; Notify("DQDM"); }
        }
        private string _DQMC = null;
        public string DQMC
        {
            get { return _DQMC; }
            set { _DQMC = value; Notify("DQMC"); }
        }
        private string _LSGXDM = null;
        public string LSGXDM
        {
            get { return _LSGXDM; }
            set { _LSGXDM = value; Notify("LSGXDM"); }
        }
        private string _LSGXMC = null;
        public string LSGXMC
        {
            get { return _LSGXMC; }
            set { _LSGXMC = value; Notify("LSGXMC"); }
        }

        /// <summary>
        /// Both selectors start enabled and the multi-select option starts collapsed until a caller
        /// changes them.
        /// </summary>
        private bool _DQDMEnable = true;
        private bool _DQDMSelectorEnable = true;
        private Visibility _MultiSelectDQDMVisible = Visibility.Collapsed;
        /// <summary>
        /// Raises no change notification, so it must be assigned before any binding reads it.
        /// </summary>
        private RelayCommand<string> _CommandStringArg;
        public RelayCommand<string> CommandStringArg
        {
            get { return _CommandStringArg; }
            set { _CommandStringArg = value; }
        }

      
    }
}
