using System;
using System.Windows;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.nfsjbgl
{
    /// <summary>
    /// 年份数据表管理: the year-table control of the module (038) in an MDI child, as the 2015 view (023) has it,
    /// on the 2017 view model.
    /// </summary>
    public partial class Nfsjbgl_2015 : MdiChild
    {
        private NfsjbglViewModel_2015 _viewModel;
        public Nfsjbgl_2015()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            _viewModel = new NfsjbglViewModel_2015();
            this.DataContext = _viewModel;

            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            _viewModel.StringArgCommandHandler -= new System.Action<string>(OnStringArgCommandHandler);
            _viewModel.StringArgCommandHandler += new System.Action<string>(OnStringArgCommandHandler);
            this.Title = "年份数据表管理";
        }

        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                switch (args)
                {
                    case "Add":
                        break;
                    case "Del":
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null)
                return;
            _viewModel.StringArgCommandHandler -= new System.Action<string>(OnStringArgCommandHandler);
            _viewModel.Unload();
        }
    }
}
