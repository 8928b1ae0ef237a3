/*
 * Shows, before a code package is imported, how its codes differ from those in the target
 * database: rows that would be deleted, changed and added, each with a count, plus the version and
 * update time of the current and the imported region code. The caller runs Load, shows the window,
 * then reads ContinueWork, which is true only if the submit button closed it. Any other close asks
 * for confirmation and is cancelled unless the user answers Yes.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using System.Web;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using Beldevo.Common;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.Model;
using System.Windows.Threading;
using System.Data.Common;
using IxvoLia.DataAccess.Region;
using IxvoLia.Model.Enums;
using IxvoLia.DataAccess.School;

namespace IxvoLia.Module.dmdr
{
    /// <summary>
    /// CodeChangedDialog.xaml 的交互逻辑
    /// </summary>
    public partial class CodeChangedDialog : Window
    {
        CodeChangedDialogViewModel viewModel;
        /// <summary>
        /// Set only by submit_Click; stays false when the window is closed any other way.
        /// </summary>
        public bool ContinueWork { get; private set; }

        public CodeChangedDialog()
        {
            InitializeComponent();
            viewModel = new CodeChangedDialogViewModel();
            this.DataContext = viewModel;

            this.Loaded += new RoutedEventHandler(CodeChangedDialog_Loaded);
            Closing += new System.ComponentModel.CancelEventHandler(CodeChangedDialog_Closing);
        }

        void CodeChangedDialog_Closing(object sender, CancelEventArgs e)
        {
            // Close from submit_Click also raises Closing, so the flag lets that close through
            // without the prompt.
            if (ContinueWork)
            {
                return;
            }
            if (MessageBox.Show("是否放弃导入代码包", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                e.Cancel = true;
            }
        }

        public void Load(string targetDatabase, string compareSchoolOriginalHave, string compareSchoolDifference)
        {
            IDALCode idalCode = DALResolver.Instance.Resolve<IDALCode>();
            // Deleted rows are compared against compareSchoolOriginalHave, while changed and new
            // rows both use compareSchoolDifference.
            DataTable dt = idalCode.GetCodeChangedDeleted(targetDatabase, compareSchoolOriginalHave);
            dataDelete.ItemsSource = dt.DefaultView;
            TBdeleteSchoolCount.Text = dt.Rows.Count.ToString();

            dt = idalCode.GetCodeChangedDifferent(targetDatabase, compareSchoolDifference);
            dataChange.ItemsSource = dt.DefaultView;
            TBchangeSchoolCount.Text = dt.Rows.Count.ToString();

            dt = idalCode.GetCodeChangedNew(targetDatabase, compareSchoolDifference);
            dataNew.ItemsSource = dt.DefaultView;
            TBNewSchoolCount.Text = dt.Rows.Count.ToString();

            IDALRegion idalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            ModelRegionInfo regionInfo = new ModelRegionInfo();
            // Both lookups use the logged-in account's DQDM, not a value passed in; a null result
            // leaves the text block as it was.
            regionInfo = idalRegion.Select(UserContext.Instance.Account.DQDM, false, "regioninfo", targetDatabase);
			if (null != regionInfo)
			{
                // Shows the update time followed by the version, in the form (V12) for version 12.
                txt_CrrentTime.Text = regionInfo.UpdateTime.ToString("yyyy/MM/dd HH:mm:ss") + "(V" + regionInfo.Ver + ")";
			}
            regionInfo = idalRegion.RegionImportSelect(UserContext.Instance.Account.DQDM, false, "regionimport", targetDatabase);
			if (null != regionInfo)
			{
                txt_UpTime.Text = regionInfo.UpdateTime.ToString("yyyy/MM/dd HH:mm:ss") + "(V" + regionInfo.Ver + ")";
			}
        }

        void CodeChangedDialog_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void submit_Click(object sender, RoutedEventArgs e)
        {
            // Must be set before Close so the Closing handler skips the confirmation.
            ContinueWork = true;
            Close();
        }
    }

    public class CodeChangedDialogViewModel
    {
        #region 构造函数
        public CodeChangedDialogViewModel()
        {
        } 
        #endregion

    }
}
