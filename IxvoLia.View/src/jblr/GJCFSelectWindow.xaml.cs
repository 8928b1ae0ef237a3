/*
 * Lets the user pick a funding-source region code (DQDM) and department code (LSGXDM), then raises
 * OnGJCFSelectedHandler with that choice and the Setting it belongs to. The host must call Init
 * with the school's codes before the window loads, because the Loaded handler derives a shorter
 * region code from schoolDQDM and reads a per-year Excel sheet into configSettings. Button
 * commands arrive as strings through the view model's CommandStringArg. "dqdm" and "lsgxdm" open
 * modal picker dialogs inside the MDI container that write back into the view model. "ok"
 * validates the choice against the school's codes and configSettings before raising the event.
 */
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Common;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Unity;
using IxvoLia.View.dqdm;
using IxvoLia.View.lsgxdm;
using GalaSoft.MvvmLight.Command;
using GemBox.Spreadsheet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using IxvoLia.Configuration;

namespace IxvoLia.View.jblr
{
    /// <summary>
    /// GJCFSelectWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GJCFSelectWindow : WPF.MDI.MdiChild
    {
        GJCFSelectWindowViewModel viewModel;

        /// <summary>
        /// Filled in the Loaded handler from the per-year feitongjilsgx workbook and passed
        /// unchanged to GJCFContainFilter.Filter; it stays null until the window has loaded.
        /// </summary>
        List<GenericKV<string, int, string>> configSettings;

        string schoolDQDM;
        short schoolLSGXDM;
        /// <summary>
        /// Holds the school's DQDM cut to its first six characters when the code is nine characters
        /// long and does not end in "00000", otherwise the full code. It is also what DQDM returns
        /// to when the special multi-select option is cleared.
        /// </summary>
        string schoolXianDQDM;

        public GJCFSelectWindow()
        {
            this.InitializeComponent();

            viewModel = new GJCFSelectWindowViewModel();
            viewModel.PropertyChanged += viewModel_PropertyChanged;
            // The command is set before DataContext is assigned because CommandStringArg raises no
            // change notification, so the bindings must find it already in place.
            viewModel.CommandStringArg = new RelayCommand<string>(CommandStringArgExecute);
            this.DataContext = viewModel;
            this.Loaded += GJCFSelectWindow_Loaded;
        }

        /// <summary>
        /// Only MultiSelectSpecialDQDMIsSelected is handled. Checking it puts the fixed code
        /// "999999999" into DQDM; unchecking it restores schoolXianDQDM and overwrites any region
        /// the user had picked.
        /// </summary>
        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;

            switch (propertyName)
            {
                case "MultiSelectSpecialDQDMIsSelected":

                    if (viewModel.MultiSelectSpecialDQDMIsSelected)
                    {
                        viewModel.DQDM = "999999999";
                    }
                    else
                    {
                        viewModel.DQDM = schoolXianDQDM;
                    }

                    break;
                default:
                    break;
            }
        }

        void GJCFSelectWindow_Loaded(object sender, RoutedEventArgs e)
        {
            schoolXianDQDM = this.schoolDQDM;

            // For example, "123456789" gives "123456", while "123400000" or an eight-character
            // code is kept whole. schoolDQDM must be non-null here, which holds only if Init ran
            // first.
            if (!this.schoolDQDM.EndsWith("00000") && this.schoolDQDM.Length == 9)
            {
                schoolXianDQDM = this.schoolDQDM.Substring(0, 6);
            }

            // Reads the first sheet of jtable/<CurrentYear>/feitongjilsgx.xlsx under the
            // application base directory. The file must exist and have schoollsgxdm, same and
            // lsgxdm columns, with same convertible to int.
            DataTable gongjianchaifenSchoolLSGXDMToSchoolLSGXDMCollection = GemBoxExcelHelper.ExportToDatatable(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("jtable/{0}/feitongjilsgx.xlsx", UserContext.Instance.CurrentYear)), 0);
            configSettings = new List<GenericKV<string, int, string>>();
            for (int i = 0; i < gongjianchaifenSchoolLSGXDMToSchoolLSGXDMCollection.Rows.Count; i++)
            {
                DataRow r = gongjianchaifenSchoolLSGXDMToSchoolLSGXDMCollection.Rows[i];
                GenericKV<string, int, string> kv = new GenericKV<string, int, string>();
                kv.Key1 = r.Get<string>("schoollsgxdm");
                kv.Key2 = r.Get<int>("same");
                kv.Key3 = r.Get<string>("lsgxdm");
                configSettings.Add(kv);
            }
        }

        /// <summary>
        /// 拆分设置参数（因为填寄清单中，一个报表中可能存在多张表都需要资金来源，拆分设置可以根据具体表名进行设置不同的资金来源地区限制）
        /// </summary>
        public JTableSettingItem Setting
        {
            get;
            set;
        }

        /// <summary>
        /// Stores the setting and the school's codes and shows both codes in the title; it must be
        /// called before the window loads.
        /// </summary>
        public void Init(JTableSettingItem setting, string schoolDQDM, short schoolLSGXDM)
        {
            this.Title = string.Format("非同级拆分选取资金来源 当前学校地区代码:{0} 隶属关系:{1}", schoolDQDM, schoolLSGXDM);

            this.Setting = setting;
            this.schoolDQDM = schoolDQDM;
            this.schoolLSGXDM = schoolLSGXDM;
        }

        private void CommandStringArgExecute(string cmd)
        {
            if ("dqdm" == cmd)
            {
                // The region dialog is limited to the school's province, taken as the first two
                // characters of schoolDQDM, so a code shorter than two characters is rejected up
                // front.
                if (string.IsNullOrEmpty(this.schoolDQDM) || this.schoolDQDM.Length < 2)
                {
                    MessageBox.Show("学校默认地区代码出现问题");
                    return;
                }
                // Both double-click and OK use this handler. A non-null pick replaces DQDM and the
                // dialog closes either way, so closing with no selection keeps the previous code.
                Action<object, ModelRegionInfo> close = delegate(object obj, ModelRegionInfo model)
                {
                    if (model != null)
                    {
                        this.viewModel.DQDM = model.DQDM;
                    }
                    (obj as WPF.MDI.MdiChild).Close();
                };

                string province2 = this.schoolDQDM.Substring(0, 2);
                //省
                RegionCodeDialog child = new RegionCodeDialog();
                child.LoadData(province2,false);
                child.IsModal = true;
                child.OnMouseDoubleClickHandler += close;
                child.OnOKHandler += close;
                this.Container.Children.Add(child);
            }
            else if ("lsgxdm" == cmd)
            {
                if (string.IsNullOrEmpty(viewModel.DQDM))
                {
                    MessageBox.Show("需要填写资金来源地区");
                    return;
                }
                // Filter receives the current DQDM by ref and may rewrite it, and that value is
                // written back to DQDM. Its return value becomes the department dialog's
                // ContainFilter.
                string containFilter = viewModel.DQDM;
                string filterResult = GJCFContainFilter.Filter(this.configSettings, schoolXianDQDM, this.schoolLSGXDM, ref containFilter);
                viewModel.DQDM = containFilter;
                Action<object, ModelLsgxdmInfo> close = delegate(object obj, ModelLsgxdmInfo model)
                {
                    if (model != null)
                    {
                        this.viewModel.LSGXDM = model.LSGXDM.ToString();
                    }
                    (obj as WPF.MDI.MdiChild).Close();
                };
                lsgxdmSingleGongJianChaiFen_2015 child = new lsgxdmSingleGongJianChaiFen_2015();
                child.IsModal = true;
                child.ContainFilter = filterResult;
                child.OnMouseDoubleClickHandler += close;
                child.OnOKHandler += close;
                child.LoadLsgxdmData();
                this.Container.Children.Add(child);
            }
            else if ("ok" == cmd)
            {
                // The checks run in order and the first failure shows a message and stops. They
                // require region code and name, then a department name, then a pair different from
                // the school's own, then the same province unless the code begins with
                // "999999999".
                if (string.IsNullOrEmpty(viewModel.DQDM) || string.IsNullOrEmpty(viewModel.DQMC))
                {
                    MessageBox.Show("需要填写资金来源地区");
                    return;
                }
                if (string.IsNullOrEmpty(viewModel.LSGXMC))
                {
                    MessageBox.Show("需要填写资金来源部门");
                    return;
                }
                // This match uses the full schoolDQDM, not schoolXianDQDM, and compares LSGXDM as
                // text against the school's short written in decimal.
                if (this.viewModel.DQDM == this.schoolDQDM && this.viewModel.LSGXDM == this.schoolLSGXDM.ToString())
                {
                    MessageBox.Show("资金来源地区及部门不能与学校一样");
                    return;
                }
                if (!this.viewModel.DQDM.StartsWith("999999999") && !this.viewModel.DQDM.StartsWith(this.schoolDQDM.Substring(0, 2)))
                {
                    MessageBox.Show("资金来源地区需要与学校为同省");
                    return;
                }


                string containFilter = viewModel.DQDM;
                string filterResult = GJCFContainFilter.Filter(this.configSettings, schoolXianDQDM, this.schoolLSGXDM, ref containFilter);
                viewModel.DQDM = containFilter;

                // An empty filter result allows any department; otherwise the chosen LSGXDM must
                // appear as a substring of the returned text.
                if (!string.IsNullOrEmpty(filterResult))
                {
                    if (!filterResult.Contains(this.viewModel.LSGXDM.ToString()))
                    {
                        MessageBox.Show(string.Format("当学校隶属关系为{0}时，基金来源部门只可选择{1}", this.schoolLSGXDM, filterResult));
                        return;
                    }
                }

                // With no subscriber nothing happens on OK. short.Parse expects LSGXDM to be
                // numeric text, as the department dialog writes it.
                if (this.OnGJCFSelectedHandler != null)
                {
                    var eventArgs = new GJCFSelectEventArgs();
                    eventArgs.DQDM = this.viewModel.DQDM;
                    eventArgs.DQMC = this.viewModel.DQMC;
                    eventArgs.LSGXDM = short.Parse(this.viewModel.LSGXDM);
                    eventArgs.LSGXMC = this.viewModel.LSGXMC;
                    eventArgs.Setting = this.Setting;
                    this.OnGJCFSelectedHandler(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Raised from the "ok" command once every check passes, carrying the chosen codes and
        /// names plus the Setting given to Init.
        /// </summary>
        public event EventHandler<GJCFSelectEventArgs> OnGJCFSelectedHandler;
    }

    /// <summary>
    /// Payload of OnGJCFSelectedHandler, in which LSGXDM is the parsed short form of the view
    /// model's text code.
    /// </summary>
    public class GJCFSelectEventArgs : EventArgs
    {
        public string DQDM
        {
            get;
            set;
        }
        public string DQMC
        {
            get;
            set;
        }
        public short LSGXDM
        {
            get;
            set;
        }
        public string LSGXMC
        {
            get;
            set;
        }

        public JTableSettingItem Setting
        {
            get;
            set;
        }
    }
}
