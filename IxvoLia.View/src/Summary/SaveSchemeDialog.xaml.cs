/*
 * MDI child dialog that asks for a scheme name and passes it to OnOkHandler subscribers. OK
 * rejects an empty name, or one that IDALFaxx.Exist reports as already present, and otherwise
 * raises the event and closes. Cancel only closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.DataAccess.Faxx;
using IxvoLia.DataAccess;
using WPF.MDI;

namespace IxvoLia.View.Summary
{
	/// <summary>
	/// 保存方案弹出框
	/// </summary>
    public partial class SaveSchemeDialog : MdiChild
	{
		/// <summary>
		/// Raised with the entered name only after both checks pass. With no subscriber, OK returns
		/// and the dialog stays open.
		/// </summary>
		public event Action<string> OnOkHandler;

		public string FangAnName
		{
			get
			{
				return tbFangAnName.Text;
			}
		}

		public SaveSchemeDialog()
		{
			InitializeComponent();
        }

        /// <summary>
        /// 点击保存按钮，操作方法执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void btnOk_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (string.IsNullOrEmpty(tbFangAnName.Text))
			{
				MessageBox.Show(Application.Current.MainWindow, "方案名称不能为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
				return;
			}
			// If no IDALFaxx implementation is resolved, the click returns silently, with no
			// message shown.
			IDALFaxx dalFaxx = DALResolver.Instance.Resolve<IDALFaxx>();
			if (dalFaxx == null)
			{
				return;
			}
			if (dalFaxx.Exist(tbFangAnName.Text))
			{
				MessageBox.Show(Application.Current.MainWindow, "该方案名称已存在，请重新输入！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
				return;
			}
			if (OnOkHandler == null)
				return;
			// The handler runs before Close, so an exception thrown in it leaves the dialog open.
			OnOkHandler(tbFangAnName.Text);
			this.Close();
		}

		private void MdiChild_Loaded(object sender, RoutedEventArgs e)
		{
			Title = "保存提示";
		}

		/// <summary>
		/// 点击取消按钮，关闭窗口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}
	}
}
