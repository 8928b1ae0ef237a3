/*
 * View model for a selection window. It holds a region code and name, a code and name pair called
 * LSGX, a memo text, and flags that enable or show parts of the view. Setting LSGXDM re-runs
 * isInpuMEMO and shows the memo input when both that code and SchoolLSGXDM are 12 or 22. Most
 * setters raise notifications through Notify. SchoolLSGXDM has no notification and is only read
 * during the check, so it must be set before LSGXDM for the check to see it.
 */
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    public class GJCFSelectWindowViewModel : ModelBase
    {
        private bool _DQDMEnable = true;
        public bool DQDMEnable
        {
            get { return _DQDMEnable; }
            set
            {
                _DQDMEnable = value;
                this.Notify("DQDMEnable");
            }
        }

        private bool _DQDMSelectorEnable = true;
        public bool DQDMSelectorEnable
        {
            get { return _DQDMSelectorEnable; }
            set
            {
                _DQDMSelectorEnable = value;
                this.Notify("DQDMSelectorEnable");
            }
        }

        private Visibility _MultiSelectDQDMVisible = Visibility.Collapsed;
        public Visibility MultiSelectDQDMVisible
        {
            get { return _MultiSelectDQDMVisible; }
            set
            {
                _MultiSelectDQDMVisible = value;
                this.Notify("MultiSelectDQDMVisible");
            }
        }


        /// <summary>
        /// Visibility of the memo input. It starts collapsed and is switched to visible by the
        /// LSGXDM setter.
        /// </summary>
        private Visibility _InpuMemo = Visibility.Collapsed;
        public Visibility InpuMemo
        {
            get { return _InpuMemo; }
            set
            {
                _InpuMemo = value;
                this.Notify("InpuMemo");
            }
        }

        private bool _MultiSelectSpecialDQDMIsSelected;
        public bool MultiSelectSpecialDQDMIsSelected
        {
            get { return _MultiSelectSpecialDQDMIsSelected; }
            set
            {
                _MultiSelectSpecialDQDMIsSelected = value;
                this.Notify("MultiSelectSpecialDQDMIsSelected");
            }
        }

        private string _DQDM;
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                this.Notify("DQDM");
            }
        }

        private string _DQMC;
        public string DQMC
        {
            get { return _DQMC; }
            set
            {
                _DQMC = value;
                this.Notify("DQMC");
            }
        }

        private string _LSGXDM;
        public string LSGXDM
        {
            get { return _LSGXDM; }
            set
            {
                _LSGXDM = value;
                this.Notify("LSGXDM");
                // This setter only ever shows the memo input. Nothing in this class sets it back
                // to Collapsed.
                if (this.isInpuMEMO() == true)
                {
                    InpuMemo = Visibility.Visible;
                }
            }
        }

        private string _LSGXMC;
        public string LSGXMC
        {
            get { return _LSGXMC; }
            set
            {
                _LSGXMC = value;
                this.Notify("LSGXMC");
            }
        }
        public bool isInpuMEMO()
        {
            if (string.IsNullOrEmpty(LSGXDM))
            {
                return false;
            }
            // LSGXDM must be numeric text within the short range, or short.Parse throws. Example:
            // school 22 with LSGXDM "12" gives true; school 12 with "21" gives false.
            short ls = short.Parse(LSGXDM);
            if (SchoolLSGXDM == 12 || SchoolLSGXDM == 22)
            {
                if (ls == 12 || ls == 22)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Read only by isInpuMEMO. It stays 0 until assigned, and 0 makes the check return false.
        /// </summary>
        private short _SchoolLSGXDM;
        public short SchoolLSGXDM
        {
            get { return _SchoolLSGXDM; }
            set { _SchoolLSGXDM = value; }
        }

        /// <summary>
        /// This class never creates the command, so it stays null until something assigns it.
        /// </summary>
        private RelayCommand<string> _CommandStringArg;
        public RelayCommand<string> CommandStringArg
        {
            get { return _CommandStringArg; }
            set { _CommandStringArg = value; }
        }
        public string _MEMO;
        public string MEMO
        {
            get { return _MEMO; }
            set
            {
                _MEMO = value;
                this.Notify("MEMO");
            }
        }
    }
}
