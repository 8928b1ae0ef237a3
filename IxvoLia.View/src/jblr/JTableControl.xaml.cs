/*
 * Hosts a report-table view inside an MDI child window and connects its events to dialogs,
 * printing, preview and reloading. Static Create turns a unit code into a JTableSetting. An
 * 11-character code is read from a school record and any other code from a region record. Create
 * refuses merged schools and units whose data state is 3, then calls the instance Show. Show
 * validates the setting through JTableSettingHelper.CheckSetting and loads it into the current
 * jTableView, so CreateJTableView must have run first. Clearing data or switching the split mode
 * rebuilds the view and loads it again with the same setting and the data source kept in the
 * JTableContext singleton.
 */
using IxvoLia.Common;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.DataAccess.JTableDataState;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.ExcelSpliter;
using IxvoLia.JTableLib;
using IxvoLia.JTableLib.Common;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using IxvoLia.View.bbdy;
using IxvoLia.View.jbjy;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Shapes;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using WPF.MDI;
using ReporterHelper = IxvoLia.Common.ReporterHelper;

namespace IxvoLia.View.jblr
{
    public partial class JTableControl: MdiChild
    {
        /// <summary>
        /// Container that receives the modal dialogs this control opens. Each dialog handler first
        /// copies Container into it when Container is non-null, so a value set here is used only
        /// when Container is null.
        /// </summary>
        public MdiContainer OwnerContainer
        {
            get
            {
                return _OwnerContainer;
            }
            set
            {
                _OwnerContainer = value;
            }
        }
        /// <summary>
        /// Setting last loaded into the view; it is assigned only after validation and the
        /// data-state check pass.
        /// </summary>
        JTableSetting Setting;
        /// <summary>
        /// Current view. CreateJTableView replaces it, so no reference to it should be held across
        /// a data clear or a mode switch.
        /// </summary>
        JTableView jTableView;

        MdiContainer _OwnerContainer;

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        public static CloseWindow closeWindows;

        /// <summary>
        /// The view is built at construction, so a new control always has a jTableView ready for
        /// Show.
        /// </summary>
        public JTableControl()
        {
            InitializeComponent();
            CreateJTableView();            
        }

        public void CreateJTableView()
        {
            // Before the old view is disposed, each handler added below is removed and its
            // comparer cleared, so the disposed view can no longer call back into this control;
            // the container child is emptied before the new view is put in.
            if (jTableView != null)
            {
                jTableView.OnVaildInfoShowHandler -= new EventHandler<JTableLib.Common.VaildInfoEventArgs>(jTableView_OnVaildInfoShowHandler);
                jTableView.OnCreatingGJCFHandler -= new EventHandler<JTableLib.Common.GJCFEventArgs>(jTableView_OnCreatingGJCFHandler);
                jTableView.OnZXXCFModeSwitchedHandler -= new Action<object, JTableSetting>(jTableView_OnZXXCFModeSwitchedHandler);
                jTableView.OnDataClearHandler -= new Action<object, JTableSetting>(jTableView_OnDataClearHandler);
                jTableView.OnPrintHandler -= new Action<object, string, List<GenericKV<string, ExcelFile, string>>>(jTableView_OnPrintHandler);
                jTableView.OnPrintPreviewHandler -= new Action<object, string, List<GenericKV<string, ExcelFile, string>>>(jTableView_OnPrintPreviewHandler);
                jTableView.OnDataCompareSettingHandler -= new Action<object, JTableSetting>(jTableView_OnDataCompareSettingHandler);
                jTableView.JTableDataComparer = null;

                jTableView.Dispose();
                jtableContainer.Child = null;
                jTableView = null;
            }

            jTableView = new JTableView();
            // The previous-year fill callback is attached only if the new view has none yet.
            if (jTableView.initLastData == null)
            {
                jTableView.initLastData = new InitLastYearData(AddLastData);
            }
            jTableView.OnVaildInfoShowHandler += new EventHandler<JTableLib.Common.VaildInfoEventArgs>(jTableView_OnVaildInfoShowHandler);
            jTableView.OnCreatingGJCFHandler += new EventHandler<JTableLib.Common.GJCFEventArgs>(jTableView_OnCreatingGJCFHandler);
            jTableView.OnZXXCFModeSwitchedHandler += new Action<object, JTableSetting>(jTableView_OnZXXCFModeSwitchedHandler);
            jTableView.OnDataClearHandler += new Action<object, JTableSetting>(jTableView_OnDataClearHandler);
            jTableView.OnPrintHandler += new Action<object, string, List<GenericKV<string, ExcelFile, string>>>(jTableView_OnPrintHandler);
            jTableView.OnPrintPreviewHandler += new Action<object, string, List<GenericKV<string, ExcelFile, string>>>(jTableView_OnPrintPreviewHandler);
            jTableView.OnDataCompareSettingHandler += new Action<object, JTableSetting>(jTableView_OnDataCompareSettingHandler);
            // This is the shared JTableDataCompar2014 instance that AddLastData and IsNCData also
            // read.
            jTableView.JTableDataComparer = JTableDataCompar2014.Instance;

            jtableContainer.Child = jTableView;
            jTableView.MouseMove += new MouseEventHandler(jTableView_MouseMove);
        }

        public JTableView JView { get { return jTableView; } }

        /// <summary>
        /// Selects the first table whose Sign and zxxcfxxlb both match, then activates the given
        /// cell on SelectedJTable as it stands after that selection. With no match, nothing
        /// changes.
        /// </summary>
        public void gotoColumn(int row,int column, string sign,short zxxcfxxlb) {
            var jtables = jTableView.viewModel.JTables();
            for (int i = 0; i < jtables.Count; i++) {
                if ((jtables[i] as IJTableBase).Setting.Sign == sign && (jtables[i] as IJTableBase).Setting.zxxcfxxlb == zxxcfxxlb)
                {
                    jTableView.viewModel.SelectedSettingItem = (jtables[i] as IJTableBase).Setting;
                    jTableView.viewModel.SelectedJTable.ActiveSheet.SetActiveCell(row, column);
                    return;
                }
            }
        }

        void jTableView_MouseMove(object sender, MouseEventArgs e)
        {
            // A cell tooltip is shown only when the hit test lands on the viewport and carries
            // viewport info. Every other move hides it.
            var point1 = e.GetPosition(jTableView.viewModel.SelectedJTable);
            var test = jTableView.viewModel.SelectedJTable.HitTest(point1.X, point1.Y);
            jTableView.HideCellToolTip();
            if (test.HitTestType == HitTestType.Viewport && test.ViewportInfo != null)
            {
                jTableView.ShowCellToolTip(test.ViewportInfo.Row, test.ViewportInfo.Column);
            }
        }

        /// <summary>
        /// Fills previous-year values only into tables signed j1_1 or j2_1. For each mapped column
        /// the key is the sign, a comma and the column name, e.g. j1_1 with column C1 gives
        /// "j1_1,C1". Only keys present in NCData are queried, and a non-empty reply is written as
        /// text to the cell at ExcelPosition[0], ExcelPosition[1]; an empty reply leaves the cell
        /// as it is.
        /// </summary>
        void AddLastData()
        {
            var jtables = jTableView.viewModel.JTables();
            //带入上年账套
            for (int i = 0; i < jtables.Count; i++)
            {
                JTable temp = jtables[i] as JTable;
                if (temp != null)
                {
                    if (temp.Setting.Sign == "j1_1" || temp.Setting.Sign == "j2_1")
                    {
                        foreach (var mapping in temp.Mapping.Items)
                        {
                            string str = IsNCData(temp.Setting.Sign + "," + mapping.DataColumnName);

                            if (!string.IsNullOrEmpty(str))
                            {
                                var data = JTableDataCompar2014.Instance.SelectLastYearData(temp.Setting, str);
                                // This reply makes the method return at once with a prompt, so
                                // later cells and tables stay unfilled and the completion message
                                // is not shown.
                                if (data == "无账套")
                                {
                                    MessageBox.Show("请设置上年账套!");
                                    return;
                                }

                                if (!string.IsNullOrEmpty(data))
                                {
                                    temp.ActiveSheet.Cells[mapping.ExcelPosition[0], mapping.ExcelPosition[1]].Text = data;
                                }
                            }
                        }
                    }
                }
            }
            MessageBox.Show("预置上年数据完成！");
        }

        /// <summary>
        /// 是否是年初数
        /// </summary>
        string IsNCData(string signANDColumnName)
        {
            // Returns the NCData value for the key, or an empty string when the key is absent,
            // which AddLastData skips.
            if (JTableDataCompar2014.Instance.NCData.ContainsKey(signANDColumnName))
            {
                return JTableDataCompar2014.Instance.NCData[signANDColumnName];
            }
            return string.Empty;
        }


        void jTableView_OnPrintPreviewHandler(object arg1, string arg2, List<GenericKV<string, ExcelFile, string>> arg3)
        {
            // The tables are split into files under a fresh GUID for the user's current year. Each
            // split file becomes one XPS document below.
            var result = BaoBiaoPrinterInterface.JTableSpliterFiles(UserContext.Instance.CurrentYear, Guid.NewGuid().ToString(), arg3);

            GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");

            List<FixedDocumentSequence> xpsDocs = new List<FixedDocumentSequence>();
            List<XpsDocument> xpsPackages = new List<XpsDocument>();

            foreach (ExcelAfterSplitItem item in result)
            {
                ExcelFile f = ExcelFile.Load(item.FilePath);

                var specialunitfilename = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(item.FilePath), String.Format("{0}{1}.xps", System.IO.Path.GetFileNameWithoutExtension(item.FilePath), Guid.NewGuid().ToString()));

                f.Save(specialunitfilename, SaveOptions.XpsDefault);

                // Each preview document is saved to a uniquely named XPS file next to its split
                // Excel file, so repeated previews never collide on a file name. The package stays
                // open until the preview closes, because its pages are loaded while shown.
                XpsDocument xpsd = new XpsDocument(specialunitfilename, FileAccess.Read);
                xpsPackages.Add(xpsd);
                xpsDocs.Add(xpsd.GetFixedDocumentSequence());
            }

            // All documents are merged into the first sequence, so page order follows split order.
            FixedDocumentSequence fds = MergeXpsDocument(xpsDocs);

            jblrPrintPreview window = new jblrPrintPreview() { Owner = Application.Current.MainWindow };

            window.Preview(arg2, fds);
            window.ShowDialog();
            // Packages are closed only after the modal preview returns.
            foreach (XpsDocument xpsd in xpsPackages)
            {
                xpsd.Close();
            }
        }

        /// <summary>
        /// Appends copies of every later sequence's document references to the first sequence and
        /// returns that first sequence, which is changed in place. With sequences holding 2, 1 and
        /// 3 references, the result holds 6 in that order. A single-item list comes back unchanged,
        /// and an empty list throws on the index 0 read.
        /// </summary>
        public static FixedDocumentSequence MergeXpsDocument(IList<FixedDocumentSequence> xpsDocmentList)
        {
            FixedDocumentSequence mergedFixedDocumentSequence = xpsDocmentList[0];
            for (int xpsDocIndex = 1; xpsDocIndex < xpsDocmentList.Count; xpsDocIndex++)
            {
                FixedDocumentSequence fixedDocumentSequence = xpsDocmentList[xpsDocIndex];
                foreach (DocumentReference fixedDocumentReference in fixedDocumentSequence.References)
                {
                    DocumentReference newdocRef = new DocumentReference();
                    FillDocumentReference(newdocRef, fixedDocumentReference);
                    mergedFixedDocumentSequence.References.Add(newdocRef);
                }
            }
            return mergedFixedDocumentSequence;
        }

        /// <summary>
        /// A reference with a base URI is copied by Source and BaseUri, so the copy points at the
        /// same location. Otherwise the document is fetched with forced reload and attached
        /// directly, and a null document leaves the target empty.
        /// </summary>
        private static void FillDocumentReference(DocumentReference target, DocumentReference source)
        {
            if (((IUriContext)source).BaseUri != null)
            {
                target.Source = source.Source;
                ((IUriContext)target).BaseUri = ((IUriContext)source).BaseUri;
            }
            else
            {
                FixedDocument document = source.GetDocument(true);
                if (document != null)
                {
                    target.SetDocument(document);
                }
            }
        }

        /// <summary>
        /// Opens the comparison settings as a modal MDI child; when it closes, the view reloads its
        /// comparer so edited settings take effect.
        /// </summary>
        void jTableView_OnDataCompareSettingHandler(object arg1, JTableSetting arg2)
        {
            DataCompareConfigrue dataCompareConfigrue = new DataCompareConfigrue();

            dataCompareConfigrue.Closed += (object s, RoutedEventArgs o) =>
                {
                    jTableView.ReLoadDataComparer();
                };
            dataCompareConfigrue.IsModal = true;

            // Container is preferred when present; otherwise OwnerContainer must already have been
            // set.
            if (Container != null)
            {
                this.OwnerContainer = Container;
            }
            this.OwnerContainer.Children.Add(dataCompareConfigrue);
        }

        /// <summary>
        /// Printing hands the tables to the printer helper under a new GUID, with no preview or XPS
        /// step.
        /// </summary>
        void jTableView_OnPrintHandler(object arg1, string name, List<GenericKV<string, ExcelFile, string>> arg2)
        {
            BaoBiaoPrinterInterface.PrintJTable(Guid.NewGuid().ToString(), arg2);
        }

        /// <summary>
        /// Rebuilds the view from scratch and reloads it with the same setting and the data source
        /// already in JTableContext, then tells the user the data was cleared.
        /// </summary>
        void jTableView_OnDataClearHandler(object arg1, JTableSetting setting)
        {
            CreateJTableView();
            this.Show(setting, JTableContext.Instance.DataAchieve);

            MessageBox.Show("数据已清理，可以重新填写", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Performs the same rebuild and reload as after a data clear, but the message is shown
        /// before loading.
        /// </summary>
        void jTableView_OnZXXCFModeSwitchedHandler(object arg1, JTableSetting setting)
        {
            CreateJTableView();
            MessageBox.Show("中小学拆分模式已切换", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            this.Show(setting, JTableContext.Instance.DataAchieve);
        }

        /// <summary>
        /// Opens the validation tip list for the unit and its split mode as a modal MDI child.
        /// Picking a tip marks it in the view and closes the list, and closing the list unhooks the
        /// selection handler.
        /// </summary>
        void jTableView_OnVaildInfoShowHandler(object sender, JTableLib.Common.VaildInfoEventArgs e)
        {
            JBJYListSchool listSchool = new JBJYListSchool();
            listSchool.OnSelectedItemChangedHandler += new Action<object, ModelValidtip>(vaildInfo_OnSelectedItemChangedHandler);
            listSchool.Closing += new RoutedEventHandler(vaildInfo_Closing);
            listSchool.Load(e.Setting.DWDM, e.DataState.ZXXCFMode, null, null, null, null, "validtip");
            listSchool.IsModal = true;

            if (Container != null)
            {
                this.OwnerContainer = Container;
            }
            this.OwnerContainer.Children.Add(listSchool);
        }

        void vaildInfo_Closing(object sender, RoutedEventArgs e)
        {
            (sender as JBJYListSchool).OnSelectedItemChangedHandler -= new Action<object, ModelValidtip>(vaildInfo_OnSelectedItemChangedHandler);
        }

        /// <summary>
        /// Marks the tip in the current view and closes the sending list, which must be an
        /// MdiChild.
        /// </summary>
        void vaildInfo_OnSelectedItemChangedHandler(object arg1, ModelValidtip arg2)
        {
            jTableView.Mark(arg2);
            (arg1 as MdiChild).Close();
        }

        /// <summary>
        /// 标记指定的单元格
        /// </summary>
        public void Mark(ModelValidtip arg2)
        {
            // A null tip, or a control without a view, is ignored.
            if (arg2 != null && jTableView != null)
            {
                jTableView.Mark(arg2);
            }
        }

        /// <summary>
        /// Opens a modal window seeded from the setting's DQDM and LSGXDM. The selection there
        /// creates the group in the view and then closes the window.
        /// </summary>
        void jTableView_OnCreatingGJCFHandler(object sender, JTableLib.Common.GJCFEventArgs e)
        {
            GJCFSelectWindow gcjfView = new GJCFSelectWindow();
            gcjfView.IsModal = true;
            gcjfView.Init(e.Setting, ((JTableSetting)e.Setting).DQDM, ((JTableSetting)e.Setting).LSGXDM);
            gcjfView.OnGJCFSelectedHandler += new EventHandler<GJCFSelectEventArgs>(gcjfView_OnGJCFSelectedHandler);

            if (Container != null)
            {
                this.OwnerContainer = Container;
            }
            this.OwnerContainer.Children.Add(gcjfView);
        }

        void gcjfView_OnGJCFSelectedHandler(object sender, GJCFSelectEventArgs e)
        {
            jTableView.GreateGJCFGroup(e.Setting.zxxcfxxlb, e.DQDM, e.DQMC, e.LSGXDM, e.LSGXMC);
            (sender as MdiChild).Close();
        }

        /// <summary>
        /// Holds the control most recently created by the static Show. The Loaded handler acts on
        /// this field, not on its sender.
        /// </summary>
        private static JTableControl jtableControl;
        /// <summary>
        /// Creates the control for a unit code on the UI thread through a synchronous
        /// Dispatcher.Invoke and adds it to the container. When Create returns null, nothing is
        /// added.
        /// </summary>
        public static void Show(MdiContainer container, string dwdm)
        {
            if (container == null)
            {
                MessageBox.Show("组件容器不能为空", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                jtableControl = Create(dwdm);
                if (jtableControl == null)
                {
                    return;
                }
                jtableControl.Loaded += new RoutedEventHandler(jtableControl_Loaded);

                jtableControl.Closed += JtableControl_Closed;

                container.Children.Add(jtableControl);
            }));
        }

        /// <summary>
        /// Runs the static closeWindows callback, if one is set, when a control opened through the
        /// static Show closes.
        /// </summary>
        private static void JtableControl_Closed(object sender, RoutedEventArgs e)
        {
            if (closeWindows != null)
            {
                closeWindows();
            }
        }


        /// <summary>
        /// The handler unsubscribes itself, so maximizing happens only on the first load.
        /// </summary>
        static void jtableControl_Loaded(object sender, RoutedEventArgs e)
        {
            jtableControl.Loaded -= new RoutedEventHandler(jtableControl_Loaded);
            jtableControl.WindowState = WindowState.Maximized;
        }

        /// <summary>
        /// Returns a control loaded for the unit, or null after telling the user why. A code that
        /// is not 11 characters long is read as a region only when RegionOption gives something
        /// other than None or xxzzqh. Before the control is built, a data state list whose first
        /// entry has State 3 stops the process.
        /// </summary>
        public static JTableControl Create(string dwdm)
        {
            if (string.IsNullOrEmpty(dwdm))
            {
                MessageBox.Show("单位代码不能为空", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return null;
            }
            JTableSetting setting = null;
            if (dwdm.Length == 11)        //学校
            {
                IDALSchool dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
                var school = dalSchool.SelectDetail(dwdm);

                if (school != null)
                {
                    // When ZXXLB is 2, DeleteSchoolData_DataState_VaildTip runs for the school's
                    // XXDM unless the database is in-memory SQLite. The school named by ZXXXXDM is
                    // then reported, with details when found, and no control is made.
                    if (school.ZXXLB == 2)
                    {
                        if (UserContext.Instance.DataBaseOption != DataBaseOptions.SqliteInMemory)
                        {
                            DALResolver.Instance.Resolve<IDALCode>().DeleteSchoolData_DataState_VaildTip(school.XXDM, SqlHelper.DBDataName);
                        }

                        var targetSchool = dalSchool.SelectDetail(school.ZXXXXDM);
                        if (targetSchool != null)
                        {
                            MessageBox.Show(string.Format("当前学校是被合并校，数据合并到学校：\n\r{0} \n\r{1} \n\r{2} \n\r{3} ", school.ZXXXXDM, targetSchool.XXMC, targetSchool.DQDM, targetSchool.DQMC));
                        }
                        else
                        {
                            MessageBox.Show(string.Format("当前学校是被合并校，数据合并到{0}填报", school.ZXXXXDM));
                        }

                        return null;
                    }

                    setting = new JTableSetting();
                    setting.DWDM = school.XXDM;
                    setting.DWMC = school.XXMC;
                    setting.DQDM = school.DQDM;
                    setting.DQMC = school.DQMC;
                    setting.LSGXDM = school.LSGXDM;
                    setting.LSGXMC = school.LSGXMC;
                    setting.XXLBDM = school.XXLBDM;
                    setting.XXLBMC = school.XXLBMC;
                    setting.CXFLDM = school.CXFLDM;
                    setting.CXFLMC = school.CXFLMC;
                    setting.JGS = (int)school.JGS;
                }
                else
                {
                    MessageBox.Show(string.Format("无效的学校代码:{0}", dwdm));
                    return null;
                }
            }
            else                        //非学校
            {
                var rct = ReporterHelper.RegionOption(dwdm);
                if (rct != RegionAdministrationOptions.None && rct != RegionAdministrationOptions.xxzzqh && rct != RegionAdministrationOptions.None)
                {
                    IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    var region = dalRegion.Select(dwdm);

                    if (region != null)
                    {
                        // A region unit uses its region code as both DWDM and DQDM with every
                        // school-only code at 0, which CheckSetting requires when the two codes
                        // are equal.
                        setting = new JTableSetting();
                        setting.DWDM = region.DQDM;
                        setting.DWMC = region.DQMC;
                        setting.DQDM = region.DQDM;
                        setting.DQMC = region.DQMC;
                        setting.LSGXDM = 0;
                        setting.LSGXMC = string.Empty;
                        setting.XXLBDM = 0;
                        setting.XXLBMC = string.Empty;
                        setting.CXFLDM = 0;
                        setting.CXFLMC = string.Empty;
                        setting.JGS = 0;
                    }
                }
            }

            if (setting != null)
            {
                var s = DALResolver.Instance.Resolve<IDALJTableDataState>().Select(dwdm);
                if (s != null && s.Count > 0 && s[0].State == 3)
                {
                    MessageBox.Show("该学校已填写空数据说明，无需填写数据", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return null;
                }

                JTableControl jcontrol = new JTableControl();
                // Passing a null data source makes Show fall back to DataBaseDataAchieve.
                jcontrol.Show(setting, null);

                return jcontrol;
            }

            return null;
        }

        /// <summary>
        /// Validates and completes the setting and stores the data source in the shared
        /// JTableContext. It stops if that source reports State 3 for the unit; otherwise it
        /// records the setting and loads the view for year 2016.
        /// </summary>
        public void Show(JTableSetting setting, IDataAchieve DataAchieve = null)
        {
            #region 检查设置
            if (JTableSettingHelper.CheckSetting(setting))
            {
                if (DataAchieve == null)
                {
                    DataAchieve = new DataBaseDataAchieve();
                }

                // The data source is stored before the state check, so it stays in the context
                // even when loading is refused.
                JTableContext.Instance.DataAchieve = DataAchieve;
                ModelJTableDataState s = JTableContext.Instance.DataAchieve.AchieveDataState(setting.DWDM);
                if (s != null && s.State == 3)
                {
                    MessageBox.Show("该学校已填写空数据说明，无需填写数据", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                Setting = setting;
                jTableView.Load(2016, Setting);
            }
            #endregion
        }

        /// <summary>
        /// Loads with a caller-given year and data source, but only when the database option is
        /// in-memory SQLite; in every other mode it returns without loading.
        /// </summary>
        private void Show(int year, JTableSetting setting, IDataAchieve dataAchieve)
        {
            if (DALResolver.Instance.DataBaseOption != DataBaseOptions.SqliteInMemory)
            {
                return;
            }
            #region 检查设置
            if (JTableSettingHelper.CheckSetting(setting))
            {
                JTableContext.Instance.DataAchieve = dataAchieve;
                Setting = setting;
                jTableView.Load(year, Setting);
            }
            #endregion
        }
    }
}
