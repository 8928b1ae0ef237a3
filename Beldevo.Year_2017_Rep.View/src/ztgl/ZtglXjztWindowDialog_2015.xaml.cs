/*
 * An MDI dialog that creates an account set, bound to a ZtglViewModel_2015. The view model's
 * StringArgCommandHandler opens a region picker for "dqdm" or a school picker for "xxdm". The
 * picker's callbacks write the chosen codes into the view model's Account. On OK, a deep clone of
 * Account is checked, completed, inserted and reported through OnAccountCreatedHandler. The dialog
 * then closes and the clone is passed to AssignZhangTaoExecute.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.Model.Account;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.View.xxdm;
using WPF.MDI;
using Beldevo.Year_2017_Rep.DataAccess.Account;
using CommentConfig = Beldevo.Model.CommentConfig;

namespace Beldevo.Year_2017_Rep.View.ztgl
{
    /// <summary>
    /// ZtglXjztWindowDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ZtglXjztWindowDialog_2015 : MdiChild
    {

        /// <summary>
        /// Receives the clone that was inserted, with AccountID already set to the value Insert
        /// returned.
        /// </summary>
        public event Action<object, ModelAccountInfo> OnAccountCreatedHandler;

        private ZtglViewModel_2015 _ZtglViewModel = new ZtglViewModel_2015();

        public ZtglXjztWindowDialog_2015()
        {
            InitializeComponent();
            // Sets the DataContext and attaches the Loaded and Unloaded handlers from the
            // constructor, before the dialog is shown.
            this.Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            this.DataContext = _ZtglViewModel;
            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild__Unloaded;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.rdSchool.IsChecked = true;
            // Removing the handler before adding it keeps one subscription if Loaded fires more
            // than once.
            this._ZtglViewModel.StringArgCommandHandler -= this.OnStringArgCommandHandler;
            this._ZtglViewModel.StringArgCommandHandler += this.OnStringArgCommandHandler;
            this.Title = "新建账套";
            // When password entry is off, the password row and its 10-unit margin are collapsed to
            // zero height. Otherwise the label gets height 24.
            if (CommentConfig.IsAddPasswordToAccount == false)
            {
                this.rowMargin.Height = new GridLength(0);
                this.lblPassword.Visibility = System.Windows.Visibility.Collapsed;
                this.PasswordCtrl.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                this.lblPassword.Height = 24;
                this.rowMargin.Height = new GridLength(10);
            }
        }

        /// <summary>
        /// 创建账套的自定义命令处理器
        /// </summary>
        /// <param name="args"></param>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                // Only "dqdm" and "xxdm" are handled. Any other command string does nothing.
                switch (args)
                {
                    case "dqdm":
                        //弹出地区代码选择窗口
                        string identityDQDM = string.Empty;
                        // The picker is given the current region code, or an empty string when the
                        // code is empty or "00".
                        if (!string.IsNullOrEmpty(this._ZtglViewModel.Account.DQDM) && this._ZtglViewModel.Account.DQDM != "00")
                            identityDQDM = this._ZtglViewModel.Account.DQDM;
                        // On double-click, a non-null region sets Account.DQDM. The picker closes
                        // either way.
                        Action<object, ModelRegionInfo> action = (obj, model) =>
                        {
                            if (model != null)
                                this._ZtglViewModel.Account.DQDM = model.DQDM;
                            (obj as MdiChild).Close();
                        };
                        // The picker is modal, 1000×600, and hosted in the same MDI container as
                        // this dialog.
                        dqdm_2015 dqdmSingle = new dqdm_2015() { IsModal = true };
                        dqdmSingle.OnMouseDoubleClickHandler += action;
                        dqdmSingle.Width = 1000;
                        dqdmSingle.Height = 600;
                        dqdmSingle.LoadData(identityDQDM, true);
                        // Removing the OK handler before adding it keeps a single subscription to
                        // dqdmSingle_OnSelectedHandler.
                        dqdmSingle.OnOKHandler -= dqdmSingle_OnSelectedHandler;
                        dqdmSingle.OnOKHandler += dqdmSingle_OnSelectedHandler;
                        this.Container.Children.Add(dqdmSingle);
                        // Keeps the region that was current when the picker opened.
                        this._ZtglViewModel.ExistingDQDMS = this._ZtglViewModel.Account.DQDM;
                        this._ZtglViewModel.ExistingDQMCS = this._ZtglViewModel.Account.DQMC;
                        break;
                    case "xxdm":
                        //弹出学校代码选择窗口
                        string identityXXDM = this._ZtglViewModel.Account.DQDM;
                        // "00" is treated as no region filter, so the school picker receives an
                        // empty code then and the current region code otherwise.
                        if (!string.IsNullOrEmpty(this._ZtglViewModel.Account.DQDM) && this._ZtglViewModel.Account.DQDM == "00")
                            identityXXDM = string.Empty;
                        // Unlike the region action, this assumes a school was chosen and copies
                        // both its school code and its region code.
                        Action<object, ModelSchoolInfo> action2 = (obj, model) =>
                            {
                                this._ZtglViewModel.Account.DWDM = model.XXDM;
                                this._ZtglViewModel.Account.DQDM = model.DQDM;
                                (obj as MdiChild).Close();
                            };
                        xxdmsingle_2015 xxdmsingle = new xxdmsingle_2015();
                        xxdmsingle.Title = "学校代码管理";
                        xxdmsingle.IsModal = true;
                        xxdmsingle.Width = 1000;
                        xxdmsingle.Height = 600;
                        xxdmsingle.LoadData(identityXXDM, true);
                        xxdmsingle.OnMouseDoubleClickHandler += action2;
                        xxdmsingle.OnOKHandler -= SchoolInfoOnOkHandler;
                        xxdmsingle.OnOKHandler += SchoolInfoOnOkHandler;
                        this.Container.Children.Add(xxdmsingle);

                        // The snapshot comes from the view model's XXDM and XXMC, not from
                        // Account.DWDM.
                        this._ZtglViewModel.ExistingXXDM = this._ZtglViewModel.XXDM;
                        this._ZtglViewModel.ExistingXXMC = this._ZtglViewModel.XXMC;
                        break;
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// 选择地区的回调
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="arg2"></param>
        private void dqdmSingle_OnSelectedHandler(object obj, ModelRegionInfo arg2)
        {
            // These two values are cleared before the null check, so even a null selection resets
            // them.
            this._ZtglViewModel.ExistingDQDMS = string.Empty;
            this._ZtglViewModel.XXDM = string.Empty;

            if (arg2 == null)
                return;
            this._ZtglViewModel.Account.DQDM = arg2.DQDM;
        }

        /// <summary>
        /// 选择学校的回调
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        public void SchoolInfoOnOkHandler(object arg1, ModelSchoolInfo arg2)
        {
            // A null school returns before anything is cleared, unlike the region callback.
            if (arg2 == null)
                return;
            this._ZtglViewModel.ExistingXXDM = string.Empty;
            this._ZtglViewModel.Account.DWDM = arg2.XXDM;
            this._ZtglViewModel.Account.DQDM = arg2.DQDM;
        }

        private void tbdqdm_KeyUp(object sender, KeyEventArgs e)
        {
            if (_ZtglViewModel == null) return;
            // Typing in the region box refreshes the snapshot and clears any school chosen
            // earlier, because that school may not belong to the new region.
            this._ZtglViewModel.ExistingDQDMS = _ZtglViewModel.DQDM;
            this._ZtglViewModel.ExistingDQMCS = _ZtglViewModel.DQMC;
            this._ZtglViewModel.Account.DWDM = null;//取消选中的学校
            this._ZtglViewModel.Account.DWMC = null;//取消选中的学校
        }

        private void tbxxdm_KeyUp(object sender, KeyEventArgs e)
        {
            if (_ZtglViewModel == null) return;
            // Typing in the school box refreshes only the region snapshot and leaves the chosen
            // school in place.
            this._ZtglViewModel.ExistingDQDMS = _ZtglViewModel.DQDM;
            this._ZtglViewModel.ExistingDQMCS = _ZtglViewModel.DQMC;
        }

        private void MdiChild__Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 当选择的是学校时，启用学校代码输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdSchool_GotFocus(object sender, RoutedEventArgs e)
        {
            // This only changes visibility. The account Type is decided on OK from IsDWUser.
            lblSchoolid.Visibility = System.Windows.Visibility.Visible;
            tbxxdm.Visibility = System.Windows.Visibility.Visible;
            btnSchoolid.Visibility = System.Windows.Visibility.Visible;
            lblSchoolName.Visibility = System.Windows.Visibility.Visible;
            txtSchoolName.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// 当选择的是教育局时，禁用学校代码输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdJYB_GotFocus(object sender, RoutedEventArgs e)
        {
            lblSchoolid.Visibility = System.Windows.Visibility.Collapsed;
            tbxxdm.Visibility = System.Windows.Visibility.Collapsed;
            btnSchoolid.Visibility = System.Windows.Visibility.Collapsed;
            lblSchoolName.Visibility = System.Windows.Visibility.Collapsed;
            txtSchoolName.Visibility = System.Windows.Visibility.Collapsed;
        }
        /// <summary>
        /// 单击关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 单击了确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The password is checked first, and only when the configuration turns password entry
            // on.
            if (CommentConfig.IsAddPasswordToAccount && !this.PasswordCtrl.IsPasswordValid)
            {
                System.Windows.MessageBox.Show("密码最小长度为8位，最大长度为16位，且要包含大写字母、小写字母、数字和特殊字符", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // Checks and edits such as the DWDM overwrite below act on a deep clone, so the bound
            // Account is left unchanged if a check fails.
            ModelAccountInfo cloned = _ZtglViewModel.Account.DeepClone();
            if (String.IsNullOrEmpty(cloned.Name))
            {
                MessageBox.Show("需要填写账套名称", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            IAccountDAL accountDal = DALResolver.Instance.Resolve<IAccountDAL>();
            // A name is unique only within UserContext.Instance.CurrentYear. A count above zero
            // means the name is a duplicate.
            if (accountDal.Count(cloned.Name, UserContext.Instance.CurrentYear) > 0)
            {
                MessageBox.Show(String.Format("账套名称【{0}】重复", cloned.Name), "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (String.IsNullOrEmpty(cloned.DQDM) || String.IsNullOrEmpty(cloned.DQMC))
            {
                MessageBox.Show("需要填写地区代码", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Type is 0 for a unit user and 1 otherwise.
            cloned.Type = this._ZtglViewModel.IsDWUser ? (sbyte)0 : (sbyte)1;
            if (this._ZtglViewModel.IsDWUser)
            {
                if (String.IsNullOrEmpty(cloned.DWDM) || String.IsNullOrEmpty(cloned.DWMC))
                {
                    MessageBox.Show("需要填写学校代码", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
            }

            // Without a school, the unit code and name are copied from the region. For example, a
            // DQDM of "X" gives a DWDM of "X".
            if (!this._ZtglViewModel.IsDWUser)
            {
                cloned.DWDM = cloned.DQDM;
                cloned.DWMC = cloned.DQMC;
            }

            cloned.UpdateTime = DateTime.Now;
             if (CommentConfig.IsAddPasswordToAccount)
                cloned.Password = IxvoLia.Unity.SecureStringHelper.SecureStringToString(this.PasswordCtrl.SecurePassWord);
            // The id is copied onto the clone before the event is raised, so subscribers see the
            // stored key.
            int id = accountDal.Insert(cloned);
            cloned.AccountID = id;
            if (this.OnAccountCreatedHandler != null)
                this.OnAccountCreatedHandler(this, cloned);
            System.Windows.MessageBox.Show(String.Format("账套【{0}】创建成功", cloned.Name), "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            // The dialog closes first. The view model is still held in the field, so
            // AssignZhangTaoExecute still runs on it.
            this.Close();
            this._ZtglViewModel.AssignZhangTaoExecute(cloned);
        }


        private void tbxxdm_OnValueChangedHandler(object arg1, ModelSchoolInfo arg2, string arg3)
        {
            // A null value is ignored. Otherwise only the region code is taken from the chosen
            // school.
            if (arg2 == null)
                return;
            this._ZtglViewModel.Account.DQDM = arg2.DQDM;
        }
    }
}
