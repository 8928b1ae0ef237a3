/*
 * Hosts a JTableView inside an MDI child for entering table data for one school or region, and
 * routes the view's events to dialogs, printing and reloads. The static Create turns a unit code
 * into a JTableSetting through the data-access layer. It refuses merged schools and units that
 * have declared no data, then calls the instance Show to load the view. Clear and mode-switch
 * events rebuild the view through CreateJTableView and reload it with the data source kept in
 * JTableContext. Popup windows go into this control's Container when it has one, otherwise into
 * OwnerContainer.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using WPF.MDI;
using System.Windows.Controls;
using System.Linq;
using System.IO;
using System.Windows.Xps.Packaging;
using System.Windows.Documents;
using System.Windows.Markup;

using Beldevo.JTableLib.Common;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model._2015;
using IxvoLia.JTableLibUnity;
using IxvoLia.Unity;
using Beldevo.Common;
using ReporterHelper = Beldevo.Common.ReporterHelper;
using Beldevo.Model.Enums;
using Beldevo.DataAccess.School;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.JTableDataState;
using Beldevo.Module2015.bbdy;
using Beldevo.Module2015.jbjy;
using Beldevo.Model;
using IxvoLia.Model;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;
using ModelSchoolInfo = Beldevo.Model._2015.ModelSchoolInfo;
using GemBox.Spreadsheet;
using Beldevo.Configuration;
using Beldevo.ExcelSpliter;
using Beldevo.JTableLib;

namespace Beldevo.Module2015.jblr
{
    /// <summary>
    /// JTableControl.xaml 的交互逻辑
    /// </summary>
    public partial class JTableControl : MdiChild
    {
        /// <summary>
        /// Setting last accepted by the public or private Show and handed to jTableView.Load.
        /// </summary>
        JTableSetting Setting;
        /// <summary>
        /// Current view; CreateJTableView replaces it, so handlers read this field each time
        /// instead of caching the view.
        /// </summary>
        JTableView jTableView = null;

        /// <summary>
        /// Fallback host for popups: it must be set by the caller when this control is not itself
        /// inside an MDI container, and it is overwritten with Container whenever a popup opens and
        /// Container is set.
        /// </summary>
        private MdiContainer _OwnerContainer;
        /// <summary>
        /// 父容器
        /// </summary>
        public MdiContainer OwnerContainer
        {
            get { return _OwnerContainer; }
            set { _OwnerContainer = value; }
        }

        /// <summary>
        /// 不作为MDI子窗体（嵌在录入树的右侧）时为true：子窗体由 OwnerContainer 打开。
        /// </summary>
        public bool NotMdiWindow { get; set; }

        /// <summary>
        /// The view is built here so that Show can load it right after construction, as Create
        /// does.
        /// </summary>
        public JTableControl()
        {
            InitializeComponent();
            CreateJTableView();
        }


        /**
         * 创建jTableView对象
         * */
        public void CreateJTableView()
        {
            // When rebuilding, each of the seven handlers is detached before Dispose, so the old
            // view keeps no references back to this control and cannot raise events into it.
            if (jTableView != null)
            {
                jTableView.OnVaildInfoShowHandler -= jTableView_OnVaildInfoShowHandler;
                jTableView.OnCreatingGJCFHandler -= jTableView_OnCreatingGJCFHandler;
                jTableView.OnZXXCFModeSwitchedHandler -= jTableView_OnZXXCFModeSwitchedHandler;
                jTableView.OnDataClearHandler -= jTableView_OnDataClearHandler;
                jTableView.OnPrintHandler -= jTableView_OnPrintHandler;
                jTableView.OnPrintPreviewHandler -= jTableView_OnPrintPreviewHandler;
                jTableView.OnDataCompareSettingHandler -= jTableView_OnDataCompareSettingHandler;

                jTableView.JTableDataComparer = null;
                jTableView.Dispose();
                // The old view is removed from the host border before its reference is dropped, so
                // the disposed view is no longer displayed.
                jtableContainer.Child = null;
                jTableView = null;
            }
            // The new view gets the same seven handlers and the shared comparer instance, and it
            // is placed in the border only after it has been fully wired.
            jTableView = new JTableView();
            jTableView.OnVaildInfoShowHandler += jTableView_OnVaildInfoShowHandler;
            jTableView.OnCreatingGJCFHandler += jTableView_OnCreatingGJCFHandler;
            jTableView.OnZXXCFModeSwitchedHandler += jTableView_OnZXXCFModeSwitchedHandler;
            jTableView.OnDataClearHandler += jTableView_OnDataClearHandler;
            jTableView.OnPrintHandler += jTableView_OnPrintHandler;
            jTableView.OnPrintPreviewHandler += jTableView_OnPrintPreviewHandler;
            jTableView.OnDataCompareSettingHandler += jTableView_OnDataCompareSettingHandler;
            jTableView.JTableDataComparer = JTableDataCompar2014.Instance;
            jtableContainer.Child = jTableView;
        }

        /// <summary>
        /// Previews arg3 by splitting it into Excel files, keyed by the current year and a fresh
        /// GUID, then converting each file to XPS and merging all of them into one sequence shown
        /// in a modal window titled by arg2.
        /// </summary>
        void jTableView_OnPrintPreviewHandler(object arg1, string arg2, List<GenericKV<string, ExcelFile, string>> arg3)
        {
            /*
             * 预览打印
             * 1、根据分sheet页的结果，将相应的tab结果，放到对应的页面上去
             * */
            var splitFiles = BaoBiaoPrinterInterface.JTableSpliterFiles(UserContext.Instance.CurrentYear, Guid.NewGuid().ToString(), arg3);

            // The spreadsheet license has to be set before the first ExcelFile.Load in the loop
            // below.
            SpreadsheetInfo.SetLicense("EQU2-1000-0000-000U");
            var xpsDocList = new List<FixedDocumentSequence>();
            var xpsDocuments = new List<XpsDocument>();
            foreach (ExcelAfterSplitItem item in splitFiles)
            {
                var excel = ExcelFile.Load(item.FilePath);
                // The XPS file sits next to its source, with a GUID appended to the base name, so
                // repeated previews never overwrite each other; for example, C:\t\a.xlsx becomes
                // C:\t\a<guid>.xps.
                var readerPath = Path.Combine(Path.GetDirectoryName(item.FilePath), String.Format("{0}{1}.xps", Path.GetFileNameWithoutExtension(item.FilePath), Guid.NewGuid().ToString()));
                excel.Save(readerPath, SaveOptions.XpsDefault);

                // The document stays open until the preview closes, because pages are loaded
                // later from the references kept in the merged sequence.
                var xpsDocument = new XpsDocument(readerPath, System.IO.FileAccess.Read);
                xpsDocuments.Add(xpsDocument);
                xpsDocList.Add(xpsDocument.GetFixedDocumentSequence());
            }

            // All pages end up in the first file's sequence (see MergeXpsDocument), so the preview
            // shows one continuous document.
            var fixDocSqu = MergeXpsDocument(xpsDocList);
            jblrPrintPreview jblrPrintPrev = new jblrPrintPreview();
            jblrPrintPrev.Owner = Application.Current.MainWindow;
            jblrPrintPrev.Preview(arg2, fixDocSqu);
            // ShowDialog is modal, so control returns here only after the preview window is
            // closed, and only then does the loop below close the packages.
            jblrPrintPrev.ShowDialog();
            foreach (var xpsDocument in xpsDocuments)
            {
                xpsDocument.Close();
            }
        }

        /// <summary>
        /// Appends the references of every later sequence to the first one, then returns that first
        /// sequence after mutating it. The list must hold at least one sequence. Each reference is
        /// copied into a new DocumentReference, because the existing object already belongs to its
        /// own sequence. For example, sequences with 1, 2 and 1 references leave the first one with
        /// 4.
        /// </summary>
        public static FixedDocumentSequence MergeXpsDocument(IList<FixedDocumentSequence> xpsDocmentList)
        {
            FixedDocumentSequence baseXpsDocment = xpsDocmentList[0];

            for (int i = 1; i < xpsDocmentList.Count; i++)
            {
                foreach (DocumentReference reference in xpsDocmentList[i].References)
                {
                    DocumentReference newDoc = new DocumentReference();
                    FillDocumentReference(newDoc, reference);
                    baseXpsDocment.References.Add(newDoc);
                }
            }

            return baseXpsDocment;
        }

        private static void FillDocumentReference(DocumentReference target, DocumentReference source)
        {
            // A reference with a base URI keeps pointing at the same part: Source and BaseUri are
            // both copied, so the document loads from its package only when needed.
            if (((IUriContext)source).BaseUri != null)
            {
                target.Source = source.Source;
                ((IUriContext)target).BaseUri = ((IUriContext)source).BaseUri;
            }
            else
            {
                // Without a base URI, the document is loaded now (GetDocument(true) forces the
                // load) and the loaded instance is attached directly.
                FixedDocument document = source.GetDocument(true);
                // If no document can be loaded, the target stays empty but is still appended by
                // MergeXpsDocument.
                if (document != null)
                {
                    target.SetDocument(document);
                }
            }
        }

        /// <summary>
        /// Opens the data-compare configuration as a modal popup; closing it makes the view reload
        /// its comparer, so changed settings take effect without rebuilding the view.
        /// </summary>
        void jTableView_OnDataCompareSettingHandler(object arg1, JTableSetting arg2)
        {
            DataCompareConfigrue schoolInfoEdit = new DataCompareConfigrue();
            schoolInfoEdit.Closed += (s, o) =>
            {
                jTableView.ReLoadDataComparer();
            };
            schoolInfoEdit.IsModal = true;
            if (this.Container != null)
            {
                OwnerContainer = this.Container;
            }
            OwnerContainer.Children.Add(schoolInfoEdit);
        }

        /// <summary>
        /// Sends the sheets straight to the printer, with a fresh GUID as the batch key; the name
        /// argument is not passed on.
        /// </summary>
        void jTableView_OnPrintHandler(object arg1, string name, List<GenericKV<string, ExcelFile, string>> arg2)
        {
            BaoBiaoPrinterInterface.PrintJTable(Guid.NewGuid().ToString(), arg2);
        }

        /**
         * 数据清除的实现
         * */
        void jTableView_OnDataClearHandler(object arg1, JTableSetting setting)
        {
            this.CreateJTableView();
            this.Show(setting, JTableContext.Instance.DataAchieve);
            System.Windows.MessageBox.Show("数据已清理，可以重新填写", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// 注销中小学新模式的实现
        /// </summary>
        void jTableView_OnZXXCFModeSwitchedHandler(object arg1, JTableSetting setting)
        {
            this.CreateJTableView();
            System.Windows.MessageBox.Show("中小学拆分模式已切换", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            this.Show(setting, JTableContext.Instance.DataAchieve);
        }

        /**
         * 提示信息显示
         * */
        void jTableView_OnVaildInfoShowHandler(object sender, VaildInfoEventArgs e)
        {
            // Lists the validtip entries for this unit; picking one marks it in the view and
            // closes the list.
            JBJYListSchool vaildInfo = new JBJYListSchool();
            vaildInfo.OnSelectedItemChangedHandler += vaildInfo_OnSelectedItemChangedHandler;
            vaildInfo.Closing += vaildInfo_Closing;
            vaildInfo.Load(e.Setting.DWDM,  table:"validtip");
            if (this.Container != null)
            {
                OwnerContainer = this.Container;
            }
            OwnerContainer.Children.Add(vaildInfo);
        }

        /// <summary>
        /// Only the selection handler is detached here, so a closed list can no longer push marks
        /// into the view.
        /// </summary>
        void vaildInfo_Closing(object sender, RoutedEventArgs e)
        {
            (sender as JBJYListSchool).OnSelectedItemChangedHandler -=vaildInfo_OnSelectedItemChangedHandler;
        }

        /// <summary>
        /// Marks through the current jTableView field, so after a rebuild the mark goes to the new
        /// view.
        /// </summary>
        void vaildInfo_OnSelectedItemChangedHandler(object arg1, ModelValidtip arg2)
        {
            jTableView.Mark(arg2);
            (arg1 as MdiChild).Close();
        }


        /// <summary>
        /// 用于打开对应的验证信息定位
        /// </summary>
        /// <param name="arg2"></param>
        public void Mark(ModelValidtip arg2)
        {
            // A null item or a missing view is ignored silently.
            if (arg2 != null && jTableView != null)
            {
                jTableView.Mark(arg2);
            }
        }

        /// <summary>
        /// Opens a modal GJCF selection window, initialised with the setting's DQDM and LSGXDM; the
        /// chosen result is handled in gcjfView_OnGJCFSelectedHandler.
        /// </summary>
        void jTableView_OnCreatingGJCFHandler(object sender, GJCFEventArgs e)
        {
            GJCFSelectWindow gjcfView = new GJCFSelectWindow();
            gjcfView.IsModal = true;
            gjcfView.Init(e.Setting, (e.Setting as JTableSetting).DQDM, (e.Setting as JTableSetting).LSGXDM);
            gjcfView.OnGJCFSelectedHandler += gcjfView_OnGJCFSelectedHandler;
            if (this.Container != null)
            {
                OwnerContainer = this.Container;
            }
            OwnerContainer.Children.Add(gjcfView);
        }

        void gcjfView_OnGJCFSelectedHandler(object sender, GJCFSelectEventArgs e)
        {
            // Builds the group from the setting's zxxcfxxlb plus the chosen codes and names, then
            // closes the selection window that raised the event.
            jTableView.GreateGJCFGroup(e.Setting.zxxcfxxlb, e.DQDM, e.DQMC, e.LSGXDM, e.LSGXMC);
            (sender as MdiChild).Close();
        }
        #region 静态方法
        /// <summary>
        /// 带表格录入界面
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="container"></param>
        public static void Show(MdiContainer container, string dwdm)
        {
            // A null container only shows a message; nothing is created.
            if (container == null)
            {
                System.Windows.MessageBox.Show("组件容器不能为空", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // Invoke runs synchronously on the UI thread, so callers on other threads can use
            // this. A null from Create adds nothing, because Create has already shown its own
            // message, or none at all for an unknown or excluded unit.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                var jtcontrol = Create(dwdm);
                if (jtcontrol == null)
                {
                    return;
                }
                container.Children.Add(jtcontrol);
            }));
        }

        /**
         *按单位代码获取对应的带表格窗体对象
         * */
        public static JTableControl Create(string dwdm)
        {
            // Returns null after a message for an empty code, a merged school or a unit with state
            // 3. It returns null silently when the school or region is not found or the region
            // level is excluded.
            if (string.IsNullOrEmpty(dwdm))
            {
                System.Windows.MessageBox.Show("单位代码不能为空", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return null;
            }
            JTableSetting setting = null;
            int dwdmLenth = dwdm.Length;
            //数据录入判定带表格代码是学校还是区县
            if (dwdmLenth == 11)
            {
                IDALSchool dALSchool = DALResolver.Instance.Resolve<IDALSchool>();
                ModelSchoolInfo school = dALSchool.SelectDetail(dwdm);

                // 被合并校不能编辑带表格数据
                if (school != null && school.ZXXLB == 2)
                {
                    System.Windows.MessageBox.Show(string.Format("当前学校是被合并校，数据合并到{0}填报", school.ZXXXXDM));
                    return null;
                }

                if (school != null)
                {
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
            }
            else
            {
                var regionOption = ReporterHelper.RegionOption(dwdm);
                // Only region levels other than Xian and Sheng, and other than the value -1, are
                // loaded; the rest leave setting null.
                if (regionOption != RegionAdministrationOptions.Xian && regionOption != RegionAdministrationOptions.Sheng && (int)regionOption != -1)
                {
                    IDALRegion dALRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    ModelRegionInfo region = dALRegion.Select(dwdm, false);
                    if (region != null)
                    {
                        setting = new JTableSetting();
                        // A region acts as its own unit, so its code fills both DWDM and DQDM, and
                        // the school-only fields are zeroed or emptied.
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
                //先判断改学校是否为无数据
                IDALJTableDataState dALJTableDataState = DALResolver.Instance.Resolve<IDALJTableDataState>();
                var task = dALJTableDataState.Select(dwdm);
                // Only the first state entry is checked, and state 3 blocks entry. Show repeats
                // this check through the chosen data source.
                if (task != null && task.Count > 0 && task[0].State == 3)
                {
                    System.Windows.MessageBox.Show("该学校已填写空数据说明，无需填写数据", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return null;
                }

                var jtable = new JTableControl();
                // Passing null makes Show fall back to the database data source.
                jtable.Show(setting, null);
                return jtable;
            }
            return null;
        }
        #endregion


        public void Show(JTableSetting setting, IDataAchieve DataAchieve=null)
        {
            // If CheckSetting rejects the setting, nothing is loaded and no message appears.
            if (JTableSettingHelper.CheckSetting(setting))
            {
                if (DataAchieve == null)
                {
                    DataAchieve = new DataBaseDataAchieve();
                }
                // The data source is stored in the shared JTableContext, which the clear and
                // mode-switch handlers read back when they reload.
                JTableContext.Instance.DataAchieve = DataAchieve;
                //先判断改学校是否为无数据
                var result = JTableContext.Instance.DataAchieve.AchieveDataState(setting.DWDM);
                // The return happens before Setting changes, so a refused unit leaves the previous
                // setting and view content in place.
                if (result != null && result.State == 3)
                {
                    System.Windows.MessageBox.Show("该学校已填写空数据说明，无需填写数据", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                this.Setting = setting;
                this.jTableView.Load(UserContext.Instance.CurrentYear, this.Setting);
            }
        }

        /// <summary>
        /// 数据填报状态-没有加载
        /// </summary>
        /// <param name="setting"></param>
        private void Show(int year, JTableSetting setting, IDataAchieve DataAchieve)
        {
            // This overload loads only when the data-access layer is configured for Redis;
            // otherwise it returns without loading.
            if (DALResolver.Instance.DataBaseOption != IxvoLia.Model.Enums.DataBaseOptions.Redis)
            {
                return;
            }
            if (JTableSettingHelper.CheckSetting(setting))
            {
                // Unlike the public Show, it uses the given year instead of the current one, skips
                // the state-3 check and stores DataAchieve as given, even when it is null.
                JTableContext.Instance.DataAchieve = DataAchieve;
                this.Setting = setting;
                this.jTableView.Load(year, this.Setting);
            }
        }
    }
  
}
