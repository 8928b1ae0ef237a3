/*
 * Collects the fields for a new account record in an MDI child form bound to its own
 * AccountSetViewModel. The "dqdm" and "xxdm" commands open a region picker or a school picker in
 * the same container. Their double-click and OK callbacks write region and unit codes back into
 * the view model's Account. On OK the Account is deep-cloned, validated, completed, optionally
 * given an encrypted password, and inserted. The clone, carrying its new ID, then goes to
 * OnAccountCreatedHandler subscribers before the form closes. Focus on the radio buttons shows or
 * hides the school fields, and key-up in the code boxes refreshes the stored previous values.
 */
using Beldevo.Model;
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Unity;
using IxvoLia.View.dqdm;
using IxvoLia.View.SchoolCode;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using WPF.MDI;

namespace IxvoLia.View.AccountSets
{
    /// <summary>
    /// XjztWindowDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ZtglXjztWindowDialog_2015 : MdiChild
    {
        /// <summary>
        /// This instance is separate from the list window's view model; the list learns of a new
        /// record only through OnAccountCreatedHandler.
        /// </summary>
        private AccountSetViewModel _ZtglViewModel = new AccountSetViewModel();

        /// <summary>
        /// Raised after a successful insert with the clone that now carries its AccountID.
        /// </summary>
        public event Action<object, ModelAccountInfo> OnAccountCreatedHandler;

        public ZtglXjztWindowDialog_2015()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            this.DataContext = _ZtglViewModel;

            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild__Unloaded;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // The school type is the preselected choice each time the form loads.
            this.rdSchool.IsChecked = true;

            // Remove then add keeps one subscription across repeated Loaded events.
            _ZtglViewModel.StringArgCommandHandler -= new Action<string>(OnStringArgCommandHandler);
            _ZtglViewModel.StringArgCommandHandler += new Action<string>(OnStringArgCommandHandler);

            Title = "新建账套";

            // When no password is configured, the spacing row is zeroed and both password controls
            // are collapsed; otherwise the label height is 24 and the spacing is 10. btnOK checks
            // the same flag, so hidden controls are never validated.
            if(!CommentConfig.IsAddPasswordToAccount)
            {
                rowMargin.Height = new GridLength(0);
                lblPassword.Visibility = Visibility.Collapsed;
                PasswordCtrl.Visibility = Visibility.Collapsed;
            }
            else
            {
                lblPassword.Height = 24;
                rowMargin.Height = new GridLength(10);
            }
        }

        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                switch (args)
                {
                    case "dqdm"://地区代码
                        {
                            // An empty region code or "00" opens the region picker unfiltered with
                            // an empty string; any other code is passed to LoadData.
                            string _tempDqdms = string.Empty;
                            if (!string.IsNullOrEmpty(_ZtglViewModel.Account.DQDM)
                                && _ZtglViewModel.Account.DQDM != "00")//按dqdm查询
                            {
                                _tempDqdms = _ZtglViewModel.Account.DQDM;
                            }

                            // A double-click writes the chosen region code, or leaves it unchanged
                            // for a null model, and closes the picker in both cases.
                            Action<object, ModelRegionInfo> OnMouseDoubleClickHandler = (obj, model) =>
                            {
                                if (model != null)
                                {                            
                                    _ZtglViewModel.Account.DQDM = model.DQDM;
                                }

                                (obj as MdiChild).Close();
                            };
                            RegionCodeDialog dqdmSingle = new RegionCodeDialog();
                            dqdmSingle.IsModal = true;
                            dqdmSingle.OnMouseDoubleClickHandler += OnMouseDoubleClickHandler;
                            dqdmSingle.Width = 1000;
                            dqdmSingle.Height = 600;
                            dqdmSingle.LoadData(_tempDqdms, true);
                            // The handler is removed before it is added, on a dialog that was just
                            // created.
                            dqdmSingle.OnOKHandler -= dqdmSingle_OnSelectedHandler;
                            dqdmSingle.OnOKHandler += dqdmSingle_OnSelectedHandler;
                            Container.Children.Add(dqdmSingle);

                            // The current region code and name are saved as previous values right
                            // after the picker is added; the OK handler later clears
                            // ExistingDQDMS.
                            _ZtglViewModel.ExistingDQDMS = _ZtglViewModel.Account.DQDM;
                            _ZtglViewModel.ExistingDQMCS = _ZtglViewModel.Account.DQMC;
                        }
                        break;
                    case "xxdm":
                        {
                            string _tempDqdms = _ZtglViewModel.Account.DQDM;
                            // "00" is treated as no region filter, so the school picker receives
                            // an empty code then and the current region code otherwise on the
                            // LoadData call below.
                            if (!string.IsNullOrEmpty(_ZtglViewModel.Account.DQDM) && _ZtglViewModel.Account.DQDM == "00")
                            {
                                //不传参数
                                _tempDqdms = string.Empty;
                            }

                            Action<object, ModelSchoolInfo> OnMouseDoubleClickHandler = (obj, model) =>
                            {
                                // Choosing a school sets both the unit code and its region code,
                                // so the region follows the school.
                                _ZtglViewModel.Account.DWDM = model.XXDM;
                                _ZtglViewModel.Account.DQDM = model.DQDM;                                
                                (obj as MdiChild).Close();
                            };
                            xxdmsingle_2015 xxdmsingle = new xxdmsingle_2015();
                            xxdmsingle.Title = "学校代码管理";
                            xxdmsingle.IsModal = true;
                            xxdmsingle.Width = 1000;
                            xxdmsingle.Height = 600;
                            xxdmsingle.LoadData(_tempDqdms, true);
                            xxdmsingle.OnMouseDoubleClickHandler += OnMouseDoubleClickHandler;
                            xxdmsingle.OnOKHandler -= SchoolInfoOnOkHandler;
                            xxdmsingle.OnOKHandler += SchoolInfoOnOkHandler;
                            Container.Children.Add(xxdmsingle);

                            // Saves the view model's current school code and name as previous
                            // values once the picker is shown.
                            _ZtglViewModel.ExistingXXDM = _ZtglViewModel.SchoolCode;
                            _ZtglViewModel.ExistingXXMC = _ZtglViewModel.SchoolName;
                        }
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        void dqdmSingle_OnSelectedHandler(object obj, ModelRegionInfo arg2)
        {
            // Both values are cleared before the selection is examined, so a null selection clears
            // them too and only a non-null one sets DQDM.
            _ZtglViewModel.ExistingDQDMS = string.Empty;
            _ZtglViewModel.SchoolCode = string.Empty;
            if (arg2 == null)
            {
                return;
            }
            _ZtglViewModel.Account.DQDM = arg2.DQDM;
        }

        public void SchoolInfoOnOkHandler(object arg1, ModelSchoolInfo arg2)
        {
            // A null selection returns before anything is cleared, unlike the region OK handler.
            if (arg2 == null)
            {
                return;
            }
            _ZtglViewModel.ExistingXXDM = string.Empty;

            _ZtglViewModel.Account.DWDM = arg2.XXDM;
            _ZtglViewModel.Account.DQDM = arg2.DQDM;
        }

        /// <summary>
        /// 地区代码的键盘钩子事件
        /// </summary>
        private void tbdqdm_KeyUp(object sender, KeyEventArgs e)
        {
            if (_ZtglViewModel == null)
            {
                return;
            }
            // Typing in the region box saves the current region as the previous value and clears
            // the unit code and name, so any earlier school choice is dropped.
            _ZtglViewModel.ExistingDQDMS = _ZtglViewModel.RegionCode;
            _ZtglViewModel.ExistingDQMCS = _ZtglViewModel.RegionName;

            _ZtglViewModel.Account.DWDM = null;
            _ZtglViewModel.Account.DWMC = null;
        }

        /// <summary>
        /// 学校代码的键盘钩子时间
        /// </summary>
        private void tbxxdm_KeyUp(object sender, KeyEventArgs e)
        {
            if (_ZtglViewModel == null)
            {
                return;
            }
            // Typing in the school box only refreshes the saved region values; the unit code is
            // left as it is.
            _ZtglViewModel.ExistingDQDMS = _ZtglViewModel.RegionCode;
            _ZtglViewModel.ExistingDQMCS = _ZtglViewModel.RegionName;
        }
        private void MdiChild__Unloaded(object sender, RoutedEventArgs e)
        {

        }

        private void rdSchool_GotFocus(object sender, RoutedEventArgs e)
        {
            // The school type shows these five controls; the type itself is decided in btnOK from
            // IsDWUser.
            lblSchoolid.Visibility = Visibility.Visible;
            tbxxdm.Visibility = Visibility.Visible;
            btnSchoolid.Visibility = Visibility.Visible;
            lblSchoolName.Visibility = Visibility.Visible;
            txtSchoolName.Visibility = Visibility.Visible;

        }

        private void rdJYB_GotFocus(object sender, RoutedEventArgs e)
        {
            // The other type collapses the same five controls.
            lblSchoolid.Visibility = Visibility.Collapsed;
            tbxxdm.Visibility = Visibility.Collapsed;
            btnSchoolid.Visibility = Visibility.Collapsed;
            lblSchoolName.Visibility = Visibility.Collapsed;
            txtSchoolName.Visibility = Visibility.Collapsed;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The password is checked first, and only when passwords are configured.
            if (CommentConfig.IsAddPasswordToAccount && !PasswordCtrl.IsPasswordValid)
            {
                MessageBox.Show("密码最小长度为8位，最大长度为16位，且要包含大写字母、小写字母、数字和特殊字符", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Working on a deep clone keeps the Type, unit and password values added below out of
            // the Account bound to the form, and an early return leaves the form as it was typed.
            ModelAccountInfo _ModelZhangTao = this._ZtglViewModel.Account.DeepClone();
            if (string.IsNullOrEmpty(_ModelZhangTao.Name))
            {
                MessageBox.Show("需要填写账套名称", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            var _DAL = DALResolver.Instance.Resolve<IAccountDAL>();
            // The duplicate-name check matches the list window's rename check for the current
            // year.
            if(_DAL.Count(_ModelZhangTao.Name, UserContext.Instance.CurrentYear) > 0)
            {
                MessageBox.Show(string.Format("账套名称【{0}】重复", _ModelZhangTao.Name), "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Both the region code and the region name are required.
            if (string.IsNullOrEmpty(_ModelZhangTao.DQDM) || string.IsNullOrEmpty(_ModelZhangTao.DQMC))
            {
                MessageBox.Show("需要填写地区代码", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            
            //说明是学校
            _ModelZhangTao.Type = _ZtglViewModel.IsDWUser ? (sbyte)0 : (sbyte)1;//现在无法查询到其他类型，类型先只区分学校和地方

            if(_ZtglViewModel.IsDWUser)
            {
                // Only the school type requires a unit code and name.
                if (string.IsNullOrEmpty(_ModelZhangTao.DWDM) || string.IsNullOrEmpty(_ModelZhangTao.DWMC))
                {
                    MessageBox.Show("需要填写学校代码", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }

            // For the non-school type the unit code and name are copied from the region code and
            // name.
            if (!_ZtglViewModel.IsDWUser)
            {
                //系统使计算机单位代码=地区代码；单位名称=地区名称
                _ModelZhangTao.DWDM = _ModelZhangTao.DQDM;
                _ModelZhangTao.DWMC = _ModelZhangTao.DQMC;
            }

            _ModelZhangTao.UpdateTime = DateTime.Now;

            if (CommentConfig.IsAddPasswordToAccount)
            {
                // The password is encrypted with CryptSM4 and its key; without the setting, the
                // cloned Password is kept as it is.
                _ModelZhangTao.Password = CryptSM4.CryptEncode(PasswordCtrl.PassWord, CryptSM4.Key);
            }
            
            // Insert returns the new ID, which is stored on the clone before subscribers see it.
            var _ID = _DAL.Insert(_ModelZhangTao);

            _ModelZhangTao.AccountID = _ID;

            // With no subscribers the event is skipped.
            if(OnAccountCreatedHandler != null)
            {
                OnAccountCreatedHandler.Invoke(this, _ModelZhangTao);
            }

            MessageBox.Show(string.Format("账套【{0}】创建成功", _ModelZhangTao.Name), "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            
            this.Close();

            // The order is: event, message box, Close, then the new record is passed to
            // AssignZhangTaoExecute.
            _ZtglViewModel.AssignZhangTaoExecute(_ModelZhangTao);
        }

        private void tbxxdm_OnValueChangedHandler(object arg1, ModelSchoolInfo arg2, string arg3)
        {
            // A null school is ignored; otherwise the region code follows the chosen school.
            if (arg2 == null)
            {
                return;
            }

            _ZtglViewModel.Account.DQDM = arg2.DQDM;
        }
    }
}
