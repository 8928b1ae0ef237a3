/*
 * Hosts a multi-select list of affiliation codes in an MDI child window and passes its results
 * back to the caller. The constructor creates one view model, subscribes to its selection-changed
 * and per-item filter events, installs the string-argument command and sets the view model as the
 * DataContext, so every binding and every forwarded event depends on that single instance. Callers
 * set the filter properties, call LoadLsgxdmData, and learn the outcome from OnOKHandler or
 * OnCancelHandler, each raised just before the window closes.
 */
using Beldevo.Model._2015;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WPF.MDI;

namespace Beldevo.Module2015.AffiliationCode
{
    public partial class MultiSelectLsgxdm_2015 : MdiChild
    {
        public event Action SelectedItemsChangedHandler;
        public event Action<object, ModelLsgxdmInfo> OnEachFilterHandler;
        public event Action<object, List<ModelLsgxdmInfo>> OnOKHandler;
        public event Action<object> OnCancelHandler;

        /// <summary>
        /// Public so the host can reach the view model directly; GJCFFilter and ContainFilter read
        /// and write through it with no null check, while BottomCtrlVisible and the load and export
        /// methods skip silently when it is null.
        /// </summary>
        public MultiSelectLsgxdmViewModel_2015 viewModel;

        public bool GJCFFilter
        {
            get { return viewModel.GJCFFilter; }
            set { viewModel.GJCFFilter = value; }
        }

        public string ContainFilter
        {
            get { return viewModel.ContainFilter; }
            set { viewModel.ContainFilter = value; }
        }

        public bool BottomCtrlVisible
        {
            set { if (viewModel != null) viewModel.BottomCtrlVisible = value; }
        }

        public MultiSelectLsgxdm_2015()
        {
            InitializeComponent();

            viewModel = new MultiSelectLsgxdmViewModel_2015();
            viewModel.OnSelectedItemsChangedHandler += viewModel_OnSelectedItemsChangedHandler;
            viewModel.OnEachFilterHandler += viewModel_OnEachFilterHandler;
            // The command parameter is turned into a string and dispatched in
            // CommandStringArgHandler.
            viewModel.CommandStringArg = new GalaSoft.MvvmLight.Command.RelayCommand<Object>(CommandStringArgHandler);

            this.DataContext = viewModel;
        }

        void CommandStringArgHandler(Object obj)
        {
            // Any string other than "ok" or "cancel" is ignored and leaves the window open.
            switch (obj.ToString())
            {
                case "ok":
                    {
                        if (this.OnOKHandler != null)
                        {
                            // The checked items are read from the view model before Close, so the
                            // handler sees the selection as it stood when OK was chosen.
                            this.OnOKHandler(this, viewModel.SelectedLsgxdms);
                        }
                        this.Close();
                    }
                    break;
                case "cancel":
                    {
                        if (this.OnCancelHandler != null)
                        {
                            this.OnCancelHandler(this);
                        }
                        this.Close();
                    }
                    break;
            }
        }

        /// <summary>
        /// 加载隶属关系数据
        /// </summary>
        public void LoadLsgxdmData()
        {
            if(viewModel==null)
            {
                return;
            }
            viewModel.LoadLsgxdmData();
        }

        public void OutputExcel()
        {
            if(viewModel==null)
            {
                return;
            }
            viewModel.ExportExcel();
        }

        public void OutputDBF()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExportDBF();
        }


        /// <summary>
        /// Re-raises the view model's per-item event with this window as the sender, so subscribers
        /// can tell which window it came from.
        /// </summary>
        void viewModel_OnEachFilterHandler(ModelLsgxdmInfo obj)
        {
            if(this.OnEachFilterHandler!=null)
            {
                this.OnEachFilterHandler(this, obj);
            }
        }

        void viewModel_OnSelectedItemsChangedHandler()
        {
            if (this.SelectedItemsChangedHandler == null)
            {
                return;
            }
            this.SelectedItemsChangedHandler();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "隶属关系代码";
        }
    }
}
