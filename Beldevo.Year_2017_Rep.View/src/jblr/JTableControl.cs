/*
 * Hosts a spreadsheet-style report entry view inside an MDI child window and routes the view's
 * events to dialogs for validation results, grouping, data comparison, reasons, printing and print
 * preview. Create turns a unit code into a JTableSetting: 11-character codes go through the school
 * data and other codes through the region data. It returns null for merged schools and for units
 * whose data state is 3; otherwise it builds a control whose constructor has already made the
 * view, and the static Show adds that control to an MDI container on the UI dispatcher.
 * CreateJTableView and ClearView share the jTableView field, and each unhooks all view handlers
 * and disposes the old view before dropping it. Data-clear and mode-switch events rebuild the view
 * and reload it with the setting they carry. AddLastData, called back by the view, fills cells
 * from the prior-year database through JTableDataCompar2014, and print preview merges XPS copies
 * of the split Excel files into one document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using IxvoLia.JTableLib;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.JTableLib.Common;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.JTableLibUnity;
using Beldevo.Year_2017_Rep.View.jbjy;
using Beldevo.Year_2017_Rep.View.bbdy;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using GemBox.Spreadsheet;
using IxvoLia.Unity;
using System.Windows.Xps;
using IxvoLia.ExcelSpliter;
using System.IO;
using System.Windows.Xps.Packaging;
using System.Windows.Markup;
using IxvoLia.Model.Enums;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// jtable.xaml 的交互逻辑
    /// </summary>
    public partial class JTableControl
    {
        /// <summary>
        /// Setting most recently passed to jTableView.Load by either instance Show overload.
        /// </summary>
        JTableSetting Setting;
        JTableView jTableView;

        /// <summary>
        /// Callback shared by every instance; JtableControl_Closed invokes it after clearing the
        /// closed control's view, and it is skipped while null.
        /// </summary>
        public static CloseWindow closeWindows;
        private object currentCol1;
        private object currentCol2;
        private static JTableControl jtableControl;

        /// <summary>
        /// Backing field for OwnerContainer. The dialog handlers overwrite it with Container
        /// whenever Container is non-null, so a caller only needs to set it when Container is null.
        /// </summary>
        WPF.MDI.MdiContainer _OwnerContainer;
        public WPF.MDI.MdiContainer OwnerContainer
        {
            get { return _OwnerContainer; }
            set { _OwnerContainer = value; }
        }
        /// <summary>
        /// The view is built after InitializeComponent because CreateJTableView assigns it to
        /// jtableContainer, which exists only once the markup has loaded.
        /// </summary>
        public JTableControl()
        {
            InitializeComponent();

            CreateJTableView();
        }

        /// <summary>
        /// Replaces the hosted view with a new one. Any old view is fully unhooked and disposed
        /// first, so this can be called repeatedly, as the clear and mode-switch handlers do,
        /// without events from an old view reaching this control.
        /// </summary>
        public void CreateJTableView()
        {
            // Same teardown as ClearView. Handlers are removed before Dispose so that the disposed
            // view keeps no references back to this control.
            if (jTableView != null)
            {
                jTableView.OnVaildInfoShowHandler -= jTableView_OnVaildInfoShowHandler;

                jTableView.OnCreatingGJCFHandler -= jTableView_OnCreatingGJCFHandler;
                jTableView.OnEditingGJCFHandler -= jTableView_OnEditingGJCFHandler;
                jTableView.OnZXXCFModeSwitchedHandler -= jTableView_OnZXXCFModeSwitchedHandler;

                jTableView.OnDataClearHandler -= jTableView_OnDataClearHandler;

                jTableView.OnPrintHandler -= jTableView_OnPrintHandler;
                jTableView.OnPrintPreviewHandler -= jTableView_OnPrintPreviewHandler;

                jTableView.OnDataCompareSettingHandler -= jTableView_OnDataCompareSettingHandler;
                jTableView.OnDataDbReasonHandler -= jTableView_OnDataDbReasonHandler;

                jTableView.JTableDataComparer = null;
                //data reset issue
                jTableView.Dispose();

                jtableContainer.Child = null;
                jTableView = null;
            }

            jTableView = new IxvoLia.JTableLib.JTableView();
            // Gives the view a callback into AddLastData so it can ask this control to preset
            // prior-year values.
            if (jTableView.initLastData == null)
            {
                jTableView.initLastData = new IxvoLia.JTableLib.InitLastYearData(this.AddLastData);
            }
            jTableView.OnVaildInfoShowHandler += jTableView_OnVaildInfoShowHandler;


            jTableView.OnCreatingGJCFHandler += jTableView_OnCreatingGJCFHandler;
            jTableView.OnEditingGJCFHandler += jTableView_OnEditingGJCFHandler;

            jTableView.OnZXXCFModeSwitchedHandler += jTableView_OnZXXCFModeSwitchedHandler;

            jTableView.OnDataClearHandler += jTableView_OnDataClearHandler;

            jTableView.OnPrintHandler += jTableView_OnPrintHandler;
            jTableView.OnPrintPreviewHandler += jTableView_OnPrintPreviewHandler;

            jTableView.OnDataCompareSettingHandler += jTableView_OnDataCompareSettingHandler;
            jTableView.OnDataDbReasonHandler += jTableView_OnDataDbReasonHandler;

            // The same singleton comparer is read by AddLastData and IsNCData, so the view and the
            // prior-year fill share one comparison setting.
            jTableView.JTableDataComparer = JTableDataCompar2014.Instance;

            this.jtableContainer.Child = jTableView;

            // Mouse movement over the view drives the per-cell tooltip below.
            jTableView.MouseMove += new System.Windows.Input.MouseEventHandler(jTableView_MouseMove);
        }
        #region public property
        public JTableView JView
        {
            get { return jTableView; }
        }

        /// <summary>
        /// Linear search for the first table whose Sign and zxxcfxxlb both match, so later
        /// duplicates are never reached. The code reads SelectedJTable right after assigning
        /// SelectedSettingItem, so it depends on that assignment switching the selected table. If
        /// nothing matches, neither the selection nor the active cell changes.
        /// </summary>
        public void gotoColumn(int row, int column, string sign, short zxxcfxxlb)
        {
            var jTables = jTableView.viewModel.JTables();
            for (int i = 0; i < jTables.Count; i++)
            {
                if ((jTables[i] as IJTableBase).Setting.Sign == sign && (jTables[i] as IJTableBase).Setting.zxxcfxxlb == zxxcfxxlb)
                {
                    jTableView.viewModel.SelectedSettingItem = (jTables[i] as IJTableBase).Setting;
                    ((GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet)jTableView.viewModel.SelectedJTable).ActiveSheet.SetActiveCell(row, column, true);
                    break;

                }
            }
        }
        #endregion
        //单元格选中显示提示信息
        private void jTableView_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The view can be null after ClearView, and its view model or selected sheet can be
            // null before Load, so these checks keep mouse moves from throwing.
            if (this.jTableView == null || this.jTableView.viewModel == null)
                return;
            if (this.jTableView.viewModel.SelectedJTable == null)
                return;
            // The point is taken relative to the selected sheet. The tooltip is hidden on every
            // move and shown again only over a viewport cell, so moving onto headers or scrollbars
            // leaves no tooltip.
            System.Windows.Point point = e.GetPosition((IInputElement)this.jTableView.viewModel.SelectedJTable);
            GrapeCity.Windows.SpreadSheet.UI.HitTestInformation info = ((GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet)this.jTableView.viewModel.SelectedJTable).HitTest(point.X, point.Y);
            jTableView.HideCellToolTip();
            if (info.HitTestType == GrapeCity.Windows.SpreadSheet.UI.HitTestType.Viewport)
            {
                if (info.ViewportInfo != null)
                {
                    jTableView.ShowCellToolTip(info.ViewportInfo.Row, info.ViewportInfo.Column);
                }
            }
        }

        /// <summary>
        /// Presets prior-year values, but only in tables signed j1_1 or j2_1. For each mapped
        /// column it builds a key such as "j1_1,j_sl_ncgz", looks it up in NCDataYZ, and passes any
        /// non-empty result to SelectLastYearData. Empty lookups or empty returned values leave the
        /// cell untouched.
        /// </summary>
        private void AddLastData()
        {
            
            // Without a prior-year database name nothing is read and the completion message is not
            // shown.
            if (JTableDataCompar2014.Instance.comparSetting == null || string.IsNullOrEmpty(JTableDataCompar2014.Instance.comparSetting.LastDataBase))
            {
                MessageBox.Show("请设置上年账套!");
                return;
            }

            #region 取上年数据
            var jTables = jTableView.viewModel.JTables();
            for (int i = 0; i < jTables.Count; i++)
            {
                var jTable = jTables[i] as JTable;
                if (jTable != null)
                {
                    if (jTable.Setting.Sign == "j1_1" || jTable.Setting.Sign == "j2_1")
                    {
                        foreach (ModelJTableMappingItem item in jTable.Mapping.Items)
                        {
                            string threeTree = IsNCData(jTable.Setting.Sign + "," + item.DataColumnName);
                            if (!string.IsNullOrEmpty(threeTree))
                            {
                                var lastYearDataList = JTableDataCompar2014.Instance.SelectLastYearData(jTable.Setting, threeTree);
                                // When the lookup returns this text the method stops with the same
                                // prompt. Cells already written stay filled and the completion
                                // message is skipped.
                                if (lastYearDataList == "无账套")
                                {
                                    MessageBox.Show("请设置上年账套!");
                                    return;
                                }


                                if (!string.IsNullOrEmpty(lastYearDataList))
                                {

                                    // Mode 2 handles some columns specially. A continue inside
                                    // this switch moves the enclosing foreach to the next mapping
                                    // item, so a failed XXLB check skips that item entirely.
                                    if (jTableView.viewModel.DataState.ZXXCFMode == 2)
                                    {

                                        switch (item.DataColumnName)
                                        {
                                            // Example: for item j_sl_ncgz on a table whose XXLB
                                            // contains "411", the value just fetched is discarded.
                                            // The j_sl_nmxss value is fetched instead and written
                                            // through SetValue to j_sl_ncxss, not to this item's
                                            // mapped cell.
                                            case "j_sl_ncgz":
                                                if (!jTable.Setting.XXLB.Contains("411"))
                                                    continue;
                                                lastYearDataList = JTableDataCompar2014.Instance.SelectLastYearData(jTable.Setting, "j_sl_nmxss");
                                                jTable.SetValue(jTable.Setting.Sign, "j_sl_ncxss", lastYearDataList);
                                                break;
                                            case "j_sl_nccz":
                                                if (!jTable.Setting.XXLB.Contains("413"))
                                                    continue;
                                                lastYearDataList = JTableDataCompar2014.Instance.SelectLastYearData(jTable.Setting, "j_sl_nmxss");
                                                jTable.SetValue(jTable.Setting.Sign, "j_sl_ncxss", lastYearDataList);
                                                break;
                                            case "j_sl_ncxx":
                                                if (!jTable.Setting.XXLB.Contains("61"))
                                                    continue;
                                                lastYearDataList = JTableDataCompar2014.Instance.SelectLastYearData(jTable.Setting, "j_sl_nmxss");
                                                jTable.SetValue(jTable.Setting.Sign, "j_sl_ncxss", lastYearDataList);
                                                break;
                                            // The school-stage-progress columns follow the same
                                            // pattern, copying j_sl_nmsbjd into j_sl_ncsbjd under
                                            // the matching XXLB check.
                                            case "j_sl_ncgzsbjd":
                                                if (!jTable.Setting.XXLB.Contains("411"))
                                                    continue;
                                                lastYearDataList = JTableDataCompar2014.Instance.SelectLastYearData(jTable.Setting, "j_sl_nmsbjd");
                                                jTable.SetValue(jTable.Setting.Sign, "j_sl_ncsbjd", lastYearDataList);
                                                break;
                                            case "j_sl_ncczsbjd":
                                                if (!jTable.Setting.XXLB.Contains("413"))
                                                    continue;
                                                lastYearDataList = JTableDataCompar2014.Instance.SelectLastYearData(jTable.Setting, "j_sl_nmsbjd");
                                                jTable.SetValue(jTable.Setting.Sign, "j_sl_ncsbjd", lastYearDataList);
                                                break;
                                            case "j_sl_ncxxsbjd":
                                                if (!jTable.Setting.XXLB.Contains("61"))
                                                    continue;
                                                lastYearDataList = JTableDataCompar2014.Instance.SelectLastYearData(jTable.Setting, "j_sl_nmsbjd");
                                                jTable.SetValue(jTable.Setting.Sign, "j_sl_ncsbjd", lastYearDataList);
                                                break;
                                            // Any other mode-2 column is written to its mapped
                                            // cell only when XXLB contains at least one of 411,
                                            // 413 or 61.
                                            default:
                                                if (!jTable.Setting.XXLB.Contains("411") &&
                                                    !jTable.Setting.XXLB.Contains("413") &&
                                                    !jTable.Setting.XXLB.Contains("61"))
                                                    continue;
                                                jTable.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]].Text = lastYearDataList;

                                                break;
                                        }
                                    }
                                    else if (jTableView.viewModel.DataState.ZXXCFMode == 1)
                                    {
                                        // Mode 1 writes the mapped cell only when XXLB contains
                                        // 412, 415 or 414.
                                        if (!jTable.Setting.XXLB.Contains("412") &&
                                            !jTable.Setting.XXLB.Contains("415") &&
                                            !jTable.Setting.XXLB.Contains("414"))
                                            continue;
                                        jTable.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]].Text = lastYearDataList;
                                    }
                                    else
                                    {
                                        // In every other mode the value goes to the mapped cell
                                        // with no XXLB check.
                                        jTable.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]].Text = lastYearDataList;
                                    }

                                }
                            }
                        }
                    }
                }

            }
            #endregion
            // Shown after a full scan even when no cell was changed.
            MessageBox.Show("预置上年数据完成！");
        }

        /// <summary>
        /// Returns the NCDataYZ entry for a "sign,column" key, or an empty string when there is
        /// none, which AddLastData treats as "not a prior-year column".
        /// </summary>
        private string IsNCData(string signANDColumnName)
        {
            if (JTableDataCompar2014.Instance.NCDataYZ.ContainsKey(signANDColumnName))
            {
                return JTableDataCompar2014.Instance.NCDataYZ[signANDColumnName];
            }

            return string.Empty;
        }

        #region private
        #region 打印预览
        /// <summary>
        /// The split files are named from the current year and a fresh GUID. Each file is saved
        /// beside its source as name plus a new GUID plus ".xps"; for example "a.xlsx" becomes "a"
        /// followed by a GUID and ".xps", so repeated previews never reuse a file.
        /// </summary>
        void jTableView_OnPrintPreviewHandler(object arg1, string arg2, System.Collections.Generic.List<IxvoLia.Unity.GenericKV<string, ExcelFile, string>> arg3)
        {
            var filePaths = BaoBiaoPrinterInterface.JTableSpliterFiles(
                    IxvoLia.Configuration.UserContext.Instance.CurrentYear,
                    Guid.NewGuid().ToString(),
                    arg3);

            // The spreadsheet library's license has to be set before ExcelFile.Load below.
            SpreadsheetInfo.SetLicense("EQU2-1000-0000-000U");
            var xpsDocSeqSource = new List<FixedDocumentSequence>();
            var xpsDocs = new List<XpsDocument>();
            foreach (var file in filePaths)
            {
                var excelFile = ExcelFile.Load(file.FilePath);
                var directory = System.IO.Path.GetDirectoryName(file.FilePath);
                var xpsFilePath = System.IO.Path.Combine(directory, string.Format("{0}{1}.xps", System.IO.Path.GetFileNameWithoutExtension(file.FilePath), Guid.NewGuid().ToString()));
                excelFile.Save(xpsFilePath, SaveOptions.XpsDefault);
                // The XPS package is opened read-only and kept open until the preview closes. The
                // sequences are merged after the loop.
                XpsDocument xps = new XpsDocument(xpsFilePath, System.IO.FileAccess.Read);
                xpsDocs.Add(xps);
                xpsDocSeqSource.Add(xps.GetFixedDocumentSequence());
            }
            // With no split files the list is empty, and MergeXpsDocument throws
            // ArgumentOutOfRangeException on its index-0 access.
            var iX = MergeXpsDocument(xpsDocSeqSource);
            var printPreview = new jblrPrintPreview();
            printPreview.Owner = Application.Current.MainWindow;
            printPreview.Preview(arg2, iX);
            // ShowDialog blocks until the preview closes. The packages are closed only afterwards,
            // because the merged sequence still reads its pages from them.
            printPreview.ShowDialog();
            foreach (var xps in xpsDocs)
            {
                xps.Close();
            }
        }

        /// <summary>
        /// 合并FixedDocumentSequence，返回合并后的FixedDocumentSequence
        /// </summary>
        /// <param name="xpsDocmentList"></param>
        /// <returns></returns>
        public static FixedDocumentSequence MergeXpsDocument(IList<FixedDocumentSequence> xpsDocmentList)
        {
            // Merges by appending the references of sequences 1 to n into sequence 0, which is
            // modified and returned. Example: three inputs holding 1, 2 and 1 documents give the
            // first sequence 4 references. A single input is returned unchanged.
            var sourceFixedDocumentSequence = xpsDocmentList[0];
            for (int i = 1; i < xpsDocmentList.Count; i++)
            {
                foreach (var doc in xpsDocmentList[i].References)
                {
                    // A new reference is filled for each source document, so the original
                    // reference stays in its own sequence.
                    var docReference = new System.Windows.Documents.DocumentReference();
                    FillDocumentReference(docReference, doc);
                    sourceFixedDocumentSequence.References.Add(docReference);
                }
            }
            return sourceFixedDocumentSequence;
        }

        /// <summary>
        /// Copies either the link, meaning Source plus BaseUri, or the loaded FixedDocument. If the
        /// source has no BaseUri and GetDocument returns null, the target is left empty.
        /// </summary>
        private static void FillDocumentReference(DocumentReference target, DocumentReference source)
        {
            if (((IUriContext)source).BaseUri != null)
            {
                // Set Source property instead of SetDocument, if original reference
                // is linked by a Source.
                target.Source = source.Source;
                ((IUriContext)target).BaseUri = ((IUriContext)source).BaseUri;
            }
            else
            {
                // Retrieve the source fixed document
                // and pass it to the target document reference.
                FixedDocument sourceDocument = source.GetDocument(true);
                if (sourceDocument != null)
                {
                    target.SetDocument(sourceDocument);
                }
            }
        }
        #endregion
        #region 数据比较设置
        /// <summary>
        /// Opens the comparison settings dialog modally over the main window. When the dialog
        /// closes, the view reloads its comparer so that new settings take effect.
        /// </summary>
        void jTableView_OnDataCompareSettingHandler(object arg1, IxvoLia.JTableLibUnity.Model.JTableSetting arg2)
        {
            var dataCompareConfigrue = new DataCompareConfigrue();
            dataCompareConfigrue.Closed += (s, o) =>
            {
                this.jTableView.ReLoadDataComparer();
            };
            if (this.Container != null)
                this.OwnerContainer = this.Container;

            dataCompareConfigrue.Owner = Application.Current.MainWindow;
            dataCompareConfigrue.ShowDialog();
        }
        #endregion
        #region 基本信息未填写原因
        /// <summary>
        /// Shows the reason window as a modal MDI child. If both Container and OwnerContainer are
        /// null, adding the child throws NullReferenceException.
        /// </summary>
        void jTableView_OnDataDbReasonHandler(object arg1, IxvoLia.JTableLibUnity.Model.JTableSetting arg2)
        {
            var jdbdbReason = new JbdbReason(arg2);
            jdbdbReason.IsModal = true;
            if (this.Container != null)
                this.OwnerContainer = this.Container;
            this.OwnerContainer.Children.Add(jdbdbReason);
        }
        #endregion
        #region 打印
        /// <summary>
        /// Prints the split tables under a fresh GUID; the name argument is not passed on.
        /// </summary>
        void jTableView_OnPrintHandler(object arg1, string name, System.Collections.Generic.List<IxvoLia.Unity.GenericKV<string, ExcelFile, string>> arg2)
        {
            BaoBiaoPrinterInterface.PrintJTable(Guid.NewGuid().ToString(), arg2);
        }

        #endregion
        #region 刷新
        /// <summary>
        /// Rebuilding the view, rather than reusing it, discards all state from the cleared data.
        /// The setting from the event is reloaded with the context's current DataAchieve, and the
        /// message appears after the reload.
        /// </summary>
        void jTableView_OnDataClearHandler(object arg1, IxvoLia.JTableLibUnity.Model.JTableSetting setting)
        {
            this.CreateJTableView();
            Show(setting, JTableLib.Common.JTableContext.Instance.DataAchieve);
            MessageBox.Show("数据已清理，可以重新填写", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
        }
        #endregion

        #region 切换拆分/中小学合

        /// <summary>
        /// Same rebuild as the clear handler, but the modal message box comes first, so the reload
        /// waits until the user dismisses it.
        /// </summary>
        void jTableView_OnZXXCFModeSwitchedHandler(object arg1, JTableSetting setting)
        {
            this.CreateJTableView();
            MessageBox.Show("中小学拆分模式已切换", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            Show(setting, JTableLib.Common.JTableContext.Instance.DataAchieve);
        }
        #endregion
        #endregion
        #region 审核
        /// <summary>
        /// Opens the validation list for the unit and mode as a modal MDI child. Picking an entry
        /// marks it in the view and closes the list.
        /// </summary>
        void jTableView_OnVaildInfoShowHandler(object sender, VaildInfoEventArgs e)
        {
            var vaildInfo = new Beldevo.Year_2017_Rep.View.jbjy.JBJYListSchool();
            vaildInfo.OnSelectedItemChangedHandler += this.vaildInfo_OnSelectedItemChangedHandler;
            vaildInfo.Closing += this.vaildInfo_Closing;
            vaildInfo.Load(e.Setting.DWDM, e.DataState.ZXXCFMode);
            vaildInfo.IsModal = true;

            if (this.Container != null)
                this.OwnerContainer = this.Container;
            this.OwnerContainer.Children.Add(vaildInfo);
        }

        /// <summary>
        /// Only the selection handler is removed here; this Closing handler stays attached to the
        /// window.
        /// </summary>
        private void vaildInfo_Closing(object sender, RoutedEventArgs e)
        {
            (sender as JBJYListSchool).OnSelectedItemChangedHandler -= vaildInfo_OnSelectedItemChangedHandler;
        }


        /// <summary>
        /// The sender is the list window, which is closed once its item has been marked.
        /// </summary>
        void vaildInfo_OnSelectedItemChangedHandler(object arg1, IxvoLia.Model.ModelValidtip arg2)
        {
            this.jTableView.Mark(arg2);
            (arg1 as WPF.MDI.MdiChild).Close();
        }
        /// <summary>
        /// Public path for marking a validation tip; it does nothing for a null tip or after
        /// ClearView.
        /// </summary>
        public void Mark(IxvoLia.Model.ModelValidtip arg2)
        {
            if (arg2 != null && this.jTableView != null)
            {
                this.jTableView.Mark(arg2);
            }
        }

        /// <summary>
        /// Null-safe in the same way as Mark.
        /// </summary>
        public void ShowDataChangeInfo(Beldevo.Year_2017_Rep.Model.jblrdbvalidtip jblrdbvalidtip)
        {
            if (jblrdbvalidtip != null && this.jTableView != null)
            {
                this.jTableView.ShowDataChangeInfo(jblrdbvalidtip);
            }
        }
        #endregion
        #region 固定化
        /// <summary>
        /// Editing a group sends the selection window the event setting's DQDM and LSGXDM together
        /// with the source region, affiliation and note of the currently selected table's setting.
        /// That setting must be a JTableSettingItem, or the cast yields null and Init's arguments
        /// throw.
        /// </summary>
        void jTableView_OnEditingGJCFHandler(object sender, GJCFEventArgs e)
        {
           
            var gcjfView = new GJCFSelectWindow();
            var templateSettings = this.jTableView.viewModel.JTables();
            var currentTemplateSetting = this.jTableView.viewModel.SelectedJTable.Setting;
            var dq = currentTemplateSetting.SourceDQDM;
            gcjfView.IsModal = true;
            gcjfView.Init(e.Setting, ((JTableSetting)e.Setting).DQDM, ((JTableSetting)e.Setting).LSGXDM, (this.jTableView.viewModel.SelectedJTable.Setting as JTableSettingItem).SourceDQDM,
                (this.jTableView.viewModel.SelectedJTable.Setting as JTableSettingItem).SourceDQMC,
                (this.jTableView.viewModel.SelectedJTable.Setting as JTableSettingItem).SourceLSGXDM,
                (this.jTableView.viewModel.SelectedJTable.Setting as JTableSettingItem).SourceLSGXMC, (this.jTableView.viewModel.SelectedJTable.Setting as JTableSettingItem).BZSM);

            gcjfView.OnGJCFSelectedHandler += gcjfView_OnGJCFSelectedHandler1;
            if (this.Container != null)
                this.OwnerContainer = this.Container;

            this.OwnerContainer.Children.Add(gcjfView);
        }
        /// <summary>
        /// Completes an edit through EditGJCFGroup, then closes the selection window that raised
        /// the event.
        /// </summary>
        void gcjfView_OnGJCFSelectedHandler1(object sender, GJCFSelectEventArgs e)
        {
            this.jTableView.EditGJCFGroup(e.Setting.zxxcfxxlb, e.DQDM, e.DQMC, e.LSGXDM, e.LSGXMC, e.BZSM);
            (sender as WPF.MDI.MdiChild).Close();
        }

        /// <summary>
        /// Creating a group differs from editing only in taking the source region, affiliation and
        /// note from the event's own setting, and in the handler that receives the result.
        /// </summary>
        void jTableView_OnCreatingGJCFHandler(object sender, GJCFEventArgs e)
        {
            var gcjfView = new GJCFSelectWindow();
            gcjfView.IsModal = true;
            gcjfView.Init(e.Setting, ((JTableSetting)e.Setting).DQDM, ((JTableSetting)e.Setting).LSGXDM, e.Setting.SourceDQDM, e.Setting.SourceDQMC, e.Setting.SourceLSGXDM, e.Setting.SourceLSGXMC, e.Setting.BZSM);

            gcjfView.OnGJCFSelectedHandler += gcjfView_OnGJCFSelectedHandler;
            if (this.Container != null)
                this.OwnerContainer = this.Container;

            this.OwnerContainer.Children.Add(gcjfView);
        }
        /// <summary>
        /// Completes a creation through GreateGJCFGroup, then closes the selection window.
        /// </summary>
        void gcjfView_OnGJCFSelectedHandler(object sender, GJCFSelectEventArgs e)
        {
            this.jTableView.GreateGJCFGroup(e.Setting.zxxcfxxlb, e.DQDM, e.DQMC, e.LSGXDM, e.LSGXMC, e.BZSM);
            (sender as WPF.MDI.MdiChild).Close();
        }
        #endregion
        /// <summary>
        /// Show Window
        /// </summary>
        /// <param name="setting"></param>
        public static void Show(WPF.MDI.MdiContainer container, string dwdm)
        {
            // A null container gets a message and nothing is created.
            if (container == null)
            {
                MessageBox.Show("组件容器不能为空", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // Invoke runs the creation on the UI thread, so this can be called from other threads.
            // When Create returns null, no window is added.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // The static field holds the most recently created control. The Loaded handler
                // acts through this field rather than through its sender.
                jtableControl = JTableControl.Create(dwdm);
                if (jtableControl == null)
                {
                    return;
                }
                #region for init max
                jtableControl.Loaded += jtableControl_Loaded;
                #endregion
                jtableControl.Closed += JtableControl_Closed;
                container.Children.Add(jtableControl);
            }));
        }

        /// <summary>
        /// Clears the closed control's view first, then runs the shared close callback if one is
        /// set.
        /// </summary>
        private static void JtableControl_Closed(object sender, RoutedEventArgs e)
        {
            var closedControl = sender as JTableControl;
            if (closedControl != null)
                closedControl.ClearView();

            if (closeWindows != null)
                closeWindows();
        }

        /// <summary>
        /// Removes itself so the maximize happens only on the first load.
        /// </summary>
        static void jtableControl_Loaded(object sender, RoutedEventArgs e)
        {
            //for init max display!!
            jtableControl.Loaded -= jtableControl_Loaded;
            jtableControl.WindowState = WindowState.Maximized;
        }

        /// <summary>
        /// Create JTableControl For Show
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public static JTableControl Create(string dwdm)
        {
            // An empty code is rejected with a message and null. Codes of length 11 go to the
            // school lookup, and all other lengths go to the region lookup.
            if (string.IsNullOrEmpty(dwdm))
            {
                MessageBox.Show("单位代码不能为空", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return null;
            }

            JTableSetting setting = null;
            int codeL = dwdm.Length;
            if (codeL == 11)//检查是否已经被合并
            {
                var schoolDal = DALResolver.Instance.Resolve<DataAccess.School.IDALSchool>();
                var item = schoolDal.SelectDetail(dwdm);
                if (item != null)
                {
                    // The existing comment marks ZXXLB 2 as a merged school. Outside web mode its
                    // data state and validation tips are deleted first. The message then names the
                    // school it merged into, with extra details when that school can be found, and
                    // no control is returned.
                    if (item.ZXXLB == 2) //已经被合并学校
                    {
                        if (UserContext.Instance.DataBaseOption != IxvoLia.Model.Enums.DataBaseOptions.Web)
                        {
                            //存为删除状态
                            var dal = DALResolver.Instance.Resolve<DataAccess.Code.IDALCode>();
                            dal.DeleteSchoolData_DataState_VaildTip(item.XXDM, SqlHelper.DBDataName);
                        }
                        var model = schoolDal.SelectDetail(item.ZXXXXDM);
                        if (model != null)
                        {
                            MessageBox.Show(string.Format("当前学校是被合并校，数据合并到学校：\n\r{0} \n\r{1} \n\r{2} \n\r{3} ", item.ZXXXXDM, model.XXMC, model.DQDM, model.DQMC));
                        }
                        else
                        {
                            MessageBox.Show(string.Format("当前学校是被合并校，数据合并到{0}填报", item.ZXXXXDM));
                        }
                        return null;
                    }

                    // The school record fills the setting; JGS is cast to int.
                    setting = new JTableSetting()
                    {
                        DWDM = item.XXDM,
                        DWMC = item.XXMC,
                        DQDM = item.DQDM,
                        DQMC = item.DQMC,
                        LSGXDM = item.LSGXDM,
                        LSGXMC = item.LSGXMC,
                        XXLBDM = item.XXLBDM,
                        XXLBMC = item.XXLBMC,
                        CXFLDM = item.CXFLDM,
                        CXFLMC = item.CXFLMC,
                        PHX = item.PHX,
                        MZXX = item.MZXX,
                        JGS = (int)item.JGS
                    };
                }
                else
                {
                    MessageBox.Show(string.Format("无效的学校代码:{0}", dwdm));
                    return null;
                }
            }
            else
            {
                // Region option values 31, 4 and -1 produce no setting. They, and a region lookup
                // that returns null, make Create return null without a message.
                var region = ReporterHelper.RegionOption(dwdm);
                if ((int)region != 31 && (int)region != 4 && (int)region != -1)
                {
                    var dal = DALResolver.Instance.Resolve<DataAccess.Region.IDALRegion>();
                    var item = dal.Select(dwdm, false, "regioninfo", "");
                    if (item != null)
                    {
                        setting = new JTableSetting()
                        {
                            DWDM = item.DQDM,
                            DWMC = item.DQMC,
                            DQDM = item.DQDM,
                            DQMC = item.DQMC,
                            LSGXDM = 0,
                            LSGXMC = string.Empty,
                            XXLBDM = 0,
                            XXLBMC = string.Empty,
                            CXFLDM = 0,
                            CXFLMC = string.Empty,
                            JGS = 0
                        };
                    }
                }
            }

            if (setting != null)
            {
                var iJTableDataState = DALResolver.Instance.Resolve<DataAccess.JTableDataState.IDALJTableDataState>();
                var isState = iJTableDataState.Select(dwdm);
                // Only the first state record is checked. State 3 is treated as the empty-data
                // case named in the message, and no control is created.
                if (isState != null && isState.Count > 0 && isState[0].State == 3)
                {
                    MessageBox.Show("该学校已填写空数据说明，无需填写数据", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return null;
                }
                // The constructor has already built the view. Show(setting) uses the default data
                // source, so it replaces JTableContext's shared DataAchieve with a new
                // DataBaseDataAchieve.
                var jTableControl = new JTableControl();
                jTableControl.Show(setting);
                return jTableControl;
            }
            return null;
        }

        /// <summary>
        /// initialize JTableWindow
        /// 
        /// </summary>
        /// <param name="Setting"></param>
        public void Show(JTableSetting setting, IDataAchieve DataAchieve = null)
        {
            // An invalid setting leaves the control without loaded data and shows no message.
            if (JTableSettingHelper.CheckSetting(setting))
            {
                if (DataAchieve == null)
                {
                    DataAchieve = new DataBaseDataAchieve();
                }
                // The data source is stored in the singleton context, so it affects every control
                // that reads JTableContext afterwards.
                JTableContext.Instance.DataAchieve = DataAchieve;
                var entity = JTableContext.Instance.DataAchieve.AchieveDataState(setting.DWDM);
                // This repeats Create's state-3 check through the data source, which also covers
                // reloads from the clear and mode-switch handlers. Setting is not updated when the
                // check stops the load.
                if (entity != null && entity.State == 3)
                {
                    MessageBox.Show("该学校已填写空数据说明，无需填写数据", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                Setting = setting;
                // The report year is fixed at 2017 on this path.
                jTableView.Load(2017, Setting);
            }
        }

        //控制server同步客户端
        void Show(int year, JTableSetting setting, IDataAchieve DataAchieve)
        {
            // Runs only when the data layer uses the web option. Unlike the public overload, it
            // does not default a null DataAchieve.
            var dataBaseOption = DALResolver.Instance.DataBaseOption;
            if (dataBaseOption != DataBaseOptions.Web)
            {
                return;
            }

            if (JTableSettingHelper.CheckSetting(setting))
            {
                JTableContext.Instance.DataAchieve = DataAchieve;
                Setting = setting;

                jTableView.Load(year, Setting);
            }
        }



        #region 检查数据的变更
        /// <summary>
        /// 检查数据的变更
        /// </summary>
        public void CheckDirty()
        {
            if (this.jTableView != null)
            {
                this.jTableView.CheckDirty();
            }
        }
        #endregion

        #region 清除页面
        /// <summary>
        /// Performs CreateJTableView's teardown without building a new view. Afterwards Mark,
        /// ShowDataChangeInfo and CheckDirty do nothing, while gotoColumn and the view event
        /// handlers read jTableView directly.
        /// </summary>
        internal void ClearView()
        {
            if (this.jTableView != null)
            {
                this.jTableView.OnVaildInfoShowHandler -= jTableView_OnVaildInfoShowHandler;

                this.jTableView.OnCreatingGJCFHandler -= jTableView_OnCreatingGJCFHandler;
                this.jTableView.OnEditingGJCFHandler -= jTableView_OnEditingGJCFHandler;
                this.jTableView.OnZXXCFModeSwitchedHandler -= jTableView_OnZXXCFModeSwitchedHandler;

                this.jTableView.OnDataClearHandler -= jTableView_OnDataClearHandler;

                this.jTableView.OnPrintHandler -= jTableView_OnPrintHandler;
                this.jTableView.OnPrintPreviewHandler -= jTableView_OnPrintPreviewHandler;

                this.jTableView.OnDataCompareSettingHandler -= jTableView_OnDataCompareSettingHandler;
                this.jTableView.OnDataDbReasonHandler -= jTableView_OnDataDbReasonHandler;

                this.jTableView.JTableDataComparer = null;

                this.jTableView.Dispose();

                this.jtableContainer.Child = null;
                this.jTableView = null;
            }
        }
        #endregion
    }
}
