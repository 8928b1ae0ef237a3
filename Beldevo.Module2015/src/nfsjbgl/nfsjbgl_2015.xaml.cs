/*
 * Hosts NfsjbglViewModel_2015 in an MDI child window and uses it as the DataContext. The view
 * model's string command event is attached on Loaded and detached on Unloaded. After detaching,
 * Unloaded calls the view model's Unload. The command handler swallows any exception it raises.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using WPF.MDI;
using Beldevo.Module.nfsjbgl;
using Microsoft.Win32;

namespace Beldevo.Module2015.nfsjbgl
{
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
            // The view model must exist before the Loaded and Unloaded handlers use it; Init
            // creates it first.
            _viewModel = new NfsjbglViewModel_2015();
            this.DataContext = _viewModel;

            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription even if Loaded is raised more
            // than once.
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
            // The handler is detached before Unload so the view model cannot call back into this
            // window while it is being torn down.
            _viewModel.StringArgCommandHandler -= new System.Action<string>(OnStringArgCommandHandler);

            _viewModel.Unload();
        }

       
    }
}
