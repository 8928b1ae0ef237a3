/*
 * Asks for a plan name in an MDI child window and passes it to OnOkHandler subscribers. OK rejects
 * an empty name or one the resolved IDALFaxx reports as existing, then raises the event and
 * closes. Cancel only closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using Beldevo.Common;

namespace Beldevo.Module2015.PlanDialogs
{
    /// <summary>
    /// 保存方案时输入方案名称
    /// </summary>
    public partial class SavePlanDialog : MdiChild
    {
        public event Action<string> OnOkHandler;
        public string FangAnName
        {
            get
            {
                return tbFangAnName.Text;
            }

        }

        public SavePlanDialog()
        {
            InitializeComponent();
            
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // IsNullOrEmpty lets a name made only of spaces through.
            if (string.IsNullOrEmpty(tbFangAnName.Text))
            {
                MessageBox.Show("方案名称不能为空！", "提示"
                        , MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            Beldevo.DataAccess.Faxx.IDALFaxx bcfaDal =
                            Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Faxx.IDALFaxx>();

            // If no data layer resolves, the click does nothing and the dialog stays open. The
            // same happens below when OnOkHandler has no subscribers.
            if(bcfaDal == null)
            {
                return;
            }

            if (bcfaDal.Exist(this.tbFangAnName.Text))
            {
                MessageBox.Show("该方案名称已存在，请重新输入！", "提示"
                        , MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if(OnOkHandler == null)
            {
                return;
            }

            OnOkHandler(tbFangAnName.Text);
            this.Close();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "保存提示";
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }

}
