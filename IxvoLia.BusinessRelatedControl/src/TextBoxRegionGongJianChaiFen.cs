/*
 * A WPF user control that checks a region code held in DQDM, looks up the region's name into DQMC,
 * and reports errors through IDataErrorInfo. A change of DefaultDQDM copies the new value into
 * DQDM. Each change of DQDM then runs SetDQDM, which clears the name, notifies subscribers,
 * validates the format against the current default, and on success queries the resolved region
 * data layer. Error text for the key DQDM sits in a case-insensitive dictionary shared by the
 * indexer, SetDataError and ClearDataError, and ErrorInfo reads it back.
 */
using IxvoLia.Common.Validation;
using Beldevo.Year_2017_Rep.Common.Validation;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Region;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;


namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// TextBoxRegionGongJianChaiFen.xaml 的交互逻辑
    /// </summary>
    public partial class TextBoxRegionGongJianChaiFen : UserControl, System.ComponentModel.IDataErrorInfo
    {

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(TextBoxRegionGongJianChaiFen), new UIPropertyMetadata(false));
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Passed to the region lookup. It is read only at lookup time, so changing it on its own
        /// does not re-run the lookup.
        /// </summary>
        public static readonly DependencyProperty IsGlobalProperty = DependencyProperty.Register("IsGlobal", typeof(bool), typeof(TextBoxRegionGongJianChaiFen), new UIPropertyMetadata(false));
        public bool IsGlobal
        {
            get { return (bool)GetValue(IsGlobalProperty); }
            set { SetValue(IsGlobalProperty, value); }
        }


        /// <summary>
        /// Its callback pushes each new default into DQDM, so setting a default also selects it and
        /// triggers validation and lookup.
        /// </summary>
        public static readonly DependencyProperty DefaultDQDMProperty = DependencyProperty.Register("DefaultDQDM", typeof(string), typeof(TextBoxRegionGongJianChaiFen), new UIPropertyMetadata(string.Empty, DefaltDQDMPropertyChanged));
        public string DefaultDQDM
        {
            get { return (string)GetValue(DefaultDQDMProperty); }
            set { SetValue(DefaultDQDMProperty, value); }
        }

        /// <summary>
        /// A null default is ignored and DQDM keeps its value. A non-null default replaces whatever
        /// code is current.
        /// </summary>
        private static void DefaltDQDMPropertyChanged(DependencyObject dobject, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                ((TextBoxRegionGongJianChaiFen)dobject).DQDM = e.NewValue.ToString();
            }
        }

        public static readonly DependencyProperty DQMCProperty = DependencyProperty.Register("DQMC", typeof(string), typeof(TextBoxRegionGongJianChaiFen), new UIPropertyMetadata(string.Empty));
        public string DQMC
        {
            get { return (string)GetValue(DQMCProperty); }
            set { SetValue(DQMCProperty, value); }
        }

        public static readonly DependencyProperty SuspendValidationProperty = DependencyProperty.Register("SuspendValidation", typeof(bool), typeof(TextBoxRegionGongJianChaiFen), new UIPropertyMetadata(false));
        public bool SuspendValidation
        {
            get { return (bool)GetValue(SuspendValidationProperty); }
            set { SetValue(SuspendValidationProperty, value); }
        }


        /// <summary>
        /// WPF runs DQDMPropertyChanged only when the value actually changes, so assigning the same
        /// code twice validates it once.
        /// </summary>
        public static readonly DependencyProperty DQDMProperty = DependencyProperty.Register("DQDM", typeof(string), typeof(TextBoxRegionGongJianChaiFen), new UIPropertyMetadata(string.Empty, DQDMPropertyChanged));
        public string DQDM
        {
            get { return (string)GetValue(DQDMProperty); }
            set { SetValue(DQDMProperty, value); }
        }

        public TextBoxRegionGongJianChaiFen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the single error key this control uses. It is null when the code is valid or
        /// empty.
        /// </summary>
        public string ErrorInfo
        {
            get { return this["DQDM"]; }
        }

        /// <summary>
        /// Keys compare case-insensitively, so "dqdm" and "DQDM" share one entry.
        /// </summary>
        Dictionary<string, string> ErrorDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Created on first use and kept. Its DQDM is refreshed from DefaultDQDM before every
        /// check.
        /// </summary>
        private RegionCodeValidation dqdmValidation;

        private void SetDQDM(string value)
        {
            // While validation is suspended nothing changes. DQMC, subscribers and any existing
            // error all stay as they were, unlike the other control, which drops its error in this
            // case.
            if (SuspendValidation)
            {
                return;
            }
            // Clearing the name first means a rejected code never shows the previous region's
            // name.
            DQMC = string.Empty;
            ValueChangedExecute(null, DQMC);
            // An empty code is not an error; it only clears the name and any message.
            if (string.IsNullOrEmpty(value))
            {
                this["DQDM"] = null;
                return;
            }
            var data = value;
            if (dqdmValidation == null)
            {
                dqdmValidation = new RegionCodeValidation();
            }
            // The validator receives the current default on every call, so a change of DefaultDQDM
            // affects the next check.
            dqdmValidation.DQDM = DefaultDQDM;
            if (!dqdmValidation.Validate(data))
            {
                // On a format failure no lookup runs, so DQMC stays empty and the validator's
                // message is stored.
                SetDataError("DQDM", dqdmValidation.Message);
            }
            else
            {
                ClearDataError("DQDM");
                SetDQMC(data);
            }
        }

        /// <summary>
        /// Each check first raises this with a null region and an empty name. A lookup then raises
        /// it again, either with the found region or, when none is found, a second time with null.
        /// </summary>
        public event Action<object, ModelRegionInfo, string> OnValueChangedHandler;
        private void ValueChangedExecute(ModelRegionInfo info, string dqmc)
        {
            if (OnValueChangedHandler != null)
            {
                OnValueChangedHandler(this, info, dqmc);
            }
        }

        /// <summary>
        /// Maps a null new value to an empty string, so a cleared binding is handled the same way
        /// as an empty code.
        /// </summary>
        private static void DQDMPropertyChanged(DependencyObject dobject, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                ((TextBoxRegionGongJianChaiFen)dobject).SetDQDM(string.Empty);
            }
            else
            {
                ((TextBoxRegionGongJianChaiFen)dobject).SetDQDM(e.NewValue.ToString());
            }
        }

        private void SetDQMC(string dqdm)
        {
            // The resolved data layer is used directly, with no null check, so an IDALRegion
            // implementation has to be registered.
            var dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            ModelRegionInfo region = dalRegion.Select(dqdm, IsGlobal, "regionfeitongji", string.Empty);
            if (region != null)
            {
                DQMC = region.DQMC;
                ClearDataError("DQDM");
                ValueChangedExecute(region, DQMC);
            }
            else
            {
                DQMC = string.Empty;
                // A well-formed code with no stored region gets this fixed message, which
                // ErrorInfo then returns.
                SetDataError("DQDM", "地区代码错误");
                ValueChangedExecute(null, DQMC);
            }
        }

        /// <summary>
        /// The object-level error is always empty; errors are reported per property through the
        /// indexer.
        /// </summary>
        public string Error
        {
            get
            {
                return string.Empty;
            }
        }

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
                // Setting null or an empty string removes the entry, so the getter returns null,
                // which WPF reads as no error.
                if (!string.IsNullOrEmpty(value))
                {
                    SetDataError(columnName, value);
                    return;
                }
                ClearDataError(columnName);
            }
        }

        /// <summary>
        /// Adds or overwrites, so at most one message is kept per column.
        /// </summary>
        public void SetDataError(string columnName, string error)
        {
            if (ErrorDic.ContainsKey(columnName))
            {
                ErrorDic[columnName] = error;
            }
            else
            {
                ErrorDic.Add(columnName, error);
            }
        }

        /// <summary>
        /// Removing a key that is not present does nothing.
        /// </summary>
        public void ClearDataError(string columnName)
        {
            if (ErrorDic.ContainsKey(columnName))
            {
                ErrorDic.Remove(columnName);
            }
        }
    }
}
