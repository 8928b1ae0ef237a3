/*
 * Shows the validation-message list in an MDI child window and rebuilds its view model when new
 * filter conditions arrive. It forwards the double-clicked item to subscribers of
 * OnSelectedItemChangedHandler. It also lets the user edit an item's note:
 * TextBoxTipContent_LostFocus copies the edited text into the item, and the next selection change
 * checks that text, replaces some characters and saves it through IDALValidTip. The fields
 * previewSelectItem, tipContent and tipContentItem carry the item being edited and its earlier
 * text between these two handlers.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.JTableDataState;
using IxvoLia.Model;
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Beldevo.Year_2017_Rep.View.jbjy;
using Beldevo.Year_2017_Rep.DataAccess.ValidTip;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    using WPF.MDI;
    using Beldevo.Year_2017_Rep.View.ValidateHelper;
    /// <summary>
    /// 校验信息列表界面
    /// </summary>
    public partial class JBJYListRegion : MdiChild
    {

        public event Action<object, ModelValidtip> OnSelectedItemChangedHandler;
        JBJYListRegionViewModel ViewModel;
        public JBJYListRegion()
        {
            InitializeComponent();
            ViewModel = new JBJYListRegionViewModel();
            ViewModel.OnDoubleClickSelectedHandler += viewModel_OnDoubleClickSelectedHandler;
            this.DataContext = ViewModel;
        }

        /// <summary>
        /// Replaces the view model instead of reloading it, so the double-click handler is attached
        /// again and DataContext is reset for bindings to see the new instance.
        /// </summary>
        public void LoadDataByCondition(string formulaIDSList, string dqdm, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool PassTipValidIsShow = false)
        {
            ViewModel = new JBJYListRegionViewModel(formulaIDSList, dqdm, jbdms, FormulaID, dwdm, ftype, PassTipValidIsShow);
            ViewModel.OnDoubleClickSelectedHandler += viewModel_OnDoubleClickSelectedHandler;
            this.DataContext = ViewModel;
        }


        void viewModel_OnDoubleClickSelectedHandler(ModelValidtip obj)
        {
            if (OnSelectedItemChangedHandler != null)
            {
                // Passes the view model's current SelectedItem, not the obj argument.
                OnSelectedItemChangedHandler(this, ViewModel.SelectedItem);
            }
        }
        public void Load(string dqdm, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool PassTipValidIsShow = false)
        {
            ViewModel.Load(dqdm, jbdms, FormulaID, dwdm, ftype, PassTipValidIsShow);
        }


        private void UserControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Holds the item that was selected before the current selection change; its note is saved
        /// when the selection moves away.
        /// </summary>
        private ModelValidtip previewSelectItem;
        private void DataGridExtend_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (previewSelectItem != null && !string.IsNullOrEmpty(previewSelectItem.TipContent))
            {
                IDALValidTip dal = DALResolver.Instance.Resolve<IDALValidTip>();
                string msg;
                // The check runs on the raw text, before the replacements below. Its result
                // decides whether the cleaned text or the earlier text is stored.
                bool isadd = CheckInputStringHelper.CheckInputString(previewSelectItem.TipContent, out msg);
                // Removes backslashes, line breaks, backticks and the substring exec, and turns
                // quotes, semicolons and colons into full-width characters, so "a;b" is stored as
                // "a；b".
                previewSelectItem.TipContent = previewSelectItem.TipContent.Replace("\\", "")
                                                                     .Replace("'", "’")
                                                                     .Replace("\n", "")
                                                                     .Replace("\r", "")
                                                                     .Replace("exec", "")
                                                                      .Replace("\"", "“")
                                                                     .Replace(";", "；").Replace(":", "：").Replace("`", "");
                if (isadd)
                {
                    dal.UpdateTipContent(previewSelectItem, previewSelectItem.TipContent);
                    previewSelectItem = null;
                }
                else
                {
                    // A rejected entry is replaced by the text saved when the note was selected,
                    // which was the note's content before the edit.
                    previewSelectItem.TipContent = tipContent;
                    dal.UpdateTipContent(previewSelectItem, tipContent);
                    previewSelectItem = null;
                }
            }
            // Remembers the new selection and its note as it stands now, so a later rejected edit
            // can fall back to that text.
            previewSelectItem = ViewModel.SelectedItem;
            tipContent = previewSelectItem != null ? previewSelectItem.TipContent : string.Empty;
            tipContentItem = previewSelectItem;
        }
        private string tipContent = string.Empty;
        private ModelValidtip tipContentItem;
        private void TextBoxTipContent_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            if (previewSelectItem != null)
            {
                if (tipContentItem != previewSelectItem)
                {
                    tipContent = previewSelectItem.TipContent;
                    tipContentItem = previewSelectItem;
                }
                // The edited text from the view model goes into the item here but is saved only on
                // the next selection change.
                previewSelectItem.TipContent = ViewModel.TipContent;
            }
        }


    }
}
