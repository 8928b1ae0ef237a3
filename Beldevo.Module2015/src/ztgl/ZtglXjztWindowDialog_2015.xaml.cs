/*
 * Runs a modal MDI dialog that creates a new account from the fields bound to a shared view model.
 * On load it listens for string commands from that view model: "dqdm" opens a region picker and
 * "xxdm" opens a school picker. Either picker writes the chosen codes back into the view model's
 * Account through double-click or OK callbacks. The OK button validates a deep copy of that
 * Account, inserts it through the resolved account DAL, raises OnAccountCreatedHandler with the
 * stored copy, and then closes.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Account;
using IxvoLia.Model.Account;
using Beldevo.Model._2015;
using Beldevo.Module2015.Region;
using Beldevo.Module2015.SchoolCode;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPF.MDI;

namespace Beldevo.Module2015.ztgl
{
    /// <summary>
    /// ztglxjztwindowdialog_2015.xaml 的交互逻辑
    /// </summary>
    public partial class ZtglXjztWindowDialog_2015 : MdiChild
    {
        #region 事件
        /// <summary>
        /// Raised only after a successful insert, with this dialog as sender and the copied
        /// account, which by then carries its new AccountID.
        /// </summary>
        public event System.Action<object, ModelAccountInfo> OnAccountCreatedHandler;
        #endregion

        #region 字段
        /// <summary>
        /// Shared state for the whole dialog: it is the DataContext for the XAML bindings, and
        /// every handler reads or writes its Account, so picker results show up in the bound
        /// fields.
        /// </summary>
        private ZtglViewModel_2015 _ZtglViewModel = new ZtglViewModel_2015();
        #endregion

        #region 构造函数
        public ZtglXjztWindowDialog_2015()
        {
            InitializeComponent();
            Init();
        }
        #endregion

        #region
        private void Init()
        {
            // The DataContext is set here, but the command subscription waits for Loaded.
            this.DataContext = _ZtglViewModel;
            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild__Unloaded);
        }
        #endregion

        #region 事件
        /// <summary>
        /// Loaded can fire again if the element is reloaded. Removing the handler before adding it
        /// keeps one subscription, so each command opens one picker rather than several.
        /// </summary>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            rdSchool.IsChecked = true;
            //删除以前所有的绑定事件
            _ZtglViewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            //绑定命令
            _ZtglViewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            base.Title = "新建账套";
        }

        /// <summary>
        /// Dispatches on the command string sent by the view model, and any other string does
        /// nothing. The catch rethrows unchanged, so exceptions still reach the caller.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                switch (args)
                {
                    //地区代码
                    case "dqdm":
                        //查询地区代码
                        string dqdm = string.Empty;
                        System.Action<object, ModelRegionInfo> onSelectedAction;
                        
                        // A null, empty or "00" region is passed to the picker as an empty string;
                        // any other code is passed through as it is.
                        if (!string.IsNullOrEmpty(_ZtglViewModel.Account.DQDM) && _ZtglViewModel.Account.DQDM != "00")
                        {
                            dqdm = _ZtglViewModel.Account.DQDM;
                        }
                        // The double-click path writes the region only when a row was hit, but it
                        // closes the picker either way. It assumes the sender is an MdiChild.
                        onSelectedAction = (obj, model) =>
                            {
                                if (model != null)
                                {
                                    _ZtglViewModel.Account.DQDM = model.DQDM;
                                }
                                (obj as MdiChild).Close();
                            };
                        RegionSelectDialog mdiDQdm = new RegionSelectDialog();
                        mdiDQdm.IsModal = true;
                        mdiDQdm.OnMouseDoubleClickHandler += onSelectedAction;
                        mdiDQdm.Width = 1000;
                        mdiDQdm.Height = 600;
                        mdiDQdm.LoadData(dqdm, true);
                        // The OK path is routed to dqdmSingle_OnSelectedHandler, which does not
                        // close the picker itself.
                        mdiDQdm.OnOKHandler -= dqdmSingle_OnSelectedHandler;
                        mdiDQdm.OnOKHandler += dqdmSingle_OnSelectedHandler;
                        // Adding the picker to the container does not wait for a choice, so the
                        // snapshot on the next two lines holds the values from before any
                        // selection.
                        base.Container.Children.Add(mdiDQdm);
                        _ZtglViewModel.ExistingDQDMS = _ZtglViewModel.Account.DQDM;
                        _ZtglViewModel.ExistingDQMCS = _ZtglViewModel.Account.DQMC;
                        break;
                    //学校代码
                    case "xxdm":
                        //查询学校信息
                        string xxdm = _ZtglViewModel.Account.DQDM;
                        // Here "00" becomes an empty filter, while an empty region stays empty, so
                        // both give the same result. Any other code is used as the filter.
                        if (!string.IsNullOrEmpty(_ZtglViewModel.Account.DQDM) && _ZtglViewModel.Account.DQDM == "00")
                        {
                            xxdm = string.Empty;
                        }

                        // Picking a school copies both its school code and its region into
                        // Account, so the account's region follows the chosen school. The picker
                        // is then closed.
                        System.Action<object, ModelSchoolInfo> onSchoolSelectedAction = (obj, model) =>
                            {
                                _ZtglViewModel.Account.DWDM = model.XXDM;
                                _ZtglViewModel.Account.DQDM = model.DQDM;

                                (obj as MdiChild).Close();
                            };
                        SchoolCodeSingleDialog mdiXXDM = new SchoolCodeSingleDialog();
                        mdiXXDM.Title = "学校代码管理";
                        mdiXXDM.IsModal = true;
                        mdiXXDM.Width = 1000;
                        mdiXXDM.Height = 600;
                        // The school list is filtered by the region currently entered, none for
                        // "00". It may be empty.
                        mdiXXDM.LoadData(xxdm, true);
                        mdiXXDM.OnMouseDoubleClickHandler += onSchoolSelectedAction;
                        mdiXXDM.OnOKHandler -= SchoolInfoOnOkHandler;
                        mdiXXDM.OnOKHandler += SchoolInfoOnOkHandler;
                        base.Container.Children.Add(mdiXXDM);
                        // This snapshot is read from the view model's own XXDM and XXMC, not from
                        // Account.
                        _ZtglViewModel.ExistingXXDM = _ZtglViewModel.XXDM;
                        _ZtglViewModel.ExistingXXMC = _ZtglViewModel.XXMC;
                        break;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// ExistingDQDMS and XXDM are cleared before the null check, so an OK with nothing selected
        /// still resets them.
        /// </summary>
        private void dqdmSingle_OnSelectedHandler(object obj, ModelRegionInfo arg2)
        {
            _ZtglViewModel.ExistingDQDMS = string.Empty;
            _ZtglViewModel.XXDM = string.Empty;
            if (arg2 == null)
            {
                return;
            }

            _ZtglViewModel.Account.DQDM = arg2.DQDM;
        }

        /// <summary>
        /// A null school returns before anything changes. Otherwise it clears ExistingXXDM and sets
        /// both the school code and the region from the selection.
        /// </summary>
        public void SchoolInfoOnOkHandler(object arg1, ModelSchoolInfo arg2)
        {
            if (arg2 == null)
            {
                return;
            }
            _ZtglViewModel.ExistingXXDM = string.Empty;
            _ZtglViewModel.Account.DWDM = arg2.XXDM;
            _ZtglViewModel.Account.DQDM = arg2.DQDM;
        }
        #endregion

        #region 手动填充
        /// <summary>
        /// Typing a region takes a snapshot of the region code and name, then clears the account's
        /// school code and name, so a school has to be picked again after the region changes.
        /// </summary>
        private void tbdqdm_KeyUp(object sender, KeyEventArgs e)
        {
            if (_ZtglViewModel == null)
            {
                return;
            }
            _ZtglViewModel.ExistingDQDMS = _ZtglViewModel.DQDM;
            _ZtglViewModel.ExistingDQMCS = _ZtglViewModel.DQMC;
            _ZtglViewModel.Account.DWDM = null;
            _ZtglViewModel.Account.DWMC = null;
        }

        /// <summary>
        /// Takes the same snapshot as the region box but leaves the school fields untouched.
        /// </summary>
        private void tbxxdm_KeyUp(object sender, KeyEventArgs e)
        {
            if (_ZtglViewModel == null)
            {
                return;
            }
            _ZtglViewModel.ExistingDQDMS = _ZtglViewModel.DQDM;
            _ZtglViewModel.ExistingDQMCS = _ZtglViewModel.DQMC;
        }

        #endregion
        private void MdiChild__Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Only changes visibility; whether the school fields are validated depends on IsDWUser,
        /// not on these controls.
        /// </summary>
        private void rdSchool_GotFocus(object sender, RoutedEventArgs e)
        {
            lblSchoolid.Visibility = Visibility.Visible;
            tbxxdm.Visibility = Visibility.Visible;
            btnSchoolid.Visibility = Visibility.Visible;
            lblSchoolName.Visibility = Visibility.Visible;
            txtSchoolName.Visibility = Visibility.Visible;
        }

        private void rdJYB_GotFocus(object sender, RoutedEventArgs e)
        {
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

        /// <summary>
        /// Works on a deep copy, so the DWDM/DWMC overwrite below never reaches the bound Account.
        /// The checks run in this order: name present, name unused according to accountDAL.Count,
        /// region code and name present, then school fields when IsDWUser. Each failed check shows
        /// a message and returns before the insert.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            ModelAccountInfo copyModelAccountInfo = _ZtglViewModel.Account.DeepClone();
            if (string.IsNullOrEmpty(copyModelAccountInfo.Name))
            {
                MessageBox.Show("需要填写账套名称");
                return;
            }
            IAccountDAL accountDAL = DALResolver.Instance.Resolve<IAccountDAL>();
            int count = accountDAL.Count(copyModelAccountInfo.Name);
            if (count > 0)
            {
                MessageBox.Show(string.Format("账套名称【{0}】重复", copyModelAccountInfo.Name));
                return;
            }

            if (string.IsNullOrEmpty(copyModelAccountInfo.DQDM) || string.IsNullOrEmpty(copyModelAccountInfo.DQMC))
            {
                MessageBox.Show("需要填写地区代码");
                return;
            }
            // IsDWUser picks the stored type: DataCollector when true, Department otherwise.
            copyModelAccountInfo.Type = (sbyte)(_ZtglViewModel.IsDWUser ? Beldevo.Model.Enums.UserTypeEnum.DataCollector : Beldevo.Model.Enums.UserTypeEnum.Department);
            if (_ZtglViewModel.IsDWUser)
            {
                if (string.IsNullOrEmpty(copyModelAccountInfo.DWDM) || string.IsNullOrEmpty(copyModelAccountInfo.DWMC))
                {
                    MessageBox.Show("需要填写学校代码");
                    return;
                }
            }
            // For a non-school account the region code and name fill the unit fields, so DWDM and
            // DWMC are never empty when the record is inserted.
            if (!_ZtglViewModel.IsDWUser)
            {
                //教育委员会用户
                copyModelAccountInfo.DWDM = copyModelAccountInfo.DQDM;
                copyModelAccountInfo.DWMC =copyModelAccountInfo.DQMC;
            }
            copyModelAccountInfo.UpdateTime = DateTime.Now;
            // Insert returns the new identifier, which is stored on the copy before subscribers
            // see it.
            int accountID = accountDAL.Insert(copyModelAccountInfo);
            copyModelAccountInfo.AccountID = accountID;
            if (OnAccountCreatedHandler != null)
            {
                OnAccountCreatedHandler(this, copyModelAccountInfo);
            }
           
            MessageBox.Show(string.Format("账套【{0}】创建成功", copyModelAccountInfo.Name));
            this.Close();
        }
        /// <summary>
        /// A null school is ignored. Otherwise only the account's region is updated, and the school
        /// code is left as it is.
        /// </summary>
        private void tbxxdm_OnValueChangedHandler(object arg1, IxvoLia.Model.ModelSchoolInfo arg2, string arg3)
        {
            if (arg2 == null)
            {
                return;
            }
            _ZtglViewModel.Account.DQDM = arg2.DQDM;
        }

    }
}
