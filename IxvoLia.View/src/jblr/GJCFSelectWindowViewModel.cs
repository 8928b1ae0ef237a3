/*
 * Holds the bindable state of the funding-source selection window: the chosen region and
 * department codes and names, enable and visibility flags for the region controls, and the command
 * the window routes its buttons through. Every property setter except CommandStringArg's calls
 * Notify with the property's name on each assignment, even when the value is unchanged. The window
 * listens for MultiSelectSpecialDQDMIsSelected and rewrites DQDM in response.
 */
using IxvoLia.Common;
using IxvoLia.DataAccess.Lsgxdm;
using IxvoLia.DataAccess.ValidTip;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Command;
using System.Windows;

namespace IxvoLia.View.jblr
{
    public class GJCFSelectWindowViewModel : ModelBase
    {
        /// <summary>
        /// Both region controls start enabled and the multi-select option starts collapsed; nothing
        /// in this class changes them afterwards.
        /// </summary>
        private bool _DQDMEnable = true;

        public bool DQDMEnable
        {
            get { return _DQDMEnable; }
            set
            {
                _DQDMEnable = value;
                Notify("DQDMEnable");
            }
        }

        private bool _DQDMSelectorEnable = true;

        public bool DQDMSelectorEnable
        {
            get { return _DQDMSelectorEnable; }
            set
            {
                _DQDMSelectorEnable = value;
                Notify("DQDMSelectorEnable");
            }
        }

        private Visibility _MultiSelectDQDMVisible = Visibility.Collapsed;

        public Visibility MultiSelectDQDMVisible
        {
            get { return _MultiSelectDQDMVisible; }
            set
            {
                _MultiSelectDQDMVisible = value;
                Notify("MultiSelectDQDMVisible");
            }
        }

        private bool _MultiSelectSpecialDQDMIsSelected;

        public bool MultiSelectSpecialDQDMIsSelected
        {
            get { return _MultiSelectSpecialDQDMIsSelected; }
            set
            {
                _MultiSelectSpecialDQDMIsSelected = value;
                Notify("MultiSelectSpecialDQDMIsSelected");
            }
        }

        /// <summary>
        /// Written by the region picker, by the special multi-select toggle and by
        /// GJCFContainFilter.Filter, so its value after "ok" may differ from what the user picked.
        /// </summary>
        private string _DQDM;

        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                Notify("DQDM");
            }
        }

        private string _DQMC;

        public string DQMC
        {
            get { return _DQMC; }
            set
            {
                _DQMC = value;
                Notify("DQMC");
            }
        }

        /// <summary>
        /// Kept as text because the picker writes model.LSGXDM.ToString() into it, and the window
        /// parses it back to short when raising its event.
        /// </summary>
        private string _LSGXDM;

        public string LSGXDM
        {
            get { return _LSGXDM; }
            set
            {
                _LSGXDM = value;
                Notify("LSGXDM");
            }
        }

        private string _LSGXMC;

        public string LSGXMC
        {
            get { return _LSGXMC; }
            set
            {
                _LSGXMC = value;
                Notify("LSGXMC");
            }
        }


        /// <summary>
        /// Assigned once by the window before it becomes the DataContext. The setter raises no
        /// notification, so replacing the command later would not reach existing bindings.
        /// </summary>
        private RelayCommand<string> _CommandStringArg;

        public RelayCommand<string> CommandStringArg
        {
            get
            {
                return _CommandStringArg;
            }
            set
            {
                _CommandStringArg = value;
            }
        }
    }
}
