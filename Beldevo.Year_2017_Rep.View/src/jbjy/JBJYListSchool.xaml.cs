/*
 * MDI child window that lists a school's base-table validation tips. Load hands every query
 * argument to the view model. A double-click in the view model is passed on as
 * OnSelectedItemChangedHandler, with this window as the sender and the view model's SelectedItem
 * as the item; the handler's own argument is not used.
 */
using IxvoLia.Model;
using System;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    /// <summary>
    /// 学校的基表校验信息列表（written for 004 from the 041 twin: the table control opens it and takes the
    /// double-clicked row）
    /// </summary>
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

        void viewModel_OnDoubleClickSelectedHandler(ModelValidtip obj)
        {
            // With no subscriber the double-click is dropped.
            if (OnSelectedItemChangedHandler != null)
                OnSelectedItemChangedHandler(this, viewModel.SelectedItem);
        }

        public void Load(string dwdm, int ZXXCFMode, int? zxxcfxxlb = null, int? gjcf = null, int? ftype = null, int? Reserved = null, string table = "validtip")
        {
            viewModel.Load(dwdm, ZXXCFMode, zxxcfxxlb, gjcf, ftype, Reserved, table);
        }
    }
}
