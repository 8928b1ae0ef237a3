/*
 * Hosts the school validation-result list as an MDI child window. It creates its own view model,
 * makes it the data context, and re-raises the model's row double-click as
 * OnSelectedItemChangedHandler with this window as sender. Load hands its filters straight to the
 * view model.
 */
using IxvoLia.Model;
using System;
using System.Windows;
using System.Windows.Controls;

using WPF.MDI;

namespace IxvoLia.View.jbjy
{
    public partial class JBJYListSchool : MdiChild
    {
        private JBJYListSchoolViewModel viewModel;
        public event Action<object, ModelValidtip> OnSelectedItemChangedHandler;
        public JBJYListSchool()
        {
            InitializeComponent();
            viewModel = new JBJYListSchoolViewModel();
            viewModel.OnDoubleClickSelectedHandler += viewModel_OnDoubleClickSelectedHandler;
            this.DataContext = viewModel;
        }

        /// <summary>
        /// Ignores its argument and passes the view model's SelectedItem to subscribers instead.
        /// </summary>
        void viewModel_OnDoubleClickSelectedHandler(ModelValidtip obj)
        {
            if (OnSelectedItemChangedHandler != null)
                OnSelectedItemChangedHandler(this, viewModel.SelectedItem);
        }
        public void Load(string dwdm, int ZXXCFMode, int? zxxcfxxlb = null, int? gjcf = null, int? ftype = null, int? Reserved = null, string table = "validtip")
        {
            viewModel.Load(dwdm, ZXXCFMode, zxxcfxxlb, gjcf, ftype, Reserved, table);
        }
    }
}
