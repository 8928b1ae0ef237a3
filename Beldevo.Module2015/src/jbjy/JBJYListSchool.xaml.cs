/*
 * Hosts the school list view and owns its view model, which is created in the constructor and set
 * as DataContext. A double-click selection in the view model is re-raised as
 * OnSelectedItemChangedHandler with this control as the sender, and Load passes all its arguments
 * straight to the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.JTableLib;

namespace Beldevo.Module2015.jbjy
{
    public partial class JBJYListSchool
    {
        private JBJYListSchoolViewModel viewModel;

        public event Action<object, ModelValidtip> OnSelectedItemChangedHandler;

        public JBJYListSchool()
        {
            InitializeComponent();

            viewModel = new JBJYListSchoolViewModel();
            viewModel.OnDoubleClickSelectedHandler += new Action<ModelValidtip>(viewModel_OnDoubleClickSelectedHandler);

            this.DataContext = viewModel;
        }
        void viewModel_OnDoubleClickSelectedHandler(ModelValidtip obj)
        {
            if (OnSelectedItemChangedHandler!=null)
            {
                // Passes viewModel.SelectedItem rather than the handler's own argument.
                OnSelectedItemChangedHandler(this, viewModel.SelectedItem);
            }
        }

        public void Load(string dwdm, int? zxxcfxxlb = null, int? gjcf = null, int? ftype = null, int? Reserved = null, string table="validtip")
        {
            viewModel.Load(dwdm,zxxcfxxlb,gjcf,ftype,Reserved, table);         
        }
    }
}
