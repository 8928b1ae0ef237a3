/*
 * Drives two statistics tabs about the reasons behind changes in reported figures: one filters by
 * indicator (the members ending in StatisticByIndex), the other by region (ending in
 * StatisticByDqdm). Settings workbooks are read into _ConfigItemsList and the indicator tree, and
 * property setters cascade so that choosing a table, school type, indicator or change type
 * rebuilds the dependent combo box lists. Commands open region pickers, search the trees and build
 * result trees. Those trees are expanded lazily on background threads through placeholder
 * children, and either tab can export its rows to Excel. Both tabs depend on Container for the
 * dispatcher, for hosting dialogs and for finding controls by name, and on the last selected tree
 * node of each tab.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using WPF.MDI;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.Common.Validation;
using IxvoLia.Configuration;
using IxvoLia.CustomControl;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Cxfldm;
using Beldevo.Year_2017_Rep.DataAccess.Jbyytj;
using Beldevo.Year_2017_Rep.DataAccess.Lsgxdm;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess.School;
using Beldevo.Year_2017_Rep.DataAccess.Xxlbdm;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.View.jblr;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using log4net;
using SchoolSerieTypeOptions = Beldevo.Year_2017_Rep.Model.Enums.SchoolSerieTypeOptions;

namespace Beldevo.Year_2017_Rep.View.jbyytj
{
    /// <summary>
    /// The two tabs keep separate filter text, lists, trees and commands. They share
    /// _ConfigItemsList, dqdmValidation, DefaulfDQDM and Container, so a change to one of those
    /// affects both tabs.
    /// </summary>
    public class jbyytjViewModel : ViewModelBase
    {
        /// <summary>
        /// Every background thread in this class ends in a catch that only writes to this logger.
        /// Failures during loading or export are therefore not shown to the user.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(jbyytjViewModel));
        /// <summary>
        /// The indicator node most recently clicked or selected. Counts, result loads, reason
        /// filtering and the export all read it, and most of those paths show a message or return
        /// while it is still null.
        /// </summary>
        private TreeNodeStatisticByIndex _SelectedOldTreeNodesStatisticByIndex;
        /// <summary>
        /// The region or school node most recently clicked or selected in the region tree. The
        /// inquiry, paging, count and export code choose region queries or school queries from its
        /// IsRegion flag.
        /// </summary>
        private JblrTreeNode _SelectedOldTreeNodesStatisticByDqdm;
        /// <summary>
        /// One entry per row of the reason settings sheet. From the way it is matched below, Key1
        /// is compared with table codes, Key3 with indicator column codes, Key4 is the change type
        /// text and Key5 the reason text.
        /// </summary>
        private List<GenericKV<string, string, string, string, string>> _ConfigItemsList;
        /// <summary>
        /// Backing count for the indicator search hits. It is written only through
        /// SearchedIndexsStatisticByIndex and the public setter.
        /// </summary>
        private int _SearchCountStatisticByIndex;
        /// <summary>
        /// Flat list of tree nodes whose names contain the search text, shown beside the indicator
        /// tree.
        /// </summary>
        private ObservableCollection<TreeNodeStatisticByIndex> _SearchedIndexsStatisticByIndex;
        /// <summary>
        /// The search hit the user picked. SetSelectedTreeNodeStatisticByIndex looks for the tree
        /// node that matches it.
        /// </summary>
        private TreeNodeStatisticByIndex _SearchedIndexStatisticByIndex;
        private int _SearchCountStatisticByDqdm;
        private ObservableCollection<JblrTreeNode> _SearchedSchoolsStatisticByDqdm;
        private JblrTreeNode _SearchedSchoolStatisticByDqdm;
        /// <summary>
        /// Lower bound text for the change value on the indicator tab. It is parsed by
        /// OutZengJianValueStatisticByIndex, so any text that is not a number simply means no lower
        /// bound.
        /// </summary>
        private string _MinZengJianValueStatisticByIndex = string.Empty;
        public string MinZengJianValueStatisticByIndex
        {
            get { return _MinZengJianValueStatisticByIndex; }
            set
            {
                _MinZengJianValueStatisticByIndex = value;
                Notify("MinZengJianValueStatisticByIndex");
            }
        }

        /// <summary>
        /// Upper bound text for the change value on the indicator tab, parsed in the same way as
        /// the lower bound.
        /// </summary>
        private string _MaxZengJianValueStatisticByIndex = string.Empty;
        public string MaxZengJianValueStatisticByIndex
        {
            get { return _MaxZengJianValueStatisticByIndex; }
            set
            {
                _MaxZengJianValueStatisticByIndex = value;
                Notify("MaxZengJianValueStatisticByIndex");
            }
        }

        /// <summary>
        /// Starts collapsed. SearchCmdStatisticByIndexExecute makes it visible, and nothing in this
        /// class collapses it again.
        /// </summary>
        private Visibility _SearchVisibleStatisticByIndex = Visibility.Collapsed;
        public Visibility SearchVisibleStatisticByIndex
        {
            get { return _SearchVisibleStatisticByIndex; }
            set
            {
                _SearchVisibleStatisticByIndex = value;
                Notify("SearchVisibleStatisticByIndex");
            }
        }

        /// <summary>
        /// Shown as the number of search hits. It follows the hit list only when a non-null list is
        /// assigned.
        /// </summary>
        public int SearchCountStatisticByIndex
        {
            get { return _SearchCountStatisticByIndex; }
            set
            {
                _SearchCountStatisticByIndex = value;
                Notify("SearchCountStatisticByIndex");
            }
        }

        public ObservableCollection<TreeNodeStatisticByIndex> SearchedIndexsStatisticByIndex
        {
            get { return _SearchedIndexsStatisticByIndex; }
            set
            {
                _SearchedIndexsStatisticByIndex = value;
                Notify("SearchedIndexsStatisticByIndex");
                // The count is updated only for non-null assignments. Setting null keeps the
                // previous count.
                if (value != null)
                {
                    SearchCountStatisticByIndex = value.Count;
                }
            }
        }

        /// <summary>
        /// The selected search hit. It carries the JBDM and ZBDM pair that the tree lookup compares
        /// against.
        /// </summary>
        public TreeNodeStatisticByIndex SearchedIndexStatisticByIndex
        {
            get { return _SearchedIndexStatisticByIndex; }
            set
            {
                _SearchedIndexStatisticByIndex = value;
                Notify("SearchedIndexStatisticByIndex");
            }
        }

        /// <summary>
        /// Lower bound text for the change value on the region tab, parsed by
        /// OutZengJianValueStatisticByDqdm.
        /// </summary>
        private string _MinZengJianValueStatisticByDqdm = string.Empty;
        public string MinZengJianValueStatisticByDqdm
        {
            get { return _MinZengJianValueStatisticByDqdm; }
            set
            {
                _MinZengJianValueStatisticByDqdm = value;
                Notify("MinZengJianValueStatisticByDqdm");
            }
        }

        /// <summary>
        /// Upper bound text for the change value on the region tab.
        /// </summary>
        private string _MaxZengJianValueStatisticByDqdm = string.Empty;
        public string MaxZengJianValueStatisticByDqdm
        {
            get { return _MaxZengJianValueStatisticByDqdm; }
            set
            {
                _MaxZengJianValueStatisticByDqdm = value;
                Notify("MaxZengJianValueStatisticByDqdm");
            }
        }

        /// <summary>
        /// Becomes visible on the first school search and stays visible afterwards.
        /// </summary>
        private Visibility _SearchVisibleStatisticByDqdm = Visibility.Collapsed;
        public Visibility SearchVisibleStatisticByDqdm
        {
            get { return _SearchVisibleStatisticByDqdm; }
            set
            {
                _SearchVisibleStatisticByDqdm = value;
                Notify("SearchVisibleStatisticByDqdm");
            }
        }

        /// <summary>
        /// Count of school search hits on the region tab.
        /// </summary>
        public int SearchCountStatisticByDqdm
        {
            get { return _SearchCountStatisticByDqdm; }
            set
            {
                _SearchCountStatisticByDqdm = value;
                Notify("SearchCountStatisticByDqdm");
            }
        }

        /// <summary>
        /// SearchCmdStatisticByDqdmExecute assigns a freshly queried list on every search, so the
        /// previous collection is simply replaced.
        /// </summary>
        public ObservableCollection<JblrTreeNode> SearchedSchoolsStatisticByDqdm
        {
            get { return _SearchedSchoolsStatisticByDqdm; }
            set
            {
                _SearchedSchoolsStatisticByDqdm = value;
                Notify("SearchedSchoolsStatisticByDqdm");
                // As with the indicator hits, assigning null leaves the count as it was.
                if (value != null)
                {
                    SearchCountStatisticByDqdm = value.Count;
                }
            }
        }

        public JblrTreeNode SearchedSchoolStatisticByDqdm
        {
            get { return _SearchedSchoolStatisticByDqdm; }
            set
            {
                _SearchedSchoolStatisticByDqdm = value;
                Notify("SearchedSchoolStatisticByDqdm");
            }
        }

        /// <summary>
        /// Top level of the indicator tree, which holds the two series nodes.
        /// InitTreeStatisticByIndex creates an empty collection first, so the binding gets an empty
        /// list rather than null when the settings sheet is empty.
        /// </summary>
        private ObservableCollection<TreeNodeStatisticByIndex> _TreeNodesStatisticByIndex;
        public ObservableCollection<TreeNodeStatisticByIndex> TreeNodesStatisticByIndex
        {
            get { return _TreeNodesStatisticByIndex; }
            set
            {
                _TreeNodesStatisticByIndex = value;
                RaisePropertyChanged("TreeNodesStatisticByIndex");
            }
        }

        /// <summary>
        /// Text matched with string.Contains against node names. The match is ordinal and
        /// case-sensitive.
        /// </summary>
        private string _SearchContentStatisticByIndex = string.Empty;
        public string SearchContentStatisticByIndex
        {
            get { return _SearchContentStatisticByIndex; }
            set
            {
                _SearchContentStatisticByIndex = value;
                RaisePropertyChanged("SearchContentStatisticByIndex");
            }
        }

        /// <summary>
        /// Passed to the school search as its search text. An empty string is passed through
        /// unchanged.
        /// </summary>
        private string _SearchContentStatisticByDqdm = string.Empty;
        public string SearchContentStatisticByDqdm
        {
            get { return _SearchContentStatisticByDqdm; }
            set
            {
                _SearchContentStatisticByDqdm = value;
                RaisePropertyChanged("SearchContentStatisticByDqdm");
            }
        }

        /// <summary>
        /// The selected cxfl names for the indicator tab. Empty or "全部" means no filter; otherwise
        /// the text is split on commas and semicolons for the school list and sent whole to the
        /// count and result queries.
        /// </summary>
        private string _CxflStatisticByIndex = string.Empty;
        public string CxflStatisticByIndex
        {
            get { return _CxflStatisticByIndex; }
            set
            {
                _CxflStatisticByIndex = value;
                RaisePropertyChanged("CxflStatisticByIndex");
            }
        }

        /// <summary>
        /// Maps each cxfl name to its code. It is filled once from the data service and stays null
        /// if the service or its list is missing.
        /// </summary>
        private Dictionary<string, object> _CxflStatisticByIndexItems;
        public Dictionary<string, object> CxflStatisticByIndexItems
        {
            get { return _CxflStatisticByIndexItems; }
            set
            {
                _CxflStatisticByIndexItems = value;
                RaisePropertyChanged("CxflStatisticByIndexItems");
            }
        }

        /// <summary>
        /// Region-tab copy of the cxfl list, filled independently from the same service.
        /// </summary>
        private Dictionary<string, object> _CxflStatisticByDqdmItems;
        public Dictionary<string, object> CxflStatisticByDqdmItems
        {
            get { return _CxflStatisticByDqdmItems; }
            set
            {
                _CxflStatisticByDqdmItems = value;
                RaisePropertyChanged("CxflStatisticByDqdmItems");
            }
        }

        /// <summary>
        /// The selected cxfl names for the region tab, with "全部" or empty meaning no filter.
        /// </summary>
        private string _CxflStatisticByDqdm = string.Empty;
        public string CxflStatisticByDqdm
        {
            get { return _CxflStatisticByDqdm; }
            set
            {
                _CxflStatisticByDqdm = value;
                RaisePropertyChanged("CxflStatisticByDqdm");
            }
        }

        /// <summary>
        /// The selected affiliation names for the indicator tab, interpreted in the same way as
        /// CxflStatisticByIndex.
        /// </summary>
        private string _LsgxStatisticByIndex = string.Empty;
        public string LsgxStatisticByIndex
        {
            get { return _LsgxStatisticByIndex; }
            set
            {
                _LsgxStatisticByIndex = value;
                RaisePropertyChanged("LsgxStatisticByIndex");
            }
        }

        /// <summary>
        /// Maps each affiliation name to its code for the indicator tab. It is filled once.
        /// </summary>
        private Dictionary<string, object> _LsgxlStatisticByIndexItems;
        public Dictionary<string, object> LsgxlStatisticByIndexItems
        {
            get { return _LsgxlStatisticByIndexItems; }
            set
            {
                _LsgxlStatisticByIndexItems = value;
                RaisePropertyChanged("LsgxlStatisticByIndexItems");
            }
        }

        /// <summary>
        /// Region-tab affiliation list, filled independently.
        /// </summary>
        private Dictionary<string, object> _LsgxlStatisticByDqdmItems;
        public Dictionary<string, object> LsgxlStatisticByDqdmItems
        {
            get { return _LsgxlStatisticByDqdmItems; }
            set
            {
                _LsgxlStatisticByDqdmItems = value;
                RaisePropertyChanged("LsgxlStatisticByDqdmItems");
            }
        }

        /// <summary>
        /// The selected affiliation names for the region tab. School-node queries do not take this
        /// filter.
        /// </summary>
        private string _LsgxStatisticByDqdm = string.Empty;
        public string LsgxStatisticByDqdm
        {
            get { return _LsgxStatisticByDqdm; }
            set
            {
                _LsgxStatisticByDqdm = value;
                RaisePropertyChanged("LsgxStatisticByDqdm");
            }
        }

        /// <summary>
        /// Host for dialogs and the root searched for named controls. Its Dispatcher is used
        /// without a null check, so it must be assigned before any command or cascading setter
        /// runs. Assigning it raises no change notification.
        /// </summary>
        private MdiContainer _Container;
        public MdiContainer Container
        {
            get { return _Container; }
            set { _Container = value; }
        }

        /// <summary>
        /// The logged-in user's region code, set in the constructor. The tree and the inquiry fall
        /// back to it when no region has been chosen.
        /// </summary>
        private string _DefaulfDQDM;
        public string DefaulfDQDM
        {
            get { return _DefaulfDQDM; }
            set
            {
                _DefaulfDQDM = value;
                RaisePropertyChanged("DefaulfDQDM");
            }
        }

        /// <summary>
        /// Created on first use and shared by both region properties. Its DQDM is reset to the
        /// user's region before every validation, so neither property leaves state behind for the
        /// other.
        /// </summary>
        private MultiSelectedRegionCodeValidation dqdmValidation;

        /// <summary>
        /// Comma-separated region codes chosen for the indicator tab. They are validated against
        /// the user's own region whenever the value is non-empty.
        /// </summary>
        private string _DQDMStatisticByIndex;
        public string DQDMStatisticByIndex
        {
            get
            {
                return _DQDMStatisticByIndex;
            }
            set
            {
                _DQDMStatisticByIndex = value;
                // The tooltip is rebuilt for every assignment, including null or empty, which
                // leaves only the prefix text.
                DQDMStatisticByIndexToolTip = "多个地区代码以英文字符逗号分开;当前选择的地区代码：" + _DQDMStatisticByIndex;
                // Validation runs only for a non-empty value, against the user's own region code.
                // Setting it empty leaves any earlier error as it is.
                if (!string.IsNullOrEmpty(_DQDMStatisticByIndex))
                {
                    if (dqdmValidation == null)
                    {
                        dqdmValidation = new MultiSelectedRegionCodeValidation();
                    }
                    dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    if (!dqdmValidation.Validate(_DQDMStatisticByIndex))
                    {
                        SetDataError("DQDMStatisticByIndex", dqdmValidation.Message);   
                    }
                    else
                    {
                        ClearDataError("DQDMStatisticByIndex");
                    }
                }
                RaisePropertyChanged("DQDMStatisticByIndex");
            }
        }

        /// <summary>
        /// Region codes chosen for the region tab. They are validated by the same rule as
        /// DQDMStatisticByIndex.
        /// </summary>
        private string _DQDMStatisticByDqdm;
        public string DQDMStatisticByDqdm
        {
            get
            {
                return _DQDMStatisticByDqdm;
            }
            set
            {
                _DQDMStatisticByDqdm = value;
                // As on the indicator tab, the tooltip is updated before validation and whatever
                // the value.
                DQDMStatisticByDqdmToolTip = "多个地区代码以英文字符逗号分开;当前选择的地区代码：" + _DQDMStatisticByDqdm;
                if (!string.IsNullOrEmpty(_DQDMStatisticByDqdm))
                {
                    if (dqdmValidation == null)
                    {
                        dqdmValidation = new MultiSelectedRegionCodeValidation();
                    }
                    dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    if (!dqdmValidation.Validate(_DQDMStatisticByDqdm))
                    {
                        SetDataError("DQDMStatisticByDqdm", dqdmValidation.Message);
                    }
                    else
                    {
                        ClearDataError("DQDMStatisticByDqdm");
                    }
                }
                RaisePropertyChanged("DQDMStatisticByDqdm");
            }
        }

        /// <summary>
        /// Initial tooltip text, replaced on the first assignment to DQDMStatisticByIndex.
        /// </summary>
        private string _DQDMStatisticByIndexToolTip = "多个地区代码以英文字符逗号分开;";
        public string DQDMStatisticByIndexToolTip
        {
            get
            {
                return _DQDMStatisticByIndexToolTip;
            }
            set
            {
                _DQDMStatisticByIndexToolTip = value;
                RaisePropertyChanged("DQDMStatisticByIndexToolTip");
            }
        }

        /// <summary>
        /// Initial tooltip text for the region tab's region field.
        /// </summary>
        private string _DQDMStatisticByDqdmToolTip = "多个地区代码以英文字符逗号分开;";
        public string DQDMStatisticByDqdmToolTip
        {
            get
            {
                return _DQDMStatisticByDqdmToolTip;
            }
            set
            {
                _DQDMStatisticByDqdmToolTip = value;
                RaisePropertyChanged("DQDMStatisticByDqdmToolTip");
            }
        }

        /// <summary>
        /// Region names chosen for the region tab. Unlike the indicator tab, this setter does not
        /// update a tooltip.
        /// </summary>
        private string _DQMCStatisticByDqdm;
        public string DQMCStatisticByDqdm
        {
            get
            {
                return _DQMCStatisticByDqdm;
            }
            set
            {
                _DQMCStatisticByDqdm = value;
                RaisePropertyChanged("DQMCStatisticByDqdm");
            }
        }

        /// <summary>
        /// Region names chosen for the indicator tab. Its tooltip follows each assignment.
        /// </summary>
        private string _DQMCStatisticByIndex;
        public string DQMCStatisticByIndex
        {
            get
            {
                return _DQMCStatisticByIndex;
            }
            set
            {
                _DQMCStatisticByIndex = value;
                RaisePropertyChanged("DQMCStatisticByIndex");
                // The name change is raised first and the tooltip is updated afterwards.
                DQMCStatisticByIndexToolTip = "当前选择的地区名称：" + _DQMCStatisticByIndex;
            }
        }

        private string _DQMCStatisticByIndexToolTip = string.Empty;
        public string DQMCStatisticByIndexToolTip
        {
            get
            {
                return _DQMCStatisticByIndexToolTip;
            }
            set
            {
                _DQMCStatisticByIndexToolTip = value;
                RaisePropertyChanged("DQMCStatisticByIndexToolTip");
            }
        }

        /// <summary>
        /// The school type names selected on the indicator tab. ResetXxlbStatisticByIndex clears it
        /// whenever it rebuilds the list.
        /// </summary>
        private string _XxlbStatisticByIndex = string.Empty;
        public string XxlbStatisticByIndex
        {
            get { return _XxlbStatisticByIndex; }
            set
            {
                _XxlbStatisticByIndex = value;
                RaisePropertyChanged("XxlbStatisticByIndex");
                XXLBDMToolTipStatisticByIndex = "多个学校类别代码以英文字符逗号分开;当前选择的学校类别代码：" + _XxlbStatisticByIndex;
            }
        }

        /// <summary>
        /// Starts with only the separator hint. XxlbStatisticByIndex appends the current codes on
        /// each assignment.
        /// </summary>
        private string _XXLBDMToolTipStatisticByIndex = "多个学校类别代码以英文字符逗号分开;";
        public string XXLBDMToolTipStatisticByIndex
        {
            get { return _XXLBDMToolTipStatisticByIndex; }
            set
            {
                _XXLBDMToolTipStatisticByIndex = value;
                RaisePropertyChanged("XXLBDMToolTipStatisticByIndex");
            }
        }

        /// <summary>
        /// The school type list shown on the indicator tab. It is narrowed in place by series,
        /// while _CopiedXxlbStatisticByIndexItems keeps every entry.
        /// </summary>
        private Dictionary<string, object> _XxlbStatisticByIndexItems;
        public Dictionary<string, object> XxlbStatisticByIndexItems
        {
            get { return _XxlbStatisticByIndexItems; }
            set
            {
                _XxlbStatisticByIndexItems = value;
                RaisePropertyChanged("XxlbStatisticByIndexItems");
            }
        }

        /// <summary>
        /// The school type names selected on the region tab. Each assignment narrows the table list
        /// through ResetJTableItemStatisticByDqdm.
        /// </summary>
        private string _XxlbStatisticByDqdm = string.Empty;
        public string XxlbStatisticByDqdm
        {
            get { return _XxlbStatisticByDqdm; }
            set
            {
                _XxlbStatisticByDqdm = value;
                RaisePropertyChanged("XxlbStatisticByDqdm");
                // Changing the school type narrows the table list. Through
                // SelectedJTableItemStatisticByDqdm, that also resets the indicator list.
                ResetJTableItemStatisticByDqdm();
            }
        }

        /// <summary>
        /// The region tab's school type list. Its full set is kept in
        /// _CopiedXxlbStatisticByDqdmItems.
        /// </summary>
        private Dictionary<string, object> _XxlbStatisticByDqdmItems;
        public Dictionary<string, object> XxlbStatisticByDqdmItems
        {
            get { return _XxlbStatisticByDqdmItems; }
            set
            {
                _XxlbStatisticByDqdmItems = value;
                RaisePropertyChanged("XxlbStatisticByDqdmItems");
            }
        }

        /// <summary>
        /// Distinct non-empty change type texts (Key4). When a leaf is clicked, the list is
        /// narrowed to that leaf's column.
        /// </summary>
        private ObservableCollection<object> _ChangeTypeStatisticByIndexItems;
        public ObservableCollection<object> ChangeTypeStatisticByIndexItems
        {
            get { return _ChangeTypeStatisticByIndexItems; }
            set
            {
                _ChangeTypeStatisticByIndexItems = value;
                RaisePropertyChanged("ChangeTypeStatisticByIndexItems");
            }
        }

        private string _SelectedChangeTypeStatisticByIndex;
        public string SelectedChangeTypeStatisticByIndex
        {
            get { return _SelectedChangeTypeStatisticByIndex; }
            set
            {
                _SelectedChangeTypeStatisticByIndex = value;
                // The reason list is rebuilt before the change is announced. Reasons are therefore
                // already reset for the new type when bindings refresh.
                ResetChangeReasonStatisticByIndexAccordingChangeType();
                RaisePropertyChanged("SelectedChangeTypeStatisticByIndex");
            }
        }

        /// <summary>
        /// The selected reasons on the indicator tab. Result and count queries send it as is unless
        /// it is empty or "全部".
        /// </summary>
        private string _SelectedChangeReasonStatisticByIndex;
        public string SelectedChangeReasonStatisticByIndex
        {
            get { return _SelectedChangeReasonStatisticByIndex; }
            set
            {
                _SelectedChangeReasonStatisticByIndex = value;
                RaisePropertyChanged("SelectedChangeReasonStatisticByIndex");
            }
        }

        /// <summary>
        /// Reason text mapped to the column code (Key3) of the first settings row that supplied it.
        /// </summary>
        private Dictionary<string, object> _ChangeReasonStatisticByIndexItems;
        public Dictionary<string, object> ChangeReasonStatisticByIndexItems
        {
            get { return _ChangeReasonStatisticByIndexItems; }
            set
            {
                _ChangeReasonStatisticByIndexItems = value;
                RaisePropertyChanged("ChangeReasonStatisticByIndexItems");
            }
        }

        /// <summary>
        /// Distinct change types on the region tab, filled once from every settings row.
        /// </summary>
        private ObservableCollection<object> _ChangeTypeStatisticByDqdmItems;
        public ObservableCollection<object> ChangeTypeStatisticByDqdmItems
        {
            get { return _ChangeTypeStatisticByDqdmItems; }
            set
            {
                _ChangeTypeStatisticByDqdmItems = value;
                RaisePropertyChanged("ChangeTypeStatisticByDqdmItems");
            }
        }

        /// <summary>
        /// The selected change types on the region tab, separated by ';' or '；'.
        /// </summary>
        private string _SelectedChangeTypeStatisticByDqdm;
        public string SelectedChangeTypeStatisticByDqdm
        {
            get { return _SelectedChangeTypeStatisticByDqdm; }
            set
            {
                _SelectedChangeTypeStatisticByDqdm = value;
                // Unlike the indicator tab, the change is raised before the reason list is
                // rebuilt.
                RaisePropertyChanged("SelectedChangeTypeStatisticByDqdm");
                ResetChangeReasonStatisticByDqdmAccordingtoZhibiaoAndChangeType();
            }
        }

        /// <summary>
        /// The selected reasons on the region tab, sent unchanged to the queries unless empty or
        /// "全部".
        /// </summary>
        private string _SelectedChangeReasonStatisticByDqdm;
        public string SelectedChangeReasonStatisticByDqdm
        {
            get { return _SelectedChangeReasonStatisticByDqdm; }
            set
            {
                _SelectedChangeReasonStatisticByDqdm = value;
                RaisePropertyChanged("SelectedChangeReasonStatisticByDqdm");
            }
        }

        /// <summary>
        /// Reason text mapped to a "name_type_reason" string built from the settings row.
        /// </summary>
        private Dictionary<string, object> _ChangeReasonStatisticByDqdmItems;
        public Dictionary<string, object> ChangeReasonStatisticByDqdmItems
        {
            get { return _ChangeReasonStatisticByDqdmItems; }
            set
            {
                _ChangeReasonStatisticByDqdmItems = value;
                RaisePropertyChanged("ChangeReasonStatisticByDqdmItems");
            }
        }

        /// <summary>
        /// Semicolon-separated table display names, or "全部". They are translated to codes through
        /// JTableStatisticByDqdmItems before every query.
        /// </summary>
        private string _SelectedJTableItemStatisticByDqdm;
        public string SelectedJTableItemStatisticByDqdm
        {
            get { return _SelectedJTableItemStatisticByDqdm; }
            set
            {
                _SelectedJTableItemStatisticByDqdm = value;
                RaisePropertyChanged("SelectedJTableItemStatisticByDqdm");
                // Changing the tables rebuilds the indicator list, and through
                // ZhiBiaoMCStatisticByDqdm that also clears the reason list.
                ResetZhiBiaoItemsStatisticByDqdm();
            }
        }

        /// <summary>
        /// Table display name mapped to table code. It is narrowed in place when school types
        /// change.
        /// </summary>
        private Dictionary<string, object> _JTableStatisticByDqdmItems;
        public Dictionary<string, object> JTableStatisticByDqdmItems
        {
            get { return _JTableStatisticByDqdmItems; }
            set
            {
                _JTableStatisticByDqdmItems = value;
                RaisePropertyChanged("JTableStatisticByDqdmItems");
            }
        }

        /// <summary>
        /// The full six-table set captured at start-up, which every narrowing starts from.
        /// </summary>
        private Dictionary<string, object> _CopiedJTableStatisticByDqdmItems;

        /// <summary>
        /// Semicolon-separated indicator labels of the form "table display name-indicator name".
        /// Each assignment rebuilds the reason list.
        /// </summary>
        private string _ZhiBiaoMCStatisticByDqdm;
        public string ZhiBiaoMCStatisticByDqdm
        {
            get { return _ZhiBiaoMCStatisticByDqdm; }
            set
            {
                _ZhiBiaoMCStatisticByDqdm = value;
                RaisePropertyChanged("ZhiBiaoMCStatisticByDqdm");
                ResetChangeReasonStatisticByDqdmAccordingtoZhibiaoAndChangeType();
            }
        }

        /// <summary>
        /// Indicator label mapped to the column code (Key3) of the first settings row that produced
        /// that label.
        /// </summary>
        private Dictionary<string, object> _ZhiBiaoStatisticByDqdmItems;
        public Dictionary<string, object> ZhiBiaoStatisticByDqdmItems
        {
            get { return _ZhiBiaoStatisticByDqdmItems; }
            set
            {
                _ZhiBiaoStatisticByDqdmItems = value;
                RaisePropertyChanged("ZhiBiaoStatisticByDqdmItems");
            }
        }

        /// <summary>
        /// Loading indicator for the indicator tab. It is set on the calling thread and cleared
        /// from the worker thread's finally block.
        /// </summary>
        private bool _IsLoadingVisibleStatisticByIndex;
        public bool IsLoadingVisibleStatisticByIndex
        {
            get { return _IsLoadingVisibleStatisticByIndex; }
            set
            {
                _IsLoadingVisibleStatisticByIndex = value;
                RaisePropertyChanged("IsLoadingVisibleStatisticByIndex");
            }
        }

        /// <summary>
        /// Loading indicator for the region tab, following the same set-then-clear pattern.
        /// </summary>
        private bool _IsLoadingVisibleStatisticByDqdm;
        public bool IsLoadingVisibleStatisticByDqdm
        {
            get { return _IsLoadingVisibleStatisticByDqdm; }
            set
            {
                _IsLoadingVisibleStatisticByDqdm = value;
                RaisePropertyChanged("IsLoadingVisibleStatisticByDqdm");
            }
        }

        /// <summary>
        /// Region tree for the region tab, built by InitTreeStatisticByDqdm. FindNode walks only
        /// the children already loaded into it.
        /// </summary>
        private ObservableCollection<JblrTreeNode> _TreeNodes;
        public ObservableCollection<JblrTreeNode> TreeNodes
        {
            get
            {
                return _TreeNodes;
            }
            set
            {
                _TreeNodes = value;
                Notify("TreeNodes");
            }
        }

        /// <summary>
        /// Full school type list for the indicator tab, used as the source whenever the series
        /// changes.
        /// </summary>
        private Dictionary<string, object> _CopiedXxlbStatisticByIndexItems;

        /// <summary>
        /// Full school type list for the region tab, used by ResetXxlbStatisticByDqdm.
        /// </summary>
        private Dictionary<string, object> _CopiedXxlbStatisticByDqdmItems;
        //
        // 摘要:
        //     命令1：树形节点点击
        private RelayCommand<TreeNodeStatisticByIndex> _NodeClickCommandStatisticByIndex;
        /// <summary>
        /// Bound to clicks on indicator tree nodes. The click rebuilds the school type, change type
        /// and reason lists.
        /// </summary>
        public RelayCommand<TreeNodeStatisticByIndex> NodeClickCommandStatisticByIndex
        {
            get { return _NodeClickCommandStatisticByIndex; }
            set
            {
                _NodeClickCommandStatisticByIndex = value;
                this.Notify("NodeClickCommandStatisticByIndex");
            }
        }

        /// <summary>
        /// Bound to selection changes in the indicator tree. It only records the node.
        /// </summary>
        private RelayCommand<TreeNodeStatisticByIndex> _SelectedItemChangedCommandStatisticByIndex;
        public RelayCommand<TreeNodeStatisticByIndex> SelectedItemChangedCommandStatisticByIndex
        {
            get { return _SelectedItemChangedCommandStatisticByIndex; }
            set
            {
                _SelectedItemChangedCommandStatisticByIndex = value;
                this.Notify("SelectedItemChangedCommandStatisticByIndex");
            }
        }

        //
        // 摘要:
        //     命令3：查询命令
        public RelayCommand SearchCmdStatisticByIndex { get; set; }

        //
        // 摘要:
        //     命令4：选择地区命令
        public RelayCommand SelectDqdmCmdStatisticByIndex { get; set; }

        //
        // 摘要:
        //     命令:查询已分配地区详细学校信息 结果
        public RelayCommand InquiryCmdStatisticByIndex { get; set; }

        /// <summary>
        /// Runs when a result row is double-clicked on the indicator tab and opens the school's
        /// table for leaf rows.
        /// </summary>
        public RelayCommand SelectedReasonItemMouseDoubleClickCmdStatisticByIndex { get; set; }

        //
        // 摘要:
        //     命令1：树形节点点击
        private RelayCommand<JblrTreeNode> _NodeClickCommandStatisticByDqdm;
        public RelayCommand<JblrTreeNode> NodeClickCommandStatisticByDqdm
        {
            get { return _NodeClickCommandStatisticByDqdm; }
            set
            {
                _NodeClickCommandStatisticByDqdm = value;
                this.Notify("NodeClickCommandStatisticByDqdm");
            }
        }

        /// <summary>
        /// Bound to selection changes in the region tree. It only records the node.
        /// </summary>
        private RelayCommand<JblrTreeNode> _SelectedItemChangedCommandStatisticByDqdm;
        public RelayCommand<JblrTreeNode> SelectedItemChangedCommandStatisticByDqdm
        {
            get { return _SelectedItemChangedCommandStatisticByDqdm; }
            set
            {
                _SelectedItemChangedCommandStatisticByDqdm = value;
                this.Notify("SelectedItemChangedCommandStatisticByDqdm");
            }
        }

        //
        // 摘要:
        //     命令4：选择地区命令
        public RelayCommand SelectDqdmCmdStatisticByDqdm { get; set; }

        //
        // 摘要:
        //     命令3：查询命令
        public RelayCommand SearchCmdStatisticByDqdm { get; set; }

        /// <summary>
        /// Runs when a result row is double-clicked on the region tab.
        /// </summary>
        public RelayCommand SelectedReasonItemMouseDoubleClickCmdStatisticByDqdm { get; set; }

        //
        // 摘要:
        //     命令:查询已分配地区详细学校信息 结果
        public RelayCommand InquiryCmdStatisticByDqdm { get; set; }

        /// <summary>
        /// Builds both tabs up front. The indicator tab's lists and tree come first, and then the
        /// region tab's lists and tree.
        /// </summary>
        public jbyytjViewModel()
        {
            // The order matters: InitCofig must run before the change type, reason and indicator
            // inits, because those read _ConfigItemsList. The table list must be filled before the
            // indicator list is built from it.
            DefaulfDQDM = UserContext.Instance.Account.DQDM;
            InitCofig();
            InitCxflItemsStatisticByIndex();
            InitTreeStatisticByIndex();
            InitLsgxItemsStatisticByIndex();
            InitXxlbItemsStatisticByIndex();
            InitChangeTypeItemsStatisticByIndex();
            InitChangeReasonItemsStatisticByIndex();
            SearchCmdStatisticByIndex = new RelayCommand(SearchCmdStatisticByIndexExecute);
            SelectDqdmCmdStatisticByIndex = new RelayCommand(SelectDqdmCmdStatisticByIndexExecute);
            NodeClickCommandStatisticByIndex = new RelayCommand<TreeNodeStatisticByIndex>(NodeClickCommandStatisticByIndexExecute);
            InquiryCmdStatisticByIndex = new RelayCommand(InquiryCmdStatisticByIndexExecute);
            SelectedReasonItemMouseDoubleClickCmdStatisticByIndex = new RelayCommand(SelectedReasonItemMouseDoubleClickCmdStatisticByIndexExecute);
            SelectedItemChangedCommandStatisticByIndex = new RelayCommand<TreeNodeStatisticByIndex>(SelectedItemChangedCommandStatisticByIndexExecute);

            //本级统计下
            ZhiBiaoStatisticByDqdmItems = new Dictionary<string, object>();
            InitLsgxItemsStatisticByDqdm();
            InitCxflItemsStatisticByDqdm();
            InitJTableItemsStatisticByDqdm();
            // ZhiBiaoStatisticByDqdmItems was created a few lines above because this init calls
            // Clear on it without a null check.
            InitZhiBiaoItemsStatisticByDqdm();
            InitChangeTypeItemsStatisticByDqdm();
            InitChangeReasonItemsStatisticByDqdm();
            InitXxlbItemsStatisticByDqdm();
            // DQDMStatisticByDqdm is still null at this point, so the tree always starts from the
            // user's own region.
            InitTreeStatisticByDqdm();
            SelectDqdmCmdStatisticByDqdm = new RelayCommand(SelectDqdmCmdStatisticByDqdmExecute);
            NodeClickCommandStatisticByDqdm = new RelayCommand<JblrTreeNode>(NodeClickCommandStatisticByDqdmExecute);
            SearchCmdStatisticByDqdm = new RelayCommand(SearchCmdStatisticByDqdmExecute);
            InquiryCmdStatisticByDqdm = new RelayCommand(InquiryCmdStatisticByDqdmExecute);
            SelectedReasonItemMouseDoubleClickCmdStatisticByDqdm = new RelayCommand(SelectedReasonItemMouseDoubleClickCmdStatisticByDqdmExecute);
            SelectedItemChangedCommandStatisticByDqdm = new RelayCommand<JblrTreeNode>(SelectedItemChangedCommandStatisticByDqdmExecute);
        }

        /// <summary>
        /// Reads the change reason settings for the current year into a list. Key1 to Key5 come
        /// from the columns table2017, name, column2017, reason_type and reason. An empty or
        /// missing sheet leaves the list empty but not null.
        /// </summary>
        private void InitCofig()
        {
            this._ConfigItemsList = new List<GenericKV<string, string, string, string, string>>();
            // The workbook path is relative to the application base directory and includes the
            // current year's folder. Only the first sheet (index 0) is read.
            DataTable dataTable = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format(@"FileData/{0}/Formula/setting_jbdbreason.xlsx",UserContext.Instance.CurrentYear)), 0);
            // A null table, for example when the file cannot be read, is treated the same as an
            // empty sheet.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                for (int j = 0; j < dataTable.Rows.Count; j++)
                {
                    DataRow row = dataTable.Rows[j];
                    GenericKV<string, string, string, string, string> genericKV = new GenericKV<string, string, string, string, string>();
                    genericKV.Key1 = IxvoLia.Unity.DataRowExtension.Get<string>(row, "table2017");
                    genericKV.Key2 = IxvoLia.Unity.DataRowExtension.Get<string>(row, "name");
                    genericKV.Key3 = IxvoLia.Unity.DataRowExtension.Get<string>(row, "column2017");
                    genericKV.Key4 = IxvoLia.Unity.DataRowExtension.Get<string>(row, "reason_type");
                    genericKV.Key5 = IxvoLia.Unity.DataRowExtension.Get<string>(row, "reason");
                    // Rows are kept in sheet order. Later lookups take the first match, so earlier
                    // rows win on duplicates.
                    this._ConfigItemsList.Add(genericKV);
                }
            }
        }

        /// <summary>
        /// Only prepares an empty reason dictionary. Reasons are filled later, once a change type
        /// or node has been chosen.
        /// </summary>
        private void InitChangeReasonItemsStatisticByIndex()
        {
            if (_ConfigItemsList == null)
            {
                return;
            }
            if (ChangeReasonStatisticByIndexItems == null)
            {
                ChangeReasonStatisticByIndexItems = new Dictionary<string, object>();
            }
            else
            {
                ChangeReasonStatisticByIndexItems.Clear();
            }
        }

        /// <summary>
        /// Collects each distinct non-empty Key4 in first-seen order. With rows typed "增加", "减少",
        /// "增加", the list becomes "增加", "减少".
        /// </summary>
        private void InitChangeTypeItemsStatisticByIndex()
        {
            if (_ConfigItemsList == null)
            {
                return;
            }
            if (ChangeTypeStatisticByIndexItems == null)
            {
                ChangeTypeStatisticByIndexItems = new ObservableCollection<object>();
            }
            else
            {
                ChangeTypeStatisticByIndexItems.Clear();
            }
            // Contains compares strings by value, so repeated type texts are added only once.
            foreach (GenericKV<string, string, string, string, string> item in _ConfigItemsList)
            {
                bool contains = ChangeTypeStatisticByIndexItems.Contains(item.Key4);
                if (!contains && !string.IsNullOrEmpty(item.Key4))
                {
                    ChangeTypeStatisticByIndexItems.Add(item.Key4);
                }
            }
        }

        /// <summary>
        /// Builds the indicator tree from the current year's settings workbook: a root with the two
        /// series nodes "基1系列" and "基2系列", which are disabled so they cannot be picked. Only the
        /// root's children are shown. An empty sheet leaves the tree empty.
        /// </summary>
        private void InitTreeStatisticByIndex()
        {
            // The collection is created only if missing. Without data, the binding still sees an
            // empty list.
            if (this.TreeNodesStatisticByIndex == null)
            {
                this.TreeNodesStatisticByIndex = new ObservableCollection<TreeNodeStatisticByIndex>();
            }
            DataTable dataTable = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("FileData/{0}/Jbyytj/setting_jbdbzbinfo.xlsx", UserContext.Instance.CurrentYear)), 0);
            // The sheet is expected to have the columns jbname, tablename, level_order, zhibiao
            // and column, which are read below.
            if (dataTable != null && dataTable.Rows.Count != 0)
            {
                TreeNodeStatisticByIndex rootNode = new TreeNodeStatisticByIndex();
                // The root's series is set to -1, which matches neither j1 nor j2.
                rootNode.SchoolTypeSerie = (SchoolSerieTypeOptions)(-1);
                TreeNodeStatisticByIndex j1Node = new TreeNodeStatisticByIndex();
                j1Node.ZBMC = "基1系列";
                // Series nodes are disabled, and tables and indicators are hung below them.
                j1Node.IsEnabled = false;
                j1Node.SchoolTypeSerie = SchoolSerieTypeOptions.j1;
                TreeNodeStatisticByIndex j2Node = new TreeNodeStatisticByIndex();
                j2Node.ZBMC = "基2系列";
                j2Node.IsEnabled = false;
                j2Node.SchoolTypeSerie = SchoolSerieTypeOptions.j2;
                rootNode.Children.Add(j1Node);
                rootNode.Children.Add(j2Node);
                // Passing true makes ToTable return distinct jbname/tablename pairs, so each table
                // gets exactly one node.
                DataTable distinctJbNameTable = dataTable.DefaultView.ToTable(true, new string[]
                {
                    "jbname",
                    "tablename"
                });
                // The filters "j1" and "j2" select tables by code prefix into their series.
                FillTreeLeafNode(distinctJbNameTable, dataTable, j1Node, "j1", SchoolSerieTypeOptions.j1);
                FillTreeLeafNode(distinctJbNameTable, dataTable, j2Node, "j2", SchoolSerieTypeOptions.j2);
                // The tree shows the series nodes directly, so the root is never displayed.
                this.TreeNodesStatisticByIndex = rootNode.Children;
            }
        }

        /// <summary>
        /// Builds two levels under a series node: one node per distinct table, then that table's
        /// indicator rows in file order. A row is nested under the table's last top-level child
        /// when its level_order starts with that child's Level, otherwise it becomes a new
        /// top-level child. For example "1", "1.1", "1.2", "2" gives "1" with children "1.1" and
        /// "1.2", then "2" beside it. Nesting never goes deeper than one level, because only the
        /// table's direct last child is compared.
        /// </summary>
        private void FillTreeLeafNode(DataTable distinctJbNameTable, DataTable settingsDataTable, TreeNodeStatisticByIndex rootNode, string filter, SchoolSerieTypeOptions schoolTypeEnum)
        {
            // Table codes are matched by prefix, so the filter "j1" picks every table whose code
            // starts with j1.
            DataRow[] array = distinctJbNameTable.Select(string.Format("tablename like '{0}%'", filter));
            if (array == null)
            {
                return;
            }
            // Tables are added in the order of the distinct view.
            for (int i = 0; i < array.Length; i++)
            {
                DataRow dataRow = array[i];
                string jbName = dataRow["jbname"].ToString();
                string tableName = dataRow["tablename"].ToString();
                TreeNodeStatisticByIndex tableNode = new TreeNodeStatisticByIndex();
                tableNode.ZBMC = jbName;
                tableNode.SchoolTypeSerie = schoolTypeEnum;
                tableNode.JBDM = tableName;
                tableNode.Parent = rootNode;
                rootNode.Children.Add(tableNode);
                // Each table rescans every settings row, so the work grows with the number of
                // tables times the number of rows.
                for (int j = 0; j < settingsDataTable.Rows.Count; j++)
                {
                    string rowJbName = settingsDataTable.Rows[j]["jbname"].ToString();
                    string rowTableName = settingsDataTable.Rows[j]["tablename"].ToString();
                    // Both comparisons are negated inequalities. A row is kept only when its
                    // jbname and tablename both equal the current table's.
                    if (!(rowJbName != jbName) && !(rowTableName != tableName))
                    {
                        string levelOrder = settingsDataTable.Rows[j]["level_order"].ToString();
                        TreeNodeStatisticByIndex leafNode = new TreeNodeStatisticByIndex
                        {
                            SchoolTypeSerie = schoolTypeEnum,
                            Level = levelOrder,
                            IsLeaf = true,
                            JBDM = settingsDataTable.Rows[j]["tablename"].ToString(),
                            JBMC = jbName,
                            ZBMC = settingsDataTable.Rows[j]["zhibiao"].ToString(),
                            ZBDM = settingsDataTable.Rows[j]["column"].ToString(),
                            Parent = tableNode
                        };
                        // The nesting decision depends only on the last node added at the table
                        // level.
                        int count = tableNode.Children.Count;
                        if (count == 0)
                        {
                            tableNode.Children.Add(leafNode);
                        }
                        else
                        {
                            TreeNodeStatisticByIndex lastNode = tableNode.Children[count - 1];
                            // The test is a plain text prefix, so a row "10" that follows "1" is
                            // also nested under "1".
                            if (levelOrder.StartsWith(lastNode.Level))
                            {
                                lastNode.Children.Add(leafNode);
                            }
                            else
                            {
                                tableNode.Children.Add(leafNode);
                            }
                        }
                    }
                }
            }
        }

        //
        // 摘要:
        //     命令3：查询指标节点命令
        private void SearchCmdStatisticByIndexExecute()
        {
            // The old result collection is emptied before it is dropped, so anything still bound
            // to it shows no stale hits.
            if (this.SearchedIndexsStatisticByIndex != null)
            {
                this.SearchedIndexsStatisticByIndex.Clear();
            }
            // Setting null clears the bound list. When the search text is empty, nothing further
            // happens and the panel keeps its visibility.
            this.SearchedIndexsStatisticByIndex = null;
            if (this.TreeNodesStatisticByIndex != null)
            {
                // An empty search text does not produce a search, so the hit list stays null.
                if (!string.IsNullOrEmpty(this.SearchContentStatisticByIndex))
                {
                    ObservableCollection<TreeNodeStatisticByIndex> observableCollection = new ObservableCollection<TreeNodeStatisticByIndex>();
                    // The search starts from each series node, so series, table and indicator
                    // names can all match.
                    foreach (TreeNodeStatisticByIndex current in this.TreeNodesStatisticByIndex)
                    {
                        this.SearchTreeNodeStatisticByIndex(observableCollection, current, this.SearchContentStatisticByIndex);
                    }
                    this.SearchedIndexsStatisticByIndex = observableCollection;
                    this.SearchVisibleStatisticByIndex = System.Windows.Visibility.Visible;
                }
            }
        }

        //
        // 摘要:
        //     查找指标树匹配节点
        //
        // 参数:
        //   resultList:
        //
        //   node:
        //
        //   searchContent:
        private void SearchTreeNodeStatisticByIndex(ObservableCollection<TreeNodeStatisticByIndex> resultList, TreeNodeStatisticByIndex node, string searchContent)
        {
            if (node == null || resultList == null)
            {
                return;
            }
            // A null ZBMC would throw here. Every node built by the tree code gets a name from the
            // sheet or a fixed text.
            if (node.ZBMC.Contains(searchContent))
            {
                resultList.Add(node);
            }
            // A child that matches is added and not descended into, so matches below a matching
            // node are not listed. Non-matching children with children are searched recursively.
            foreach (TreeNodeStatisticByIndex childNode in node.Children)
            {
                if (childNode.ZBMC.Contains(searchContent))
                {
                    resultList.Add(childNode);
                }
                else if (childNode.Children.Count > 0)
                {
                    SearchTreeNodeStatisticByIndex(resultList, childNode, searchContent);
                }
            }
        }

        //
        // 摘要:
        //     设置树选中节点
        //
        // 参数:
        //   treeview:
        public void SetSelectedTreeNodeStatisticByIndex(System.Windows.Controls.TreeView treeview)
        {
            // Marks the tree node that matches the chosen search hit and scrolls it into view.
            // Nodes match on the JBDM plus ZBDM pair, so a table node (empty ZBDM) and a leaf are
            // told apart. Only the first root containing a match is used.
            if (this.SearchedIndexStatisticByIndex == null)
            {
                return;
            }
            // Only the first series subtree with a match is used, because each branch ends with
            // break.
            if (this.TreeNodesStatisticByIndex != null)
            {
                foreach (TreeNodeStatisticByIndex current in this.TreeNodesStatisticByIndex)
                {
                    // This call uses the two-argument overload, which matches on codes rather than
                    // on name text.
                    TreeNodeStatisticByIndex selectedTreeNode = this.SearchTreeNodeStatisticByIndex(this.SearchedIndexStatisticByIndex, current);
                    if (selectedTreeNode != null)
                    {
                        selectedTreeNode.IsSelected = true;
                        // The model node is marked selected even when no TreeView is given. Only
                        // the scrolling needs the control.
                        if (treeview == null)
                        {
                            break;
                        }
                        TreeViewItem treeViewItem = IxvoLia.Unity.TreeViewHelper.FindTreeViewItem(treeview, selectedTreeNode);
                        if (treeViewItem == null)
                        {
                            break;
                        }
                        treeViewItem.BringIntoView();
                        break;
                    }
                }
            }
        }

        //
        // 摘要:
        //     查找指标树匹配节点
        //
        // 参数:
        //   searchedNode:
        //
        //   curNode:
        //
        // 返回结果:
        //     搜索到的节点
        private TreeNodeStatisticByIndex SearchTreeNodeStatisticByIndex(TreeNodeStatisticByIndex selectedSearchedTreeNodeStatisticByIndex, TreeNodeStatisticByIndex curNode)
        {
            // Depth-first and pre-order, so a node is checked before its children and the first
            // match found is returned.
            if (selectedSearchedTreeNodeStatisticByIndex == null || curNode == null)
            {
                return null;
            }
            TreeNodeStatisticByIndex result = null;
            // Codes are compared with string equality, so two nulls count as equal.
            if (selectedSearchedTreeNodeStatisticByIndex.JBDM == curNode.JBDM && selectedSearchedTreeNodeStatisticByIndex.ZBDM == curNode.ZBDM)
            {
                result = curNode;
            }
            else if (curNode.Children.Count > 0)
            {
                // Children are searched in order, and the loop stops at the first subtree that
                // returns a match.
                foreach (TreeNodeStatisticByIndex current in curNode.Children)
                {
                    result = this.SearchTreeNodeStatisticByIndex(selectedSearchedTreeNodeStatisticByIndex, current);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        //
        // 摘要:
        //     初始化撤销分录
        private void InitCxflItemsStatisticByIndex()
        {
            // A second call keeps the first list, because the method returns as soon as the
            // dictionary exists.
            if (CxflStatisticByIndexItems != null)
            {
                return;
            }
            // When no implementation is registered, the list stays null and the combo box has no
            // items.
            IDALCxfldm iDALCxfldm = DALResolver.Instance.Resolve<IDALCxfldm>();
            if (iDALCxfldm == null)
            {
                return;
            }
            System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.ModelCxfldmInfo> cxfldmInfoItemsSource = iDALCxfldm.Select();
            if (cxfldmInfoItemsSource == null)
            {
                return;
            }
            // Assigned through the property, so the binding is notified before the entries are
            // added.
            CxflStatisticByIndexItems = new Dictionary<string, object>();
            foreach (IxvoLia.Model.ModelCxfldmInfo cxfl in cxfldmInfoItemsSource)
            {
                // Names are the keys, so a repeated name from the service makes Dictionary.Add
                // throw.
                CxflStatisticByIndexItems.Add(cxfl.CXFLMC, cxfl.CXFLDM);
            }
        }

        //
        // 摘要:
        //     初始化领导关系类型
        private void InitLsgxItemsStatisticByIndex()
        {
            // Same once-only fill as the cxfl list, using the affiliation service.
            if (LsgxlStatisticByIndexItems != null)
            {
                return;
            }
            IDALLsgxdm iDALLsgxdm = DALResolver.Instance.Resolve<IDALLsgxdm>();
            if (iDALLsgxdm == null)
            {
                return;
            }
            System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.ModelLsgxdmInfo> lsgxInfoItemsSource = iDALLsgxdm.Select();
            if (lsgxInfoItemsSource == null)
            {
                return;
            }
            LsgxlStatisticByIndexItems = new Dictionary<string, object>();
            foreach (IxvoLia.Model.ModelLsgxdmInfo lsgx in lsgxInfoItemsSource)
            {
                // Affiliation names are the keys and must be unique for Add to succeed.
                LsgxlStatisticByIndexItems.Add(lsgx.LSGXMC, lsgx.LSGXDM);
            }
        }

        //
        // 摘要:
        //     命令4：选择地区命令
        private void SelectDqdmCmdStatisticByIndexExecute()
        {
            // The region picker opens with the current selection preselected, split on ',' or ';'.
            // When nothing has been chosen yet, it opens with the user's own region code.
            Container.Dispatcher.Invoke((Action)(() =>
            {
                string yhdm = UserContext.Instance.Account.DQDM;
                string dqdm = DQDMStatisticByIndex == null ? yhdm : DQDMStatisticByIndex;
                // The picker is a child window of the MDI container rather than a separate
                // top-level window.
                MutiSelectDqdm_2015 mutiwin = new MutiSelectDqdm_2015
                {
                    IsModal = true,
                    Width = 1000,
                    Height = 600,
                };
                // The whole string is trimmed once and then split, so spaces around inner codes
                // stay in the entries.
                mutiwin.LoadData(yhdm, dqdm.Trim().Split(new char[] { ',', ';' }, System.StringSplitOptions.RemoveEmptyEntries));
                // A new window and a new subscription are created on each run, so a handler is
                // attached only to its own window.
                mutiwin.OnOKHandler += new Action<object, System.Collections.IList>(OnOKSelectMultiDQDMStatisticByIndexHandler);
                // Adding the window to Container shows it. Everything here runs synchronously on
                // the UI thread through Invoke.
                Container.Children.Add(mutiwin);
            }));
        }

        /// <summary>
        /// Pushes the picked regions into the text box, which is found by name on the dispatcher.
        /// An empty pick keeps the previous regions.
        /// </summary>
        private void OnOKSelectMultiDQDMStatisticByIndexHandler(object obj, System.Collections.IList items)
        {
            if (items == null || items.Count == 0)
            {
                return;
            }
            // Items that are not ModelRegionInfo become null entries, because the cast below uses
            // as.
            var list = new List<ModelRegionInfo>();
            foreach (var item in items)
            {
                list.Add(item as ModelRegionInfo);
            }
            // The region property is not set here; the text box receives the picked list.
            Container.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                var txtdwdmstatisticByIndex = FindParent.GetChildObject<IxvoLia.BusinessRelatedControl.TextBoxRegionMulti>(Container, "tbdqdmStatisticByIndex");
                if (txtdwdmstatisticByIndex != null)
                {
                    txtdwdmstatisticByIndex.SetInfos(list);
                }
            }));
        }

        //
        // 摘要:
        //     初始化学校类别
        private void InitXxlbItemsStatisticByIndex()
        {
            if (XxlbStatisticByIndexItems != null)
            {
                return;
            }
            IDALXxlbdm dal = DALResolver.Instance.Resolve<IDALXxlbdm>();
            if (dal == null)
            {
                return;
            }
            System.Collections.ObjectModel.ObservableCollection<Beldevo.Model._2015.ModelXxlbdmInfo> xxlbSource = dal.Select();
            if (xxlbSource == null)
            {
                return;
            }
            // Both dictionaries are filled from the same rows, with school type names as keys and
            // codes as values.
            XxlbStatisticByIndexItems = new Dictionary<string, object>();
            _CopiedXxlbStatisticByIndexItems = new Dictionary<string, object>();
            foreach (Beldevo.Model._2015.ModelXxlbdmInfo dm in xxlbSource)
            {
                XxlbStatisticByIndexItems.Add(dm.XXLBMC, dm.XXLBDM);
                _CopiedXxlbStatisticByIndexItems.Add(dm.XXLBMC, dm.XXLBDM);
            }
        }

        //
        // 摘要:
        //     单个树节点命令执行器
        //
        // 参数:
        //   node:
        //     选中的树节点
        private void NodeClickCommandStatisticByIndexExecute(TreeNodeStatisticByIndex node)
        {
            // The school type list is rebuilt only when the series changes, or on the very first
            // click. Clicks within the same series keep the user's school type choice.
            if (_SelectedOldTreeNodesStatisticByIndex == null)
            {
                // On the first click the school types are narrowed to the clicked node's series.
                _SelectedOldTreeNodesStatisticByIndex = node;
                ResetXxlbStatisticByIndex(node.SchoolTypeSerie);
            }
            else
            {
                // Series are compared by enum value, so moving between tables of the same series
                // keeps the current school types.
                if (_SelectedOldTreeNodesStatisticByIndex.SchoolTypeSerie != node.SchoolTypeSerie)
                {
                    ResetXxlbStatisticByIndex(node.SchoolTypeSerie);
                }
            }
            // For a leaf, this empties the selected change type. Through its setter, that also
            // clears the reasons.
            ResetChangeTypeStatisticByIndex(node);
            // For a leaf, the change type has just been emptied, so this call leaves the reason
            // list empty until a type is picked.
            ResetChangeReasonStatisticByIndex(node);
            // The stored node is updated last, because ResetChangeReasonStatisticByIndex and the
            // code above compare against the previous node.
            _SelectedOldTreeNodesStatisticByIndex = node;
        }

        /// <summary>
        /// Rebuilds the school type list from the full copy: codes starting with "1" for the j1
        /// series, the rest for j2. For any other series, for example the root's -1, the list is
        /// left empty and the combo box is not refreshed. The selection is always cleared.
        /// </summary>
        private void ResetXxlbStatisticByIndex(SchoolSerieTypeOptions type)
        {
            // The dictionary is emptied in place, so anything already bound sees the change only
            // when ItemsSource is reassigned below.
            XxlbStatisticByIndexItems.Clear();
            // The selection is cleared even when the series is neither j1 nor j2.
            XxlbStatisticByIndex = string.Empty;
            IEnumerable<KeyValuePair<string, object>> items = null;
            if (type == SchoolSerieTypeOptions.j1)
            {
                // j1 keeps codes beginning with "1". For example, codes "11" and "21" leave only
                // "11".
                items = _CopiedXxlbStatisticByIndexItems.Where(item => item.Value.ToString().StartsWith("1"));
            }
            else if (type == SchoolSerieTypeOptions.j2)
            {
                // j2 keeps every code that does not begin with "1".
                items = _CopiedXxlbStatisticByIndexItems.Where(item => !item.Value.ToString().StartsWith("1"));
            }
            if (items != null)
            {
                foreach (KeyValuePair<string, object> item in items)
                {
                    XxlbStatisticByIndexItems.Add(item.Key, item.Value);
                }

                // The combo box is found by name and its ItemsSource is reassigned on the
                // dispatcher. The dictionary does not raise change notifications, so it has to be
                // reassigned.
                this.Container.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var msccStatisticByIndex = FindParent.GetChildObject<IxvoLia.CustomControl.MultiSelectComboBox>(Container, "cmbXxlbStatisticByIndex");
                    if (msccStatisticByIndex != null)
                    {
                        msccStatisticByIndex.ItemsSource = XxlbStatisticByIndexItems;
                    }
                }));
            }
        }

        /// <summary>
        /// Change types are narrowed to those configured for the clicked leaf's column, matched on
        /// Key3 only. Non-leaf nodes keep the current list.
        /// </summary>
        private void ResetChangeTypeStatisticByIndex(TreeNodeStatisticByIndex node)
        {
            // Table and series nodes return here, so their change type list and selection stay as
            // they were.
            if (node == null || !node.IsLeaf || this._ConfigItemsList == null)
            {
                return;
            }
            // Clearing the type first runs the reason rebuild from the setter, with an empty type.
            this.SelectedChangeTypeStatisticByIndex = string.Empty;
            // The collection is reused, so existing bindings keep the same object.
            this.ChangeTypeStatisticByIndexItems.Clear();
            foreach (GenericKV<string, string, string, string, string> current in this._ConfigItemsList)
            {
                // Only the column code is compared, so the same column code under two tables
                // merges their types.
                if (!(current.Key3 != node.ZBDM))
                {
                    bool flag = this.ChangeTypeStatisticByIndexItems.Contains(current.Key4);
                    if (!flag)
                    {
                        if (!string.IsNullOrEmpty(current.Key4))
                        {
                            this.ChangeTypeStatisticByIndexItems.Add(current.Key4);
                        }
                    }
                }
            }
            // ItemsSource is reassigned on the dispatcher so that the combo box picks up the
            // rebuilt list.
            Container.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                var cmbChangeTypeStatisticByIndex = FindParent.GetChildObject<Beldevo.Year_2017_Rep.BusinessRelatedControl.SingleSelectComboBox>(Container, "cmbChangeTypeStatisticByIndex");
                if (cmbChangeTypeStatisticByIndex != null)
                {
                    cmbChangeTypeStatisticByIndex.ItemsSource = ChangeTypeStatisticByIndexItems;
                }
            }));
        }

        /// <summary>
        /// Reasons are listed only when a change type is already chosen. Each key is the reason
        /// text and its value is the column code, Key3. Duplicate reason texts keep the first
        /// entry.
        /// </summary>
        private void ResetChangeReasonStatisticByIndex(TreeNodeStatisticByIndex node)
        {
            // A null node or a missing settings list leaves both the reasons and the selection
            // untouched.
            if (node == null || this._ConfigItemsList == null)
            {
                return;
            }
            // The selected reason is always cleared before the list is rebuilt.
            this.SelectedChangeReasonStatisticByIndex = string.Empty;
            this.ChangeReasonStatisticByIndexItems.Clear();
            // The chosen type only decides whether anything is filled. Rows are matched on the
            // node's column alone, so reasons of every type for that column are listed.
            if (!string.IsNullOrEmpty(SelectedChangeTypeStatisticByIndex))
            {
                foreach (GenericKV<string, string, string, string, string> current in this._ConfigItemsList)
                {
                    if (!(current.Key3 != node.ZBDM))
                    {
                        bool flag = ChangeReasonStatisticByIndexItems.Keys.Contains(current.Key5);
                        if (!flag)
                        {
                            if (!string.IsNullOrEmpty(current.Key5))
                            {
                                // The value stored is the column code, not the reason text.
                                this.ChangeReasonStatisticByIndexItems.Add(current.Key5, current.Key3);
                            }
                        }
                    }
                }
            }
            Container.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                var cmbChangeReasonStatisticByIndex = FindParent.GetChildObject<IxvoLia.CustomControl.MultiSelectComboBox>(Container, "cmbChangeReasonStatisticByIndex");
                if (cmbChangeReasonStatisticByIndex != null)
                {
                    cmbChangeReasonStatisticByIndex.ItemsSource = ChangeReasonStatisticByIndexItems;
                }
            }));
        }

        /// <summary>
        /// Called by the SelectedChangeTypeStatisticByIndex setter. It rebuilds the reasons from
        /// the chosen types and the stored indicator node.
        /// </summary>
        private void ResetChangeReasonStatisticByIndexAccordingChangeType()
        {
            if (this._ConfigItemsList == null)
            {
                return;
            }
            // Both the reason selection and the list are cleared even when no type is chosen.
            this.SelectedChangeReasonStatisticByIndex = string.Empty;
            this.ChangeReasonStatisticByIndexItems.Clear();
            if (!string.IsNullOrEmpty(SelectedChangeTypeStatisticByIndex))
            {
                // When "全部" appears anywhere in the selection, no per-type filling is done, so the
                // reason list stays empty.
                if (!SelectedChangeTypeStatisticByIndex.Contains("全部"))
                {
                    // Both ASCII and full-width semicolons and commas are accepted. For example
                    // "增加；减少" splits into two types.
                    string[] arrSelectedChangeType = SelectedChangeTypeStatisticByIndex.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrSelectedChangeType == null || arrSelectedChangeType.Length == 0)
                    {
                        return;
                    }
                    for (int i = 0; i < arrSelectedChangeType.Length; i++)
                    {
                        // Each type adds its reasons in turn. Reasons already present from an
                        // earlier type are skipped in the fill.
                        FillChangeReasonStatisticByIndexAccordingChangeType(arrSelectedChangeType[i]);
                    }
                }
            }
            // The combo box is refreshed even when the list ended up empty.
            Container.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                var cmbChangeReasonStatisticByIndex = FindParent.GetChildObject<IxvoLia.CustomControl.MultiSelectComboBox>(Container, "cmbChangeReasonStatisticByIndex");
                if (cmbChangeReasonStatisticByIndex != null)
                {
                    cmbChangeReasonStatisticByIndex.ItemsSource = ChangeReasonStatisticByIndexItems;
                }
            }));
        }

        /// <summary>
        /// Scans every settings row for one change type and adds reasons that are not yet listed.
        /// </summary>
        private void FillChangeReasonStatisticByIndexAccordingChangeType(string reasonType)
        {
            foreach (GenericKV<string, string, string, string, string> item in this._ConfigItemsList)
            {
                // With no tree node selected, every config row is accepted. Otherwise both the
                // column (Key3) and the table (Key1) must equal the selected node's ZBDM and JBDM.
                if (_SelectedOldTreeNodesStatisticByIndex == null || (!(item.Key3 != _SelectedOldTreeNodesStatisticByIndex.ZBDM) && !(item.Key1 != _SelectedOldTreeNodesStatisticByIndex.JBDM)))
                {
                    // An empty type or "全部" accepts every change type. Otherwise the row's Key4
                    // must equal the type exactly.
                    if (string.IsNullOrEmpty(reasonType) || !(reasonType != "全部") || !(item.Key4 != reasonType))
                    {
                        // The check is made on reason text, so two rows with the same text but
                        // different columns give one entry.
                        bool contains = ChangeReasonStatisticByIndexItems.Keys.Contains(item.Key5);
                        if (!contains)
                        {
                            if (!string.IsNullOrEmpty(item.Key5))
                            {
                                // The column code (Key3) becomes the entry's value.
                                ChangeReasonStatisticByIndexItems.Add(item.Key5, item.Key3);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the indicator tab's result tree: one top row per selected region, each with its
        /// count and a placeholder child. When nothing is chosen, the user's own region is used.
        /// </summary>
        private void InquiryCmdStatisticByIndexExecute()
        {
            // Counting needs the selected indicator, so without one the user is told and nothing
            // is queried.
            if (this._SelectedOldTreeNodesStatisticByIndex == null)
            {
                Container.Dispatcher.Invoke((Action)(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "请先选择要查询的指标节点！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
                return;
            }
            // The region service is resolved once and used for every chosen code.
            IDALRegion service = DALResolver.Instance.Resolve<IDALRegion>();
            string[] dqdmArray = null;
            if (string.IsNullOrEmpty(this.DQDMStatisticByIndex))
            {
                // With no region chosen, the result tree starts from the user's own region.
                dqdmArray = new string[] { this.DefaulfDQDM };
            }
            else
            {
                dqdmArray = this.DQDMStatisticByIndex.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                // When "00" is among the chosen codes, it replaces the whole list, so no region is
                // counted twice.
                if (dqdmArray.Contains("00"))
                {
                    dqdmArray = new string[] { "00" };   
                }
            }
            ObservableCollection<ModelJbyytj> nodes = new ObservableCollection<ModelJbyytj>();
            // LoadStatisticByIndex runs one count query per region, using the current filters and
            // the selected indicator.
            foreach (string dqdm in dqdmArray)
            {
                // Codes that do not resolve to a region are skipped without a message.
                ModelRegionInfo region = service.Select(dqdm, false, "regioninfo", "");
                if (region != null)
                    LoadStatisticByIndex(region, nodes);
            }
            // The result tree is found by name and its ItemsSource set directly. If the control is
            // missing, the built rows are discarded.
            TreeListView treelistStatisticByIndex = FindParent.GetChildObject<TreeListView>(Container, "treeListViewStatisticByIndex");
            if (treelistStatisticByIndex == null)
            {
                return;
            }
            // The rows replace whatever the tree showed before.
            treelistStatisticByIndex.ItemsSource = nodes;
        }

        //
        // 摘要:
        //     导出
        public void ExportToExcelCmdStatisticByIndex()
        {
            #region 数据统一过滤
            // Shown through the dispatcher, and nothing is exported.
            if (this._SelectedOldTreeNodesStatisticByIndex == null)
            {
                Container.Dispatcher.Invoke((Action)(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "请先选择指标节点！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
                return;
            }
            // When no data service can be resolved, the export stops without a message.
            IDALJbyytj dataService = DALResolver.Instance.Resolve<IDALJbyytj>();
            if (dataService == null)
            {
                return;
            }
            // Indicator, change type and change reason filters apply only when a leaf is selected.
            // For a table or series node, the export covers the whole table.
            string zbdm = this._SelectedOldTreeNodesStatisticByIndex.IsLeaf ? this._SelectedOldTreeNodesStatisticByIndex.ZBDM : string.Empty;
            // The table code is taken from any node kind, so a table node exports its whole table.
            string jbdm = this._SelectedOldTreeNodesStatisticByIndex == null ? string.Empty : this._SelectedOldTreeNodesStatisticByIndex.JBDM;
            string changeType = this._SelectedOldTreeNodesStatisticByIndex.IsLeaf ? SelectedChangeTypeStatisticByIndex : string.Empty;//增加/减少
            string changeReason = this._SelectedOldTreeNodesStatisticByIndex.IsLeaf ? SelectedChangeReasonStatisticByIndex : string.Empty;//原因名称
            // Both bounds start as null and are set only when their text parses.
            double? minZengJian = null;
            double? maxZengJian = null;
            // The change bounds come from the indicator tab's text boxes.
            OutZengJianValueStatisticByIndex(ref minZengJian, ref maxZengJian);
            #endregion
            #region 根据树形节点类型选择分别导出excel的数据sql
            // The query runs on the calling thread before the loading indicator is shown. An empty
            // result returns silently, with no message.
            DataTable resultTable = dataService.SelectForExcel(jbdm, zbdm, DQDMStatisticByIndex, XxlbStatisticByIndex, LsgxStatisticByIndex, CxflStatisticByIndex, changeType, changeReason, minZengJian, maxZengJian);
            #endregion
            if (resultTable == null || resultTable.Rows.Count == 0)
            {
                return;
            }

            // Only the default file name is given. Where the file is saved is decided by the
            // export helper.
            string defaultFileName = string.Format("{0}_基表原因统计(按指标)", UserContext.Instance.CurrentYear);

            // The flag is raised here, on the calling thread, after the query has finished.
            this.IsLoadingVisibleStatisticByIndex = true;
            // The conversion and the file write run on a background thread. The flag is cleared in
            // finally, so the loading indicator is hidden even when the export throws. Exceptions
            // are logged only.
            System.Threading.Thread thread = new System.Threading.Thread(()=>
            {
                try
                {
                    // The table is changed in place: values are scaled and the code columns are
                    // removed before it is written.
                    this.ProcessLastCurrentYearValue(resultTable);
                    // The completion message appears only when the helper reports success.
                    if (GemBoxExcelHelper.ExportToMergedExcel(resultTable, string.Empty, defaultFileName))
                    {
                        Container.Dispatcher.Invoke((Action)(() =>
                        {
                            MessageBox.Show(Application.Current.MainWindow, "导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }));
                    }
                }
                catch (Exception ex)
                {
                    // An error during conversion or writing is logged and the user sees no
                    // message.
                    log.Error(ex);
                }
                finally
                {
                    this.IsLoadingVisibleStatisticByIndex = false;    
                }
            });
            // As a background thread, it does not keep the process alive if the application closes
            // during the export.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Converts "上年数" and "本年数" to display units row by row, using the mapping for each row's
        /// jbdm and zbdm. It then removes jbdm and zbdm so they do not appear in the exported
        /// sheet. The table must contain both value columns; otherwise the method returns without
        /// touching the table.
        /// </summary>
        private void ProcessLastCurrentYearValue(DataTable datatable)
        {
            // Without jbdm or zbdm, the values are left unscaled and the columns unchanged.
            if (datatable == null || datatable.Rows.Count == 0 || datatable.Columns.Contains("jbdm") == false || datatable.Columns.Contains("zbdm") == false)
            {
                return;
            }
            foreach (DataRow row in datatable.Rows)
            {
                //转换科目表的单位 Start
                ModelJTableMapping itemMapping = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, row["jbdm"].ToString());
                if (itemMapping != null)
                {
                    var mapping = itemMapping.Items.Find(itor => itor.DataColumnName == row["zbdm"].ToString());
                    // Only rates above 1 rescale. For example, a rate of 10000 turns 150000 into
                    // 15 in both year columns.
                    if (mapping != null && mapping.Rate > 1)
                    {
                        double rate = mapping.Rate;
                        row["上年数"] = Convert.ToDouble(row["上年数"]) / rate;
                        row["本年数"] = Convert.ToDouble(row["本年数"]) / rate;
                    }
                }
            }
            // Removal must come after the loop, because the loop reads these two columns in every
            // row.
            datatable.Columns.Remove("jbdm");
            datatable.Columns.Remove("zbdm");
        }

        /// <summary>
        /// Maps 1 to "增加" and 2 to "减少". Any other value gives an empty string.
        /// </summary>
        private string ChangeTypeToString(short changetype)
        {
            string result = "";
            switch (changetype)
            {
                case 1:
                    result = "增加";
                    break;
                case 2:
                    result = "减少";
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Opens the school's table when a leaf result row is double-clicked. It is queued on the
        /// dispatcher so the window opens after the click has been handled.
        /// </summary>
        private void SelectedReasonItemMouseDoubleClickCmdStatisticByIndexExecute()
        {
            // The selected row is read from the named tree control rather than from a bound
            // property.
            TreeListView treelistStatisticByIndex = FindParent.GetChildObject<TreeListView>(Container, "treeListViewStatisticByIndex");
            if (treelistStatisticByIndex == null || treelistStatisticByIndex.SelectedItem == null)
                return;

            ModelJbyytj selectedModel = treelistStatisticByIndex.SelectedItem as ModelJbyytj;
            // Region and school rows are not leaves, so only result rows open a table.
            if (selectedModel == null || selectedModel.IsLeafNode == false)
            {
                return;
            }
            // The row's DWDM is captured now and passed to the table window when the dispatcher
            // runs the call.
            Container.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                Beldevo.Year_2017_Rep.View.jblr.JTableControl.Show(Container, selectedModel.DWDM);
            }));
        }

        //
        // 摘要:
        //     选择地区
        private void SelectDqdmCmdStatisticByDqdmExecute()
        {
            // Same picker flow as the indicator tab, but seeded from the region tab's codes.
            Container.Dispatcher.Invoke((Action)(() =>
            {
                string yhdm = UserContext.Instance.Account.DQDM;
                // A null field opens the picker on the user's own region.
                string dqdm = DQDMStatisticByDqdm == null ? yhdm : DQDMStatisticByDqdm;
                MutiSelectDqdm_2015 mutiwin = new MutiSelectDqdm_2015
                {
                    IsModal = true,
                    Width = 1000,
                    Height = 600,
                };
                mutiwin.LoadData(yhdm, dqdm.Trim().Split(new char[] { ',', ';' }, System.StringSplitOptions.RemoveEmptyEntries));
                // The handler fills the region tab's text box, not the indicator tab's.
                mutiwin.OnOKHandler += new Action<object, System.Collections.IList>(OnOKSelectMultiDQDMStatisticByDqdmHandler);
                Container.Children.Add(mutiwin);
            }));
        }

        /// <summary>
        /// Same handling as the indicator tab. An empty pick keeps the previous regions.
        /// </summary>
        private void OnOKSelectMultiDQDMStatisticByDqdmHandler(object obj, System.Collections.IList items)
        {
            if (items == null || items.Count == 0)
            {
                return;
            }
            var list = new List<ModelRegionInfo>();
            foreach (var item in items)
            {
                list.Add(item as ModelRegionInfo);
            }
            Container.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                // The control is found by the exact name tbdqdmStatisticByDQDM, including the
                // upper-case ending.
                var txtdwdmStatisticByDqdm = FindParent.GetChildObject<IxvoLia.BusinessRelatedControl.TextBoxRegionMulti>(Container, "tbdqdmStatisticByDQDM");
                if (txtdwdmStatisticByDqdm != null)
                {
                    txtdwdmStatisticByDqdm.SetInfos(list);
                }
            }));
        }

        //
        // 摘要:
        //     初始化领导关系类型
        private void InitLsgxItemsStatisticByDqdm()
        {
            // Region-tab affiliation list, filled once and kept apart from the indicator tab's.
            if (LsgxlStatisticByDqdmItems != null)
            {
                return;
            }
            IDALLsgxdm iDALLsgxdm = DALResolver.Instance.Resolve<IDALLsgxdm>();
            if (iDALLsgxdm == null)
            {
                return;
            }
            System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.ModelLsgxdmInfo> lsgxInfoItemsSource = iDALLsgxdm.Select();
            if (lsgxInfoItemsSource == null)
            {
                return;
            }
            // Affiliation names are the keys and must be unique.
            LsgxlStatisticByDqdmItems = new Dictionary<string, object>();
            foreach (IxvoLia.Model.ModelLsgxdmInfo lsgx in lsgxInfoItemsSource)
            {
                LsgxlStatisticByDqdmItems.Add(lsgx.LSGXMC, lsgx.LSGXDM);
            }
        }

        //
        // 摘要:
        //     初始化撤销分录
        private void InitCxflItemsStatisticByDqdm()
        {
            // Region-tab cxfl list, filled once.
            if (CxflStatisticByDqdmItems != null)
            {
                return;
            }
            IDALCxfldm iDALCxfldm = DALResolver.Instance.Resolve<IDALCxfldm>();
            if (iDALCxfldm == null)
            {
                return;
            }
            System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.ModelCxfldmInfo> cxfldmInfoItemsSource = iDALCxfldm.Select();
            if (cxfldmInfoItemsSource == null)
            {
                return;
            }
            CxflStatisticByDqdmItems = new Dictionary<string, object>();
            foreach (IxvoLia.Model.ModelCxfldmInfo cxfl in cxfldmInfoItemsSource)
            {
                CxflStatisticByDqdmItems.Add(cxfl.CXFLMC, cxfl.CXFLDM);
            }
        }

        //
        // 摘要:
        //     初始化科目表
        private void InitJTableItemsStatisticByDqdm()
        {
            // Clearing rather than replacing keeps the same dictionary object for existing
            // bindings.
            if (JTableStatisticByDqdmItems != null)
            {
                JTableStatisticByDqdmItems.Clear();
            }
            else
            {
                JTableStatisticByDqdmItems = new Dictionary<string, object>();
            }
            // The display names are the keys and the table codes are the values. Later code splits
            // the keys out of the user's selection and maps them back to codes, so the names must
            // stay unique.
            JTableStatisticByDqdmItems.Add("基1基本情况表", "j1_1");
            JTableStatisticByDqdmItems.Add("基1收入表", "j1_2");
            JTableStatisticByDqdmItems.Add("基1支出表", "j1_3");
            JTableStatisticByDqdmItems.Add("基2基本情况表", "j2_1");
            JTableStatisticByDqdmItems.Add("基2收入表", "j2_2");
            JTableStatisticByDqdmItems.Add("基2支出表", "j2_3");
            // Taken after the six entries are added, so the copy always holds the full set.
            _CopiedJTableStatisticByDqdmItems = Clone(JTableStatisticByDqdmItems) as Dictionary<string, object>; ;
        }

        /// <summary>
        /// Shallow copy of a string-to-object dictionary. Anything else gives null. The copy keeps
        /// the full table list, so filtering can always start again from all six.
        /// </summary>
        private object Clone(object obj)
        {
            // Only the string-to-object dictionary type is copied.
            Dictionary<string, object> dictionary = obj as Dictionary<string, object>;
            if (dictionary == null)
            {
                return null;
            }
            // A new dictionary with the same entries, so narrowing the live list later leaves the
            // copy intact.
            return new Dictionary<string, object>(dictionary);
        }

        //
        // 摘要:
        //     初始化指标内容
        private void InitZhiBiaoItemsStatisticByDqdm()
        {
            // Runs at start-up after InitJTableItemsStatisticByDqdm, because it looks up each
            // config row's table name in that dictionary. Config rows whose table code is not
            // among the six tables are skipped.
            if (_ConfigItemsList == null)
            {
                return;
            }
            // The dictionary is reused, so it must exist before this runs.
            ZhiBiaoStatisticByDqdmItems.Clear();
            foreach (GenericKV<string, string, string, string, string> item in this._ConfigItemsList)
            {
                // Reverse lookup from table code to display name. When nothing matches,
                // FirstOrDefault returns a pair whose Key is null.
                KeyValuePair<string, object> pair = JTableStatisticByDqdmItems.FirstOrDefault(child => child.Value.ToString() == item.Key1);
                if (pair.Key == null)
                {
                    continue;
                }
                // The display name is used as the label prefix.
                string preJTableName = pair.Key.ToString();
                // For a row on table j1_2 with name X, the label is "基1收入表-X".
                string zbMC = string.Format("{0}-{1}", preJTableName, item.Key2);
                // When labels repeat, the first row's column code is kept.
                bool hasKey = ZhiBiaoStatisticByDqdmItems.ContainsKey(zbMC);
                if (!hasKey)
                {
                    ZhiBiaoStatisticByDqdmItems.Add(zbMC, item.Key3);
                }
            }
        }

        /// <summary>
        /// Rebuilds the indicator list for the chosen tables. Each label is "table display
        /// name-indicator name", and its value is the column code. Labels are unique, so choosing
        /// several tables with indicators of the same name does not add duplicates.
        /// </summary>
        private void ResetZhiBiaoItemsStatisticByDqdm()
        {
            // Clearing the indicator selection through its setter also clears the reason list.
            ZhiBiaoMCStatisticByDqdm = string.Empty;
            // The list object is reused and refreshed on the combo box below.
            ZhiBiaoStatisticByDqdmItems.Clear();
            string jtableName = string.Empty;
            string prejtable = string.Empty;
            //如果未选择或者选择全部时
            if (string.IsNullOrEmpty(SelectedJTableItemStatisticByDqdm) || SelectedJTableItemStatisticByDqdm == "全部")
            {
                // Uses the current, possibly narrowed, table list, so only tables still offered
                // contribute labels.
                foreach (GenericKV<string, string, string, string, string> item in this._ConfigItemsList)
                {
                    KeyValuePair<string, object> pair = JTableStatisticByDqdmItems.FirstOrDefault(child => child.Value.ToString() == item.Key1);
                    // Rows whose table is not in the current list are skipped.
                    if (pair.Value != null)
                    {
                        prejtable = pair.Key.ToString();
                        string zbMC = string.Format("{0}-{1}", prejtable, item.Key2);
                        bool hasKey = ZhiBiaoStatisticByDqdmItems.ContainsKey(zbMC);
                        if (!hasKey)
                        {
                            ZhiBiaoStatisticByDqdmItems.Add(zbMC, item.Key3);
                        }
                    }
                }
            }
            else
            {
                // Only ';' separates table names here, not the full-width '；' accepted elsewhere.
                string[] selectedJTableArray = SelectedJTableItemStatisticByDqdm.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                // Each selected display name contributes labels only from its own table.
                for (int i = 0; i < selectedJTableArray.Length; i++)
                {
                    // The name is mapped to its code. The next line maps the code back to a
                    // display name for the label prefix.
                    jtableName = JTableStatisticByDqdmItems.FirstOrDefault(item => item.Key == selectedJTableArray[i]).Value.ToString();
                    prejtable = JTableStatisticByDqdmItems.FirstOrDefault(child => child.Value.ToString() == jtableName).Key.ToString();

                    foreach (GenericKV<string, string, string, string, string> item in this._ConfigItemsList)
                    {
                        // An empty code admits every row. Otherwise the row's Key1 must equal the
                        // table code exactly.
                        if (string.IsNullOrEmpty(jtableName) || !(item.Key1 != jtableName))
                        {
                            string zbMC = string.Format("{0}-{1}", prejtable, item.Key2);
                            bool hasKey = ZhiBiaoStatisticByDqdmItems.ContainsKey(zbMC);//因为一次可以选择多个科目，防止有重复指标添加进字典。
                            if (!hasKey)
                            {
                                ZhiBiaoStatisticByDqdmItems.Add(zbMC, item.Key3);
                            }
                        }
                    }
                }
            }
            // The rebuilt list is pushed to the combo box on the dispatcher.
            this.Container.Dispatcher.BeginInvoke(new Action(() =>
            {
                var zhibiaoItemStatisticByDqdm = FindParent.GetChildObject<IxvoLia.CustomControl.MultiSelectComboBox>(Container, "cmbZhiBiaoStatisticByDqdm");
                if (zhibiaoItemStatisticByDqdm != null)
                {
                    zhibiaoItemStatisticByDqdm.ItemsSource = ZhiBiaoStatisticByDqdmItems;
                }
            }));
        }

        /// <summary>
        /// Fills distinct change types once, from all settings rows, in first-seen order.
        /// </summary>
        private void InitChangeTypeItemsStatisticByDqdm()
        {

            if (_ConfigItemsList == null)
            {
                return;
            }
            if (ChangeTypeStatisticByDqdmItems == null)
            {
                ChangeTypeStatisticByDqdmItems = new ObservableCollection<object>();
            }
            else
            {
                ChangeTypeStatisticByDqdmItems.Clear();
            }
            // Types are not narrowed by table or indicator on this tab.
            foreach (GenericKV<string, string, string, string, string> item in _ConfigItemsList)
            {
                bool contains = ChangeTypeStatisticByDqdmItems.Contains(item.Key4);
                if (!contains && !string.IsNullOrEmpty(item.Key4))
                {
                    ChangeTypeStatisticByDqdmItems.Add(item.Key4);
                }
            }
        }

        /// <summary>
        /// Only prepares an empty dictionary.
        /// ResetChangeReasonStatisticByDqdmAccordingtoZhibiaoAndChangeType fills it.
        /// </summary>
        private void InitChangeReasonItemsStatisticByDqdm()
        {

            if (_ConfigItemsList == null)
            {
                return;
            }
            if (ChangeReasonStatisticByDqdmItems == null)
            {
                ChangeReasonStatisticByDqdmItems = new Dictionary<string, object>();
            }
            else
            {
                ChangeReasonStatisticByDqdmItems.Clear();
            }
        }

        /// <summary>
        /// Rebuilds the region tab's reason list from the chosen indicators and change types; "全部"
        /// or empty means no filter on that side. With neither chosen, the list stays empty. Each
        /// key is the reason text, and its value is "name_type_reason", for example "X_增加_Y". A
        /// reason text already present is not added again, even when it comes from another
        /// indicator.
        /// </summary>
        private void ResetChangeReasonStatisticByDqdmAccordingtoZhibiaoAndChangeType()
        {
            // The selected reason and the list are cleared first, whatever is chosen.
            this.SelectedChangeReasonStatisticByDqdm = string.Empty;
            this.ChangeReasonStatisticByDqdmItems.Clear();
            string[] zhiBiaoArray = null;
            string[] changeTypeArray = null;
            // Only ';' and '；' separate labels here. A label containing a comma is kept whole.
            if (!string.IsNullOrEmpty(this.ZhiBiaoMCStatisticByDqdm) && this.ZhiBiaoMCStatisticByDqdm != "全部")
                zhiBiaoArray = this.ZhiBiaoMCStatisticByDqdm.Split(new char[] { ';', '；' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (!string.IsNullOrEmpty(this.SelectedChangeTypeStatisticByDqdm) && this.SelectedChangeTypeStatisticByDqdm != "全部")
                changeTypeArray = this.SelectedChangeTypeStatisticByDqdm.Split(new char[] { ';', '；' }, System.StringSplitOptions.RemoveEmptyEntries);
            // With both chosen, a row needs the column of a chosen label and exactly the chosen
            // type. With labels A and B and the type "增加", rows for A or B typed "增加" qualify.
            if (zhiBiaoArray != null && changeTypeArray!=null)
            {
                // The loops are indicators, then types, then every settings row.
                for (int i = 0; i < zhiBiaoArray.Length; i++)
                {
                    for (int j = 0; j < changeTypeArray.Length; j++)
                    {
                        foreach (GenericKV<string, string, string, string, string> item in this._ConfigItemsList)
                        {
                            object zhibiao=null;
                            // Indicator labels are turned back into column codes through
                            // ZhiBiaoStatisticByDqdmItems. A label that is not found yields null,
                            // which Convert.ToString turns into an empty string.
                            this.ZhiBiaoStatisticByDqdmItems.TryGetValue(zhiBiaoArray[i],out zhibiao);
                            if (!(item.Key3 != Convert.ToString(zhibiao)) && !(item.Key4 != changeTypeArray[j]))
                            {
                                bool challenge = ChangeReasonStatisticByDqdmItems.Keys.Contains(item.Key5);
                                if (!challenge)
                                {
                                    if (!string.IsNullOrEmpty(item.Key5))
                                    {
                                        // For name X, type 增加 and reason Y, the value is "X_增加_Y".
                                        ChangeReasonStatisticByDqdmItems.Add(item.Key5, string.Format("{0}_{1}_{2}", item.Key2, item.Key4, item.Key5));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (zhiBiaoArray != null && changeTypeArray == null)
            {
                // Only indicators chosen: every row for those columns qualifies, whatever its
                // type.
                for (int i = 0; i < zhiBiaoArray.Length; i++)
                {
                    foreach (GenericKV<string, string, string, string, string> item in this._ConfigItemsList)
                    {
                        object zhibiao = null;
                        this.ZhiBiaoStatisticByDqdmItems.TryGetValue(zhiBiaoArray[i], out zhibiao);
                        // A label that is not in the indicator dictionary compares against an
                        // empty string.
                        if (!(item.Key3 != Convert.ToString(zhibiao)))
                        {
                            bool challenge = ChangeReasonStatisticByDqdmItems.Keys.Contains(item.Key5);
                            if (!challenge)
                            {
                                if (!string.IsNullOrEmpty(item.Key5))
                                {
                                    ChangeReasonStatisticByDqdmItems.Add(item.Key5, string.Format("{0}_{1}_{2}", item.Key2, item.Key4, item.Key5));
                                }
                            }
                        }
                    }
                }
            }
            else if (zhiBiaoArray == null && changeTypeArray != null)
            {
                // Only types chosen: every row with one of those types qualifies, whatever its
                // column.
                for (int j = 0; j < changeTypeArray.Length; j++)
                {
                    foreach (GenericKV<string, string, string, string, string> item in this._ConfigItemsList)
                    {
                        // Type texts must match exactly, including any spaces.
                        if (!(item.Key4 != changeTypeArray[j]))
                        {
                            bool challenge = ChangeReasonStatisticByDqdmItems.Keys.Contains(item.Key5);
                            if (!challenge)
                            {
                                if (!string.IsNullOrEmpty(item.Key5))
                                {
                                    ChangeReasonStatisticByDqdmItems.Add(item.Key5, string.Format("{0}_{1}_{2}", item.Key2, item.Key4, item.Key5));
                                }
                            }
                        }
                    }
                }
            }
            // The combo box gets the rebuilt list even when it is empty.
            this.Container.Dispatcher.BeginInvoke(new Action(() =>
            {
                var cmbChangeReasonStatisticByDqdm = FindParent.GetChildObject<IxvoLia.CustomControl.MultiSelectComboBox>(Container, "cmbChangeReasonStatisticByDqdm");
                if (cmbChangeReasonStatisticByDqdm != null)
                {
                    cmbChangeReasonStatisticByDqdm.ItemsSource = ChangeReasonStatisticByDqdmItems;
                }
            }));
        }

        //
        // 摘要:
        //     初始化学校类别
        private void InitXxlbItemsStatisticByDqdm()
        {
            // The region tab's school type list, filled once, with a full copy kept for narrowing.
            if (XxlbStatisticByDqdmItems != null)
            {
                return;
            }
            IDALXxlbdm dal = DALResolver.Instance.Resolve<IDALXxlbdm>();
            if (dal == null)
            {
                return;
            }
            System.Collections.ObjectModel.ObservableCollection<Beldevo.Model._2015.ModelXxlbdmInfo> xxlbSource = dal.Select();
            if (xxlbSource == null)
            {
                return;
            }
            // Both dictionaries are created only once the service returned data.
            XxlbStatisticByDqdmItems = new Dictionary<string, object>();
            _CopiedXxlbStatisticByDqdmItems = new Dictionary<string, object>();
            foreach (Beldevo.Model._2015.ModelXxlbdmInfo dm in xxlbSource)
            {
                XxlbStatisticByDqdmItems.Add(dm.XXLBMC, dm.XXLBDM);
                _CopiedXxlbStatisticByDqdmItems.Add(dm.XXLBMC, dm.XXLBDM);
            }
        }

        /// <summary>
        /// Restricts the table list to the series that fit the chosen school types, by checking
        /// whether each chosen type name contains "高等". Empty or "全部" restores all six tables. The
        /// selected table is cleared on the dispatcher afterwards, and through its setter that also
        /// rebuilds the indicator list.
        /// </summary>
        private void ResetJTableItemStatisticByDqdm()
        {
            // The names are used as they stand: containsOnlyJ2 selects the j1 tables and
            // containsOnlyJ1 the j2 tables.
            bool containsOnlyJ2 = false;
            bool containsOnlyJ1 = false;
            bool containsBoth=false;
            IEnumerable<KeyValuePair<string, object>> items = null;
            // Empty or "全部" keeps all six tables.
            if (string.IsNullOrEmpty(XxlbStatisticByDqdm) || XxlbStatisticByDqdm == "全部")
            {
                containsBoth = true;
            }
            else
            {
                // The selection is split on ';' and '；'.
                string[] temp = XxlbStatisticByDqdm.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                // True when any chosen name contains "高等". The next line is true when any name
                // lacks it.
                containsOnlyJ2 = temp.Any(itor => itor.Contains("高等"));
                containsOnlyJ1 = temp.Any(itor => !itor.Contains("高等"));
                // A mixed choice such as "高等X;Y" sets both flags, and all six tables stay.
                containsBoth = containsOnlyJ2 && containsOnlyJ1;
            }
            if (containsBoth)
            {
                // The tables are always taken from the copy made at start-up, because
                // JTableStatisticByDqdmItems itself is cleared just below.
                items = _CopiedJTableStatisticByDqdmItems;
            }
            //如果只包含高等类，则选择基1系列的所有表
            else if (containsOnlyJ2)
            {
                // Keeps tables whose codes start with "j1".
                items = _CopiedJTableStatisticByDqdmItems.Where(item => item.Value.ToString().StartsWith("j1"));
            }
            else if (containsOnlyJ1)
            {
                // Keeps tables whose codes start with "j2".
                items = _CopiedJTableStatisticByDqdmItems.Where(item => item.Value.ToString().StartsWith("j2"));
            }
            // The live list is emptied before refilling. When the split yields nothing, for
            // example ";", no flag is set, the list stays empty and the dispatcher step is
            // skipped.
            JTableStatisticByDqdmItems.Clear();
            if (items != null)
            {
                foreach (KeyValuePair<string, object> item in items)
                {
                    // Keys come from one dictionary, so this check only guards against repeats.
                    if (!JTableStatisticByDqdmItems.ContainsKey(item.Key))
                    {
                        JTableStatisticByDqdmItems.Add(item.Key, item.Value);
                    }
                }
                // The combo box refresh and the clearing of the selection both happen later, on
                // the dispatcher.
                this.Container.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var msccJTableStatisticByDqdm = IxvoLia.Unity.FindParent.GetChildObject<IxvoLia.CustomControl.MultiSelectComboBox>(Container, "cmbJTableStatisticByDqdm");
                    if (msccJTableStatisticByDqdm != null)
                    {
                        msccJTableStatisticByDqdm.ItemsSource = JTableStatisticByDqdmItems;
                    }
                    // Clearing the selection runs ResetZhiBiaoItemsStatisticByDqdm through the
                    // setter.
                    SelectedJTableItemStatisticByDqdm = string.Empty;
                }));
            }
        }

        /// <summary>
        /// Restricts the school type list to the series implied by the chosen tables. Names
        /// starting with "基1" keep codes starting with "1", names starting with "基2" keep the other
        /// codes, and both keep everything. It returns early when the current list already holds
        /// only the right series, so the list is not rebuilt needlessly.
        /// </summary>
        private void ResetXxlbStatisticByDqdm()
        {
            // The flag names mirror ResetJTableItemStatisticByDqdm: containsOnlyJ2 keeps codes
            // beginning with "1".
            bool containsOnlyJ2 = false;
            bool containsOnlyJ1 = false;
            bool containsBoth = false;
            IEnumerable<KeyValuePair<string, object>> items = null;
            // Empty or "全部" restores every school type.
            if (string.IsNullOrEmpty(SelectedJTableItemStatisticByDqdm) || SelectedJTableItemStatisticByDqdm == "全部")
            {
                containsBoth = true;
            }
            else
            {
                var temp = SelectedJTableItemStatisticByDqdm.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                // Find returns null when no name starts with "基1", and IsNullOrEmpty then gives
                // false.
                containsOnlyJ2 = !string.IsNullOrEmpty(temp.Find(item => item.StartsWith("基1")));
                containsOnlyJ1 = !string.IsNullOrEmpty(temp.Find(item => item.StartsWith("基2")));
                containsBoth = containsOnlyJ2 && containsOnlyJ1;
            }
            if (containsBoth)
            {
                items = _CopiedXxlbStatisticByDqdmItems;
            }
            else if (containsOnlyJ2)
            {
                items = _CopiedXxlbStatisticByDqdmItems.Where(item => item.Value.ToString().StartsWith("1"));
                // When the list already holds only codes beginning with "1", the method returns
                // here. The combo box refresh and the check of the chosen type are then skipped.
                if(XxlbStatisticByDqdmItems.Any(item=>!item.Value.ToString().StartsWith("1")))
                {
                    XxlbStatisticByDqdmItems.Clear();
                }
                else
                {
                    return;
                }
            }
            else if (containsOnlyJ1)
            {
                items = _CopiedXxlbStatisticByDqdmItems.Where(item => !item.Value.ToString().StartsWith("1"));
                // The same early return, for the list of codes not beginning with "1".
                if (XxlbStatisticByDqdmItems.Any(item => item.Value.ToString().StartsWith("1")))
                {
                    XxlbStatisticByDqdmItems.Clear();
                }
                else
                {
                    return;
                }
            }
            // Only reached with a full or narrowed source. The list was cleared above for the
            // narrowed cases.
            if (items != null)
            {
                foreach (KeyValuePair<string, object> item in items)
                {
                    if (!XxlbStatisticByDqdmItems.ContainsKey(item.Key))
                    {
                        XxlbStatisticByDqdmItems.Add(item.Key, item.Value);
                    }
                }
                // The refresh and the compatibility check run later on the dispatcher, so they see
                // the values current at that time.
                this.Container.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var msccXXLBStatisticByDqdm = FindParent.GetChildObject<IxvoLia.CustomControl.MultiSelectComboBox>(Container, "cmbXxlbStatisticByDqdm");
                    if (msccXXLBStatisticByDqdm != null)
                    {
                        msccXXLBStatisticByDqdm.ItemsSource = XxlbStatisticByDqdmItems;
                        // After the list changes, a chosen school type that no longer fits the
                        // chosen tables is cleared.
                        if (!string.IsNullOrEmpty(XxlbStatisticByDqdm) && XxlbStatisticByDqdm != "全部" && !string.IsNullOrEmpty(SelectedJTableItemStatisticByDqdm) && SelectedJTableItemStatisticByDqdm != "全部")
                        {
                            // For example, tables "基2收入表" with the type "高等X" clear the type.
                            if (SelectedJTableItemStatisticByDqdm.Contains("基2") && XxlbStatisticByDqdm.Contains("高等"))
                            {
                                XxlbStatisticByDqdm = string.Empty;
                                return;
                            }
                            // Tables starting with "基1" and a type without "高等" also clear the
                            // type.
                            if (SelectedJTableItemStatisticByDqdm.Contains("基1") && !XxlbStatisticByDqdm.Contains("高等"))
                            {
                                XxlbStatisticByDqdm = string.Empty;
                            }
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Builds the region tree at start-up, from the regions already chosen or from the user's
        /// own region. "00" collapses the list to a single root.
        /// </summary>
        private void InitTreeStatisticByDqdm()
        {
            // The region service is resolved without a null check.
            IDALRegion service = DALResolver.Instance.Resolve<IDALRegion>();
            string[] dqdmArray = null;
            // An empty field falls back to the user's region.
            if (string.IsNullOrEmpty(this.DQDMStatisticByDqdm))
            {
                dqdmArray = new string[] { this.DefaulfDQDM };
            }
            else
            {
                dqdmArray = this.DQDMStatisticByDqdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (dqdmArray.Contains("00"))
                {
                    dqdmArray = new string[] { "00" };
                }
            }
            ObservableCollection<JblrTreeNode> nodes = new ObservableCollection<JblrTreeNode>();
            foreach (string dqdm in dqdmArray)
            {
                // Codes that do not resolve to a region are skipped without a message.
                ModelRegionInfo region = service.Select(dqdm, false, "regioninfo", "");
                if (region != null)
                    Load(region, nodes);
            }
            // Assigning a new collection replaces the whole tree, and the notification refreshes
            // its binding.
            TreeNodes = nodes;
        }

        /// <summary>
        /// Creates a top-level region node, loads its children at once and appends it to the given
        /// list.
        /// </summary>
        public JblrTreeNode Load(ModelRegionInfo region, ObservableCollection<JblrTreeNode> nodes)
        {
            JblrTreeNode node = new JblrTreeNode
            {
                IsRegion = true,
                Name = region.DQMC,
                Region = region
            };
            // The children are loaded before the node is added, so the tree first appears already
            // expanded.
            LoadNode(node);
            nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Fills a region node's children once. It first tries the next region level. When that is
        /// empty it falls back to the region's schools. If both are empty it tries the level after,
        /// up to level 3. School nodes are left unchanged.
        /// </summary>
        public void LoadNode(JblrTreeNode node)
        {
            if (node.IsRegion)
            {
                // The node is marked expanded even when no children are found.
                node.IsExpanded = true;
                ObservableCollection<JblrTreeNode> next_level = null;
                //根据level是否为空或者节点个数为0,依次向下，查找指定地区的子地区
                for (int k = node.Region.levelNum; next_level == null && k <= 3; k++)
                {
                    // Each pass queries child regions again. A region with levelNum above 3 skips
                    // the loop and keeps its current children.
                    next_level = GetNextLevel(node.Region, k + 1);
                    if (next_level == null || next_level.Count == 0)
                    {
                        // With no child regions, the region's schools are listed instead.
                        next_level = GetNodeSchool(node);

                    }
                    if (next_level != null && next_level.Count > 0)
                    {
                        // Every call queries again and replaces Childs with new node objects.
                        // Clicking a region twice therefore reloads it.
                        node.Childs = next_level;
                    }
                    else
                    {
                        // An empty result is set back to null so that the loop continues with the
                        // next level.
                        next_level = null;
                    }
                }
            }
        }

        /// <summary>
        /// Lists the child regions of root as tree nodes. The code "00" is treated as an empty
        /// prefix so the query is not narrowed. For a two-character code, the entries returned by
        /// SelectEqual at level 2 for that code padded with "0000000" are listed first. Then levels
        /// root.levelNum+1 up to 3 are tried in turn, and the first level with any rows is used.
        /// Duplicates by code are skipped, so a region found by both queries appears once.
        /// </summary>
        public ObservableCollection<JblrTreeNode> GetNextLevel(ModelRegionInfo root, int? levelNum = null)
        {
            // The region service is resolved on each call.
            IDALRegion region = DALResolver.Instance.Resolve<IDALRegion>();
            string dqdm = root.DQDM;
            if (dqdm == "00") { dqdm = ""; }
            ObservableCollection<JblrTreeNode> list = new ObservableCollection<JblrTreeNode>();
            List<ModelRegionInfo> AllValue = new List<ModelRegionInfo>();
            ObservableCollection<ModelRegionInfo> j1;
            // Only two-character codes get the extra level 2 query. "00" became empty above and
            // skips it.
            if (dqdm.Length == 2)
            {
                // The code is padded to nine characters before the query.
                j1 = region.SelectEqual(dqdm + "0000000", 2);
                AllValue.AddRange(j1);
            }
            //根据level是否为空或者节点个数为0,依次向下，查找指定地区的子地区
            ObservableCollection<ModelRegionInfo> source = null;
            int k;
            // Starting one level below root and stopping at the first non-empty level lets the
            // tree skip levels that have no regions. A root already at level 3 gets no level query
            // at all.
            for (k = root.levelNum + 1; k <= 3; k++)
            {
                // SelectEqual must not return null here, since Count is read without a check.
                source = region.SelectEqual(dqdm, k);
                if (source.Count != 0)
                {
                    break;
                }
            }
            // An empty or null level result adds nothing beyond the level 2 entries.
            if (source != null && source.Count > 0)
            {
                foreach (ModelRegionInfo child in source)
                {
                    // Codes already added are skipped, so a region returned by both queries
                    // appears once.
                    if (!AllValue.Exists(itor => itor.DQDM == child.DQDM))
                        AllValue.Add(child);
                }
            }
            // Nodes keep the order of the level 2 entries first, followed by the level query's
            // order.
            for (var i = 0; i < AllValue.Count; i++)
            {
                list.Add(new JblrTreeNode { Region = AllValue[i], IsRegion = true, Name = AllValue[i].DQMC });
            }
            return list;
        }

        /// <summary>
        /// Lists every school in the node's region, with no filters. Values of 2 and 1 for ZXXLB
        /// add the labels "[合并]" and "[中心]" to the name.
        /// </summary>
        public ObservableCollection<JblrTreeNode> GetNodeSchool(JblrTreeNode node)
        {
            // The school service is resolved on each call.
            IDALSchool dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
            string[] dqdms = new string[] { node.Region.DQDM };
            // Only the region code is passed, and every other filter is null.
            List<ModelSchoolInfo> schools = dalSchool.SelectAllDetailSchools(dqdms, null, null, null, null, null);
            ObservableCollection<JblrTreeNode> nodes = new ObservableCollection<JblrTreeNode>();
            string format = "[{0}]";
            for (int i = 0; i < schools.Count; i++)
            {
                string mergingFlag = string.Empty;
                if (schools[i].ZXXLB == 2)
                {
                    mergingFlag = string.Format(format, "合并");
                }
                else if (schools[i].ZXXLB == 1)
                {
                    mergingFlag = string.Format(format, "中心");
                }
                // For example, a school named A with ZXXLB 1 is shown as "A[中心]".
                nodes.Add(new JblrTreeNode { School = schools[i], IsRegion = false, Name = schools[i].XXMC + mergingFlag });
            }
            return nodes;
        }

        /// <summary>
        /// Searches schools using the region tab's regions, school types, affiliations, cxfl values
        /// and search text, together with the comparison database when one is configured. An empty
        /// region field passes null, so no region limit is applied here.
        /// </summary>
        public ObservableCollection<JblrTreeNode> GetNodeSchool()
        {
            // Unlike the per-node overload, this one applies the region tab's filters.
            IDALSchool dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
            // The region codes are split on ',', '，' and ';', but not on '；'.
            string[] dqdms = string.IsNullOrEmpty(this.DQDMStatisticByDqdm) ? null : this.DQDMStatisticByDqdm.Trim().Split(new char[] { ',', '，', ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Only ';' separates entries here, not the full-width or comma separators accepted in
            // the indicator tab.
            string[] xxlbs = string.IsNullOrEmpty(this.XxlbStatisticByDqdm) || this.XxlbStatisticByDqdm == "全部" ? null : this.XxlbStatisticByDqdm.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string[] lsgxs = string.IsNullOrEmpty(this.LsgxStatisticByDqdm) || this.LsgxStatisticByDqdm == "全部" ? null : LsgxStatisticByDqdm.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string[] cxfls = string.IsNullOrEmpty(this.CxflStatisticByDqdm) || this.CxflStatisticByDqdm == "全部" ? null : this.CxflStatisticByDqdm.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // The comparison database is passed only when comparison settings exist.
            List<ModelSchoolInfo> schools = dalSchool.SelectAllDetailSchools(dqdms, lsgxs, xxlbs, cxfls, SearchContentStatisticByDqdm, UserContext.Instance.ComparSetting == null ? null : UserContext.Instance.ComparSetting.LastDataBase);
            ObservableCollection<JblrTreeNode> nodes = new ObservableCollection<JblrTreeNode>();
            string format = "[{0}]";
            for (int i = 0; i < schools.Count; i++)
            {
                string mergingFlag = string.Empty;
                if (schools[i].ZXXLB == 2)
                {
                    mergingFlag = string.Format(format, "合并");
                }
                else if (schools[i].ZXXLB == 1)
                {
                    mergingFlag = string.Format(format, "中心");
                }
                nodes.Add(new JblrTreeNode { School = schools[i], IsRegion = false, Name = schools[i].XXMC + mergingFlag });
            }
            return nodes;
        }

        //
        // 摘要:
        //     单个树节点命令执行器
        //
        // 参数:
        //   node:
        //     选中的树节点
        private void NodeClickCommandStatisticByDqdmExecute(JblrTreeNode node)
        {
            // The node is stored before its children load, so a later inquiry uses this node even
            // when loading adds nothing.
            _SelectedOldTreeNodesStatisticByDqdm = node;
            // For a school node, LoadNode does nothing, so clicking a school only records it.
            LoadNode(node);
        }

        /// <summary>
        /// Selects a school in the region tree by expanding the regions on the path to it. When the
        /// school's region is a direct child of the first root, that region is expanded and the
        /// school selected. Otherwise the chain of ancestor regions is collected and expanded from
        /// the top down, so that each FindNode call can see the children loaded by the previous
        /// step. Failures are logged and otherwise ignored.
        /// </summary>
        public void SetSelectedTreeNodeStatisticByDqdm(string dqdm, string xxdm)
        {
            // Nothing happens without a tree, a school code or a region on the first root.
            if (this.TreeNodes == null || this.TreeNodes.Count == 0 || string.IsNullOrEmpty(xxdm) || this.TreeNodes[0].Region == null)
                return;
            Beldevo.Year_2017_Rep.DataAccess.Region.IDALRegion regionService = DALResolver.Instance.Resolve<Beldevo.Year_2017_Rep.DataAccess.Region.IDALRegion>();
            JblrTreeNode firstNode = this.TreeNodes[0];
            IxvoLia.Model.ModelRegionInfo RootModel = firstNode.Region;

            IDALSchool schoolService = DALResolver.Instance.Resolve<IDALSchool>();
            // An unknown school code leaves the tree unchanged.
            IxvoLia.Model.ModelSchoolInfo school = schoolService.Select(xxdm, false, "", "schoolinfo");
            if (school == null)
            {
                return;
            }

            try
            {
                // The school's region is read again to get its level and code.
                IxvoLia.Model.ModelRegionInfo xxRegionModel = regionService.Select(school.DQDM, false, "regioninfo", "");
                // Only the first root's direct children are searched.
                JblrTreeNode xxRegionNode = firstNode.Childs.Find(itor => itor.IsRegion && itor.Region.DQDM == xxRegionModel.DQDM);
                //如果学校不存在根节点内，
                if (xxRegionNode == null)
                {
                    // When the school's region is at the root's level, no ancestors are expanded
                    // and only the school is looked up.
                    if (RootModel.levelNum != xxRegionModel.levelNum)
                    {
                        List<ModelRegionInfo> regionInfos = new List<ModelRegionInfo>();
                        RegionAdministrationOptions regionOption = IxvoLia.Common.ReporterHelper.RegionOption(xxRegionModel.DQDM);
                        // For this region option the ancestor is the level-0 entry for the first
                        // two characters of the code, added after the school's own region.
                        if (regionOption == RegionAdministrationOptions.深圳)
                        {
                            // The first two characters of the region code select the level-0
                            // entries.
                            string shengDqdm = xxRegionModel.DQDM.Substring(0, 2);
                            ObservableCollection<ModelRegionInfo> result = regionService.SelectEqual(shengDqdm, 0);
                            regionInfos.Add(xxRegionModel);
                            regionInfos.AddRange(result);
                        }
                        else
                        {
                            // Each pair is a code prefix length and the level it is queried at.
                            // The loop walks from the deepest pair, (9, 3), towards (2, 0), and
                            // stops once the level is above the root's level. Only ancestors
                            // inside the root's subtree are queried.
                            int[,] values = new int[,] { { 2, 0 }, { 4, 1 }, { 6, 2 }, { 9, 3 } };
                            string tempxxdqdm = xxRegionModel.DQDM;
                            // With a root at level 1 and a school region "123456789": (9,3)
                            // queries "123456789", (6,2) queries "123456", (4,1) queries "1234",
                            // and (2,0) stops the loop.
                            for (int itor = 3; itor >= 0; itor--)
                            {
                                int regionLevel1 = values[itor, 0];
                                int regionLevel2 = values[itor, 1];
                                // Once the level is above the root's, the loop stops, so nothing
                                // outside the root's subtree is queried.
                                if (regionLevel2 < RootModel.levelNum)
                                    //提前跳出循环
                                    break;
                                // The first step needs a code of at least nine characters. A
                                // shorter code makes Substring throw, and the catch below logs it.
                                string tempsub = tempxxdqdm.Substring(0, regionLevel1);
                                ObservableCollection<ModelRegionInfo> result1 = regionService.SelectEqual(tempsub, regionLevel2);
                                //得到查询结果
                                if (result1 != null && result1.Count > 0)
                                {
                                    regionInfos.AddRange(result1);
                                }
                            }
                        }
                        //需要将地区往上一级级的加
                        regionInfos.Reverse();
                        // ExpandNode returns null for regions it cannot find, so missing ancestors
                        // are skipped and the walk continues.
                        for (int i = 0; i < regionInfos.Count; i++)
                        {
                            ExpandNode(regionInfos[i]);
                        }
                    }
                    // The school node only exists after its region has been loaded, so this comes
                    // after the region expansion.
                    ExpandNode(school);
                }
                //如果学校存在根节点内
                else
                {
                    // The region is a direct child of the root, so it is loaded before the school
                    // is searched for.
                    ExpandNode(xxRegionModel);
                    ExpandNode(school);
                }
            }
            catch (Exception ex)
            {
                // Lookup or expansion failures leave the tree partly expanded and are only logged.
                log.Error(ex);
            }
        }

        /// <summary>
        /// Depth-first search of region nodes by code, ignoring case. Only region nodes are matched
        /// or descended, and the first match wins.
        /// </summary>
        private JblrTreeNode FindNode(ObservableCollection<JblrTreeNode> nodes, IxvoLia.Model.ModelRegionInfo region)
        {
            // A null region matches nothing.
            if (region == null)
                return null;
            JblrTreeNode result = null;
            // Nodes are checked in display order, and the first match ends the search.
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].IsRegion)
                {
                    // The codes are compared with case ignored.
                    if (string.Compare(nodes[i].Region.DQDM, region.DQDM, true) == 0)
                    {
                        result = nodes[i];
                        break;
                    }

                    // Only children already loaded are searched, so unloaded subtrees cannot be
                    // found until an ancestor is expanded.
                    if (nodes[i].Childs != null && nodes[i].Childs.Count > 0)
                    {
                        result = FindNode(nodes[i].Childs, region);
                        if (result != null)
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Depth-first search for a school node by XXDM, ignoring case. The search goes down
        /// through region nodes, and every non-region node must carry a School.
        /// </summary>
        private JblrTreeNode FindNode(ObservableCollection<JblrTreeNode> nodes, IxvoLia.Model.ModelSchoolInfo school)
        {
            // Region nodes are descended into, and non-region nodes are compared by school code.
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].IsRegion)
                {
                    if (nodes[i].Childs != null && nodes[i].Childs.Count > 0)
                    {
                        JblrTreeNode found = FindNode(nodes[i].Childs, school);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
                else
                {
                    // A school node whose School is null would throw here.
                    if (string.Compare(nodes[i].School.XXDM, school.XXDM, true) == 0)
                    {
                        return nodes[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a loaded region node and loads its children, making the next level searchable.
        /// </summary>
        private JblrTreeNode ExpandNode(IxvoLia.Model.ModelRegionInfo region)
        {
            // The search covers the whole region tab tree from its roots.
            JblrTreeNode node = FindNode(this.TreeNodes, region);
            if (node != null)
            {
                LoadNode(node);
            }
            return node;
        }

        /// <summary>
        /// Finds a school node and marks it selected. LoadNode has no effect on a school node.
        /// </summary>
        private JblrTreeNode ExpandNode(IxvoLia.Model.ModelSchoolInfo school)
        {
            JblrTreeNode node = FindNode(this.TreeNodes, school);
            if (node != null)
            {
                LoadNode(node);
                // Selection is set on the model node, and scrolling is left to
                // ScrollSelectedItemIntoViewStatisticByDqdm.
                node.IsSelected = true;
            }
            return node;
        }

        /// <summary>
        /// UpdateLayout runs first so that item containers for newly expanded nodes exist before
        /// the selected container is looked up. Without it, FindTreeViewItem can miss freshly
        /// loaded items.
        /// </summary>
        public void ScrollSelectedItemIntoViewStatisticByDqdm(TreeView treeview)
        {
            // A null tree is ignored.
            if (treeview == null)
            {
                return;
            }
            treeview.UpdateLayout();
            if (treeview.SelectedItem == null)
            {
                return;
            }
            // The container for the selected model item may not exist if the tree has not
            // generated it.
            TreeViewItem treeViewItem = TreeViewHelper.FindTreeViewItem(treeview, treeview.SelectedItem);
            if (treeViewItem == null)
            {
                return;
            }
            // Scrolls only when needed, and then places the item at the top.
            SetSelectedDirectoryScrollToView(treeViewItem, treeview);
        }

        /// <summary>
        /// Scrolls only when the item's top lies outside the visible band, and then puts the item
        /// at the top of the viewport. The point is taken relative to the ScrollViewer content, so
        /// it is comparable with VerticalOffset.
        /// </summary>
        private void SetSelectedDirectoryScrollToView(TreeViewItem item, TreeView tree)
        {
            // The tree's template must contain a ScrollViewer for the cast to succeed.
            ScrollViewer scrollViewer = (ScrollViewer)TreeViewHelper.FindVisual(tree, typeof(ScrollViewer));
            // The item's top-left corner is measured in the scroll content's coordinates.
            Point point = item.TranslatePoint(new System.Windows.Point(0.0, 0.0), scrollViewer.Content as UIElement);
            // With VerticalOffset 200 and ViewportHeight 300, an item at 550 scrolls to 550, while
            // an item at 300 stays put.
            if (point.Y < scrollViewer.VerticalOffset || point.Y > scrollViewer.VerticalOffset + scrollViewer.ViewportHeight)
            {
                scrollViewer.ScrollToVerticalOffset(point.Y);
            }
        }

        //
        // 摘要:
        //     命令3：查询命令
        private void SearchCmdStatisticByDqdmExecute()
        {
            // The panel is shown before the query, so it appears even if the query throws.
            SearchVisibleStatisticByDqdm = System.Windows.Visibility.Visible;
            // Every search runs a new database query with the current filters.
            SearchedSchoolsStatisticByDqdm = GetNodeSchool();
        }

        //
        // 摘要:
        //     分页命令
        //
        // 参数:
        //   newPageIndex:
        private void PageIndexChangedStatisticByDqdm(int newPageIndex)
        {
            #region 数据统一过滤
            // Pages start at 1, and the service takes a zero-based index: page 1 becomes 0. Zero
            // or a negative page is ignored.
            if (newPageIndex <= 0)
                return;
            int rowIndex = newPageIndex - 1;
            #endregion
            // The loading flag is raised before the worker thread starts and cleared in its
            // finally block.
            this.IsLoadingVisibleStatisticByDqdm = true;
            // The message box is shown through the dispatcher because this check runs on the
            // worker thread.
            System.Threading.Thread thread = new System.Threading.Thread(()=>
            {
                try
                {
                    if (this._SelectedOldTreeNodesStatisticByDqdm == null)
                    {
                        Container.Dispatcher.Invoke((Action)(() =>
                        {
                            MessageBox.Show(Application.Current.MainWindow, "没有选中的目录树节点，请选择！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }));
                        return;
                    }
                    // The data service is resolved on the worker thread.
                    IDALJbyytj dataService = DALResolver.Instance.Resolve<IDALJbyytj>();
                    if (dataService == null)
                    {
                        return;
                    }
                    // Maps the selected table display names back to codes through
                    // JTableStatisticByDqdmItems. For example "基1收入表;基2支出表" becomes "j1_2;j2_3;".
                    // A name not in the dictionary contributes a bare ";", because the lookup
                    // yields null.
                    string jbdmArray = string.Empty;
                    // Empty or "全部" leaves the table codes empty, which means all tables.
                    if (!string.IsNullOrEmpty(this.SelectedJTableItemStatisticByDqdm) && this.SelectedJTableItemStatisticByDqdm != "全部")
                    {
                        string[] jbdms = SelectedJTableItemStatisticByDqdm.Split(new char[] { ';', '；' }, System.StringSplitOptions.RemoveEmptyEntries);
                        object jbdm;
                        foreach (string item in jbdms)
                        {
                            JTableStatisticByDqdmItems.TryGetValue(item, out jbdm);
                            jbdmArray += string.Format("{0};", jbdm);
                        }
                    }
                    // Only indicator names, without table names, are passed to the query.
                    string processedZhiBiaoMC = this.GetProcessedZhiBiaoMCStatisticByDqdm();
                    // Each "全部" or empty filter is sent as an empty string.
                    string xxlb = string.IsNullOrEmpty(this.XxlbStatisticByDqdm) || this.XxlbStatisticByDqdm == "全部" ? string.Empty : this.XxlbStatisticByDqdm;
                    string lsgx = string.IsNullOrEmpty(this.LsgxStatisticByDqdm) || this.LsgxStatisticByDqdm == "全部" ? string.Empty : this.LsgxStatisticByDqdm;
                    string cxfl = string.IsNullOrEmpty(this.CxflStatisticByDqdm) || this.CxflStatisticByDqdm == "全部" ? string.Empty : this.CxflStatisticByDqdm;
                    string changeReason = string.IsNullOrEmpty(this.SelectedChangeReasonStatisticByDqdm) || this.SelectedChangeReasonStatisticByDqdm == "全部" ? string.Empty : this.SelectedChangeReasonStatisticByDqdm;
                    string jbnr = string.Empty;
                    // Change types are sent as numbers: "增加" becomes 1 and any other entry becomes
                    // 2. So "增加;减少" becomes "1;2;".
                    if (!string.IsNullOrEmpty(this.SelectedChangeTypeStatisticByDqdm) && this.SelectedChangeTypeStatisticByDqdm != "全部")
                    {
                        string[] changeTypeArray = this.SelectedChangeTypeStatisticByDqdm.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string str in changeTypeArray)
                        {
                            // Anything other than exactly "增加" counts as 2.
                            int changeType = str == "增加" ? 1 : 2;
                            jbnr += string.Format("{0};", changeType);
                        }
                    }
                    int RowCount = 0;
                    // Region nodes are queried by region code with every filter. School nodes are
                    // queried by school code without the school type, affiliation and cxfl
                    // filters.
                    if (_SelectedOldTreeNodesStatisticByDqdm.IsRegion)
                    {
                        // The row count comes back through the out parameter.
                        dataService.SelectRegionNodeStatisticByDqdm(jbdmArray, processedZhiBiaoMC, _SelectedOldTreeNodesStatisticByDqdm.Region.DQDM,
                            xxlb, lsgx, cxfl, jbnr, changeReason, rowIndex, 0, out RowCount);
                    }
                    else
                    {
                        // School queries use the school code only.
                        dataService.SelectSchoolNodeStatisticByDqdm(_SelectedOldTreeNodesStatisticByDqdm.School.XXDM, jbdmArray, processedZhiBiaoMC, jbnr, changeReason, rowIndex, 0, out RowCount);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                finally
                {
                    this.IsLoadingVisibleStatisticByDqdm = false;
                }
            });
            // A background thread, so it does not keep the process alive.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Turns the selected indicator labels into the column part the service expects. Labels are
        /// built as "table name-column name" in ResetZhiBiaoItemsStatisticByDqdm, so
        /// "基1收入表-X;基2支出表-Y" becomes "X;Y;". Labels with fewer than two '-' parts are dropped. Only
        /// the second part is kept.
        /// </summary>
        private string GetProcessedZhiBiaoMCStatisticByDqdm()
        {
            // An empty selection or "全部" means no indicator filter, which is passed on as an empty
            // string.
            if (string.IsNullOrEmpty(ZhiBiaoMCStatisticByDqdm) || ZhiBiaoMCStatisticByDqdm == "全部")
            {
                return string.Empty;
            }
            // Collects one indicator name per label.
            StringBuilder builder = new StringBuilder();
            // Labels are split on ';' only.
            string[] zhibiaoArray = ZhiBiaoMCStatisticByDqdm.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (zhibiaoArray != null && zhibiaoArray.Length > 0)
            {
                for (int i = 0; i < zhibiaoArray.Length; i++)
                {
                    // A name that itself contains '-' is cut at the first '-'. For example,
                    // "基1收入表-A-B" gives "A;".
                    string[] columns = zhibiaoArray[i].Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (columns != null && columns.Length >= 2)
                    {
                        // Spaces around the name are trimmed.
                        builder.AppendFormat("{0};", columns[1].Trim());
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Builds the region tab's result tree from the selected tree node: one top row with its
        /// count and a placeholder child. For a school, the enclosing region is read from the
        /// parent TreeViewItem of the current TreeView selection. So the visual tree must be
        /// realised and its selection must match the stored node.
        /// </summary>
        private void InquiryCmdStatisticByDqdmExecute()
        {
            // The message text is the same as on the indicator tab.
            if (this._SelectedOldTreeNodesStatisticByDqdm == null)
            {
                Container.Dispatcher.Invoke((Action)(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "请先选择要查询的指标节点！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
                return;
            }
            // Resolved here, but the row's region comes from the tree selection.
            IDALRegion service = DALResolver.Instance.Resolve<IDALRegion>();
            ObservableCollection<ModelJbyytj> nodes = new ObservableCollection<ModelJbyytj>();
            // The displayed name is the region's name, or the name of the school's region.
            string name = _SelectedOldTreeNodesStatisticByDqdm.IsRegion ? _SelectedOldTreeNodesStatisticByDqdm.Region.DQMC : _SelectedOldTreeNodesStatisticByDqdm.School.DQMC;
            // JBDM holds the display name, because this tab's first column shows JBDM.
            ModelJbyytj node = new ModelJbyytj()
            {
                IsLeafNode = false,
                JBDM = name,
                IsSchool = false,
                IsExpanded = false,
            };
            // The row is added first and then completed, since it is the same object either way.
            nodes.Add(node);
            // A school node carries no region object, so the region is taken from the tree.
            if (!_SelectedOldTreeNodesStatisticByDqdm.IsRegion)
            {
                // The tree is found by its name in the container.
                TreeView tree = FindParent.GetChildObject<TreeView>(Container, "treeStatisticByDqdm");
                if (tree != null)
                {
                    TreeViewItem selectedTreeNode = TreeViewHelper.FindTreeViewItem(tree, tree.SelectedItem);
                    if (selectedTreeNode != null)
                    {
                        // The parent container of the selected item is expected to hold a region
                        // node as its DataContext.
                        ItemsControl parentItem = TreeViewHelper.GetSelectedTreeViewItemParent(selectedTreeNode);
                        if (parentItem != null)
                        {
                            // The school's row gets both its region and its school, so counting
                            // goes by school.
                            JblrTreeNode regionNode = parentItem.DataContext as JblrTreeNode;
                            if (regionNode != null)
                            {
                                node.Region = regionNode.Region;
                                node.School = _SelectedOldTreeNodesStatisticByDqdm.School;
                            }
                        }
                    }
                }
            }
            else
            {
                // For a region node, only Region is set and the count goes by region.
                node.Region = _SelectedOldTreeNodesStatisticByDqdm.Region;
            }
            // The count is taken after Region and School are set, because
            // GetTotalCountStatisticByDqdm queries by school when School is present and by region
            // otherwise.
            node.TotalCount = this.GetTotalCountStatisticByDqdm(node);

            // The empty child makes the row expandable. LoadNodeStatisticByDqdm removes it on
            // first expansion.
            ModelJbyytj empty = new ModelJbyytj();
            node.Children.Add(empty);
            // If the result tree cannot be found, the built row is dropped.
            TreeListView treelistStatisticByDqdm = FindParent.GetChildObject<TreeListView>(Container, "treeListViewStatisticByDqdm");
            if (treelistStatisticByDqdm == null)
            {
                return;
            }
            treelistStatisticByDqdm.ItemsSource = nodes;
        }

        //
        // 摘要:
        //     导出
        public void ExportToExcelCmdStatisticByDqdm()
        {
            #region 数据统一过滤
            // With no node selected, the export returns without a message.
            if (this._SelectedOldTreeNodesStatisticByDqdm == null)
            {
                return;
            }
            IDALJbyytj dataService = DALResolver.Instance.Resolve<IDALJbyytj>();
            if (dataService == null)
            {
                return;
            }
            // Stays null until one of the two queries below fills it.
            DataTable resultTable = null;
            string jbdmArray = string.Empty;
            // Selected table names are mapped to codes, in the same way as the count and load
            // queries.
            if (!string.IsNullOrEmpty(this.SelectedJTableItemStatisticByDqdm) && this.SelectedJTableItemStatisticByDqdm != "全部")
            {
                string[] jbdms = SelectedJTableItemStatisticByDqdm.Split(new char[] { ';', '；' }, System.StringSplitOptions.RemoveEmptyEntries);
                object jbdm;
                foreach (string item in jbdms)
                {
                    JTableStatisticByDqdmItems.TryGetValue(item, out jbdm);
                    jbdmArray += string.Format("{0};", jbdm);
                }
            }
            // Unlike the count and load queries, the export passes the raw "table-column" labels
            // rather than the processed column list.
            string zhibiao = string.IsNullOrEmpty(this.ZhiBiaoMCStatisticByDqdm) || this.ZhiBiaoMCStatisticByDqdm == "全部" ? string.Empty : this.ZhiBiaoMCStatisticByDqdm;
            string xxlb = string.IsNullOrEmpty(this.XxlbStatisticByDqdm) || this.XxlbStatisticByDqdm == "全部" ? string.Empty : this.XxlbStatisticByDqdm;
            string lsgx = string.IsNullOrEmpty(this.LsgxStatisticByDqdm) || this.LsgxStatisticByDqdm == "全部" ? string.Empty : LsgxStatisticByDqdm;
            string cxfl = string.IsNullOrEmpty(this.CxflStatisticByDqdm) || this.CxflStatisticByDqdm == "全部" ? string.Empty : this.CxflStatisticByDqdm;
            string changeReason = string.IsNullOrEmpty(this.SelectedChangeReasonStatisticByDqdm) || this.SelectedChangeReasonStatisticByDqdm == "全部" ? string.Empty : SelectedChangeReasonStatisticByDqdm;
            string jbnr = string.Empty;
            if (!string.IsNullOrEmpty(this.SelectedChangeTypeStatisticByDqdm) && this.SelectedChangeTypeStatisticByDqdm != "全部")
            {
                string[] changeTypeArray = this.SelectedChangeTypeStatisticByDqdm.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in changeTypeArray)
                {
                    int changeType = str == "增加" ? 1 : 2;
                    jbnr += string.Format("{0};", changeType);
                }
            }
            // Null bounds mean no limit unless the region tab's text boxes parse.
            double? minZengJian = null;
            double? maxZengJian = null;
            OutZengJianValueStatisticByDqdm(ref minZengJian, ref maxZengJian);
            // Region nodes are exported by region code with all filters. School nodes are exported
            // by school code, and school type, affiliation and cxfl do not apply.
            if (_SelectedOldTreeNodesStatisticByDqdm.IsRegion)
            {
                // The region export applies every filter, together with the change bounds.
                resultTable = dataService.SelectForExcelRegionNodeStatisticByDqdm(jbdmArray, zhibiao, _SelectedOldTreeNodesStatisticByDqdm.Region.DQDM,
                            xxlb, lsgx, cxfl, jbnr, changeReason, minZengJian, maxZengJian);
            }
            else
            {
                // The school export omits school type, affiliation and cxfl.
                resultTable = dataService.SelectForExcelSchoolNodeStatisticByDqdm(_SelectedOldTreeNodesStatisticByDqdm.School.XXDM, jbdmArray, zhibiao, jbnr, changeReason, minZengJian, maxZengJian);
            }
            #endregion
            // An empty result ends the export silently.
            if (resultTable == null || resultTable.Rows.Count == 0)
            {
                return;
            }
            // The file name differs from the indicator tab's only in its suffix.
            string defaultFileName = string.Format("{0}_基表原因统计(按地区)", UserContext.Instance.CurrentYear);
            this.IsLoadingVisibleStatisticByDqdm = true;
            // Same background export as the indicator tab. The region tab's own loading flag is
            // cleared in finally.
            System.Threading.Thread thread = new System.Threading.Thread(()=>
            {
                try
                {
                    this.ProcessLastCurrentYearValue(resultTable);
                    if (GemBoxExcelHelper.ExportToMergedExcel(resultTable, string.Empty, defaultFileName))
                    {
                        Container.Dispatcher.Invoke((Action)(() =>
                        {
                            MessageBox.Show(Application.Current.MainWindow, "导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }));
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                finally
                {
                    this.IsLoadingVisibleStatisticByDqdm = false;    
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Opens the school's table for a double-clicked leaf row on the region tab.
        /// </summary>
        private void SelectedReasonItemMouseDoubleClickCmdStatisticByDqdmExecute()
        {
            TreeListView treelistStatisticByDqdm = FindParent.GetChildObject<TreeListView>(Container, "treeListViewStatisticByDqdm");
            if (treelistStatisticByDqdm == null || treelistStatisticByDqdm.SelectedItem == null)
                return;

            // Only ModelJbyytj rows marked as leaves open a table.
            ModelJbyytj selectedModel = treelistStatisticByDqdm.SelectedItem as ModelJbyytj;
            if (selectedModel == null || selectedModel.IsLeafNode == false)
            {
                return;
            }
            Container.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                Beldevo.Year_2017_Rep.View.jblr.JTableControl.Show(Container, selectedModel.DWDM);
            }));
        }

        //
        // 摘要:
        //     单个树节点命令执行器
        //
        // 参数:
        //   node:
        //     选中的树节点
        private void SelectedItemChangedCommandStatisticByDqdmExecute(JblrTreeNode node)
        {
            // Only records the node. Unlike a click, it loads no children.
            _SelectedOldTreeNodesStatisticByDqdm = node;
        }

        private void SelectedItemChangedCommandStatisticByIndexExecute(TreeNodeStatisticByIndex node)
        {
            // Only records the node. Unlike a click, it rebuilds none of the school type, change
            // type or reason lists.
            _SelectedOldTreeNodesStatisticByIndex = node;
        }

        /// <summary>
        /// Builds one top-level result row for a region, with its count and a placeholder child,
        /// and appends it to the list.
        /// </summary>
        private ModelJbyytj LoadStatisticByIndex(ModelRegionInfo region, ObservableCollection<ModelJbyytj> nodes)
        {
            ModelJbyytj node = new ModelJbyytj();
            node.IsLeafNode = false;
            node.ZBMC = region.DQMC;
            node.Region = region;
            node.IsExpanded = false;
            // Counting reads the selected indicator node, which the caller has already checked.
            node.TotalCount = this.GetTotalCountStatisticByIndex(node);
            nodes.Add(node);

            // Placeholder with no Region, so the expansion code can recognise it.
            ModelJbyytj empty = new ModelJbyytj();
            node.Children.Add(empty);
            return node;
        }

        /// <summary>
        /// Expands a region or school row of the indicator result tree on a background thread. Each
        /// unexpanded row carries one empty ModelJbyytj child so the tree draws an expander. That
        /// placeholder, recognised by its null Region, is cleared before the real children are
        /// fetched.
        /// </summary>
        public void LoadNodeStatisticByIndex(ModelJbyytj node)
        {
            #region 动态加载树节点
            // Leaf rows never expand.
            if (node == null || node.IsLeafNode)
            {
                return;
            }
            else if (node.Children.Count == 1 && node.Children[0].Region == null)
            {
                node.Children.Clear();
            }
            #endregion
            // The flag is raised on the calling thread before the work starts.
            this.IsLoadingVisibleStatisticByIndex = true;
            System.Threading.Thread thread = new System.Threading.Thread(()=>
            {
                try
                {
                    // Remains null if neither branch fills it, which leaves the row without
                    // children.
                    ObservableCollection<ModelJbyytj> nodesSourceList = null;
                    // Region rows get sub-regions or schools, and school rows get result rows.
                    if (!node.IsSchool && !node.IsLeafNode)
                    {
                        int levelNum = node.Region.levelNum;
                        // Regions at level 2 or above whose code does not end in "00000" get their
                        // sub-regions as children. Every other region gets its schools directly.
                        if (levelNum <= 2 && node.Region.DQDM.EndsWith("00000") == false)//如果是省级，那就直接把学校和地区都列出来
                            nodesSourceList = GetNextLevelStatisticByIndex(node.Region, levelNum + 1);
                        else
                        {
                            // Regions at level 3, or whose code ends in "00000", list their
                            // schools.
                            nodesSourceList = GetNodeSchoolStatisticByIndex(node);
                        }
                        if (nodesSourceList != null)
                        {
                            // Gives each new region or school row its own placeholder child, so it
                            // can be expanded later and loaded through this same method.
                            nodesSourceList.ForEach(item => item.Children.Add(new ModelJbyytj()));
                        }
                    }
                    else
                    {
                        // Result rows for one school under the current indicator and filters.
                        ObservableCollection<ModelJbyytj> nodeResultList = GetResultNodeStatisticByIndex(node);
                        if (nodeResultList != null)
                        {
                            nodeResultList.ForEach(item =>
                            {
                                // The count column is hidden on result rows. ZengJian is also
                                // divided by 100 below, so 12.5 becomes 0.125.
                                item.TotalCountVisible = Visibility.Collapsed;
                                //转换科目表的单位 Start
                                ModelJTableMapping itemMapping = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, item.JBDM);
                                if (itemMapping != null)
                                {
                                    var mapping = itemMapping.Items.Find(itor => itor.DataColumnName == item.ZBDM);
                                    // Only rates above 1 convert units. With a rate of 10000, a
                                    // stored value of 150000 is shown as 15. A missing mapping or
                                    // a rate of 1 or less leaves the value untouched.
                                    if (mapping != null && mapping.Rate > 1)
                                    {
                                        double rate = mapping.Rate;
                                        item.LastValue = item.LastValue == null ? null : (double?)((double)item.LastValue / rate);
                                        item.CurrentValue = item.CurrentValue == null ? null : (double?)((double)item.CurrentValue / rate);
                                    }
                                }
                                //转换科目表的单位 End
                                item.ZengJian = item.ZengJian == null ? null : (double?)((double)item.ZengJian / 100);//将增减比例转为百分比
                            });
                        }
                        // Result rows get no placeholder, so they cannot be expanded further.
                        nodesSourceList = nodeResultList;
                    }
                    // Replacing the whole Children collection, rather than adding to it, is what
                    // drops the placeholder when the result is null or empty.
                    node.Children = nodesSourceList;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                finally
                {
                    this.IsLoadingVisibleStatisticByIndex = false;
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Same region lookup as GetNextLevel, but it builds result rows for the indicator tab and
        /// queries each row's count. That is one count query per child region.
        /// </summary>
        public ObservableCollection<ModelJbyytj> GetNextLevelStatisticByIndex(ModelRegionInfo root, int? levelNum = null)
        {
            // The levelNum argument is not used. The levels tried come from root.levelNum.
            IDALRegion region = DALResolver.Instance.Resolve<IDALRegion>();
            string dqdm = root.DQDM;
            // "00" becomes an empty prefix, so the query is not narrowed.
            if (dqdm == "00") { dqdm = ""; }
            ObservableCollection<ModelJbyytj> list = new ObservableCollection<ModelJbyytj>();
            List<ModelRegionInfo> AllValue = new List<ModelRegionInfo>();
            ObservableCollection<ModelRegionInfo> j1;
            // Only two-character codes get the extra level 2 query.
            if (dqdm.Length == 2)
            {
                j1 = region.SelectEqual(dqdm + "0000000", 2);
                AllValue.AddRange(j1);
            }

            //根据level是否为空或者节点个数为0,依次向下，查找指定地区的子地区
            ObservableCollection<ModelRegionInfo> source = null;
            int k;
            // A root at level 3 or deeper skips this loop, and source stays null.
            for (k = root.levelNum + 1; k <= 3; k++)
            {
                source = region.SelectEqual(dqdm, k);
                if (source.Count != 0)
                {
                    break;
                }
            }
            if (source != null && source.Count > 0)
            {
                foreach (ModelRegionInfo child in source)
                {
                    if (!AllValue.Exists(itor => itor.DQDM == child.DQDM))
                        AllValue.Add(child);
                }
            }
            // Rows keep the order of the level 2 entries first, then the level query's order.
            for (var i = 0; i < AllValue.Count; i++)
            {
                // The region name goes in ZBMC, because the indicator tab's tree shows ZBMC.
                list.Add(new ModelJbyytj { Region = AllValue[i], ZBMC = AllValue[i].DQMC, IsLeafNode = false });
            }
            // One count query per child region, run one after another on the worker thread.
            foreach (ModelJbyytj item in list)
            {
                long totalCount = GetTotalCountStatisticByIndex(item);
                item.TotalCount = totalCount;
            }
            return list;
        }

        /// <summary>
        /// Lists a region's schools under the indicator tab's filters. Schools with no matching
        /// rows are dropped, and the rest are sorted by count.
        /// </summary>
        public ObservableCollection<ModelJbyytj> GetNodeSchoolStatisticByIndex(ModelJbyytj node)
        {
            IDALSchool dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
            string[] dqdms = new string[] { node.Region.DQDM };
            // Empty or "全部" means no school type filter.
            string textxxlb = string.IsNullOrEmpty(this.XxlbStatisticByIndex) || this.XxlbStatisticByIndex == "全部" ? null : this.XxlbStatisticByIndex;
            string[] xxlbs = null;
            if (!string.IsNullOrEmpty(textxxlb))
            {
                xxlbs = textxxlb.Split(new char[] { ',', '，', ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
            }
            string text_lsgx = string.IsNullOrEmpty(this.LsgxStatisticByIndex) || this.LsgxStatisticByIndex == "全部" ? null : LsgxStatisticByIndex;
            string[] lsgxs = null;
            if (!string.IsNullOrEmpty(text_lsgx))
            {
                lsgxs = text_lsgx.Split(new char[] { ',', '，', ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
            }
            string textcxfl = string.IsNullOrEmpty(this.CxflStatisticByIndex) || this.CxflStatisticByIndex == "全部" ? null : this.CxflStatisticByIndex;
            string[] cxfls = null;
            if (!string.IsNullOrEmpty(textcxfl))
            {
                cxfls = textcxfl.Split(new char[] { ',', '，', ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
            }
            // No search text is passed. The comparison database is passed when one is configured.
            List<ModelSchoolInfo> schools = dalSchool.SelectAllDetailSchools(dqdms, lsgxs, xxlbs, cxfls, null, UserContext.Instance.ComparSetting == null ? null : UserContext.Instance.ComparSetting.LastDataBase);
            ObservableCollection<ModelJbyytj> nodes = new ObservableCollection<ModelJbyytj>();
            string format = "[{0}]";
            // Each school also costs one count query.
            for (int i = 0; i < schools.Count; i++)
            {
                // When the parent row already belongs to a school, only that school is kept from
                // the region's list.
                if (node.School != null && node.School.XXDM != schools[i].XXDM)
                {
                    continue;
                }
                string mergingFlag = string.Empty;
                if (schools[i].ZXXLB == 2)
                {
                    mergingFlag = string.Format(format, "合并");
                }
                else if (schools[i].ZXXLB == 1)
                {
                    mergingFlag = string.Format(format, "中心");
                }
                // ZBMC holds the school name with any label.
                ModelJbyytj newNode = new ModelJbyytj { School = schools[i], IsLeafNode = false, ZBMC = schools[i].XXMC + mergingFlag, IsSchool = true };
                long count = GetTotalCountStatisticByIndex(newNode);
                newNode.TotalCount = count;
                // Schools with no matching rows under the current filters are left out of the tree
                // entirely.
                if (newNode.TotalCount == 0)
                {
                    continue;
                }
                else if (newNode.TotalCount == 1)
                {
                    // A school with exactly one row hides its count and starts expanded.
                    newNode.TotalCountVisible = Visibility.Collapsed;
                    newNode.IsExpanded = true;
                }
                nodes.Add(newNode);
            }
            //处理nodes总数为0的排到后面
            var temp1 = nodes.OrderByDescending(item => item.TotalCount).ToList();
            // Sorts in place by count, highest first. Counts [2,5,3] become [5,2,3] after the
            // first move and [5,3,2] after the second.
            for (int itor = 0; itor < temp1.Count(); itor++)
            {
                // Move keeps the same collection object while reordering it.
                nodes.Move(nodes.IndexOf(temp1[itor]), itor);
            }
            return nodes;
        }

        /// <summary>
        /// Loads the result rows under a school for the selected indicator node. It uses
        /// node.School, so it is only reached for school rows.
        /// </summary>
        public ObservableCollection<ModelJbyytj> GetResultNodeStatisticByIndex(ModelJbyytj node)
        {
            // Returns null when no data service can be resolved, which leaves the row without
            // children.
            IDALJbyytj dataService = DALResolver.Instance.Resolve<IDALJbyytj>();
            if (dataService == null)
            {
                return null;
            }
            // Empty or "全部" becomes null, which means no filter.
            string xxlb = string.IsNullOrEmpty(this.XxlbStatisticByIndex) || this.XxlbStatisticByIndex == "全部" ? null : this.XxlbStatisticByIndex;
            string lsgx = string.IsNullOrEmpty(this.LsgxStatisticByIndex) || this.LsgxStatisticByIndex == "全部" ? null : this.LsgxStatisticByIndex;
            string cxfl = string.IsNullOrEmpty(this.CxflStatisticByIndex) || this.CxflStatisticByIndex == "全部" ? null : this.CxflStatisticByIndex;
            // The indicator view sends the change type text with the words replaced in place.
            // "增加;减少" becomes "1;2", keeping the user's separators and without a trailing ";".
            string changeType = string.IsNullOrEmpty(this.SelectedChangeTypeStatisticByIndex) || this.SelectedChangeTypeStatisticByIndex == "全部" ? null : this.SelectedChangeTypeStatisticByIndex.Replace("增加", "1").Replace("减少", "2");
            string changeReason = string.IsNullOrEmpty(this.SelectedChangeReasonStatisticByIndex) || this.SelectedChangeReasonStatisticByIndex == "全部" ? null : this.SelectedChangeReasonStatisticByIndex;
            // Only a leaf's column is sent. Table and series nodes send an empty column.
            string zbdm = this._SelectedOldTreeNodesStatisticByIndex.IsLeaf ? this._SelectedOldTreeNodesStatisticByIndex.ZBDM : string.Empty;
            double? minZengJian = null;
            double? maxZengJian = null;
            OutZengJianValueStatisticByIndex(ref minZengJian, ref maxZengJian);
            // Queries by the selected node's table code and by this row's school code.
            ObservableCollection<ModelJbyytj> resultNodes = dataService.SelectAllStatisticByIndex(_SelectedOldTreeNodesStatisticByIndex.JBDM, zbdm, node.School.XXDM,
                xxlb, lsgx, cxfl, changeType, changeReason, minZengJian, maxZengJian);
            return resultNodes;
        }

        /// <summary>
        /// Counts result rows for an indicator-tab node. It dereferences
        /// _SelectedOldTreeNodesStatisticByIndex, so callers must make sure an indicator node is
        /// selected. Region rows are counted by region code, school rows by school code.
        /// </summary>
        public long GetTotalCountStatisticByIndex(ModelJbyytj node)
        {
            // Returns 0 when no data service can be resolved.
            IDALJbyytj dataService = DALResolver.Instance.Resolve<IDALJbyytj>();
            if (dataService == null)
            {
                return 0;
            }
            string xxlb = string.IsNullOrEmpty(this.XxlbStatisticByIndex) || this.XxlbStatisticByIndex == "全部" ? null : this.XxlbStatisticByIndex;
            string lsgx = string.IsNullOrEmpty(this.LsgxStatisticByIndex) || this.LsgxStatisticByIndex == "全部" ? null : this.LsgxStatisticByIndex;
            string cxfl = string.IsNullOrEmpty(this.CxflStatisticByIndex) || this.CxflStatisticByIndex == "全部" ? null : this.CxflStatisticByIndex;
            string changeType = string.IsNullOrEmpty(this.SelectedChangeTypeStatisticByIndex) || this.SelectedChangeTypeStatisticByIndex == "全部" ? null : this.SelectedChangeTypeStatisticByIndex.Replace("增加", "1").Replace("减少", "2");
            string changeReason = string.IsNullOrEmpty(this.SelectedChangeReasonStatisticByIndex) || this.SelectedChangeReasonStatisticByIndex == "全部" ? null : this.SelectedChangeReasonStatisticByIndex;
            // The selected indicator node must be set, because it is read without a check.
            string zbdm = this._SelectedOldTreeNodesStatisticByIndex.IsLeaf ? this._SelectedOldTreeNodesStatisticByIndex.ZBDM : string.Empty;
            long count = 0;
            double? minZengJian = null;
            double? maxZengJian = null;
            OutZengJianValueStatisticByIndex(ref minZengJian, ref maxZengJian);
            // The IsSchool flag chooses the query. The region tab uses School == null instead.
            if (!node.IsSchool)
            {
                // Region rows are counted by region code.
                count = dataService.GetCountRegionNodeStatisticByIndex(_SelectedOldTreeNodesStatisticByIndex.JBDM, zbdm, node.Region.DQDM,
                    xxlb, lsgx, cxfl, changeType, changeReason, minZengJian, maxZengJian, UserContext.Instance.ComparSetting == null ? null : UserContext.Instance.ComparSetting.LastDataBase);
            }
            else
            {
                // School rows are counted by school code with the same filters.
                count = dataService.GetCountSchoolNodeStatisticByIndex(_SelectedOldTreeNodesStatisticByIndex.JBDM, zbdm, node.School.XXDM,
                    xxlb, lsgx, cxfl, changeType, changeReason, minZengJian, maxZengJian, UserContext.Instance.ComparSetting == null ? null : UserContext.Instance.ComparSetting.LastDataBase);
            }
            return count;
        }

        /// <summary>
        /// An empty or unparsable bound leaves the ref argument untouched. Callers pass null, so
        /// such a bound means no limit on that side. "0" parses to a real bound of zero.
        /// </summary>
        private void OutZengJianValueStatisticByIndex(ref double? minZengJian, ref double? maxZengJian)
        {
            // The text is parsed with the current culture's number format. For example, "1.5"
            // gives 1.5 where '.' is the decimal separator.
            double mintemp = 0;
            // TryParse fails on null or empty text, so the bound stays null.
            if (double.TryParse(this.MinZengJianValueStatisticByIndex, out mintemp))
            {
                minZengJian = mintemp;
            }
            double maxtemp = 0;
            if (double.TryParse(this.MaxZengJianValueStatisticByIndex, out maxtemp))
            {
                maxZengJian = maxtemp;
            }
        }

        /// <summary>
        /// Counts result rows for a region-tab node under the current filters, with the same filter
        /// encoding as the load query. It returns 0 when no data service can be resolved.
        /// </summary>
        public long GetTotalCountStatisticByDqdm(ModelJbyytj node)
        {
            // Returns 0 when no data service can be resolved.
            IDALJbyytj dataService = DALResolver.Instance.Resolve<IDALJbyytj>();
            if (dataService == null)
            {
                return 0;
            }
            // Selected table names become codes joined with ';'.
            string jbdmArray = string.Empty;
            if (!string.IsNullOrEmpty(this.SelectedJTableItemStatisticByDqdm) && this.SelectedJTableItemStatisticByDqdm != "全部")
            {
                string[] jbdms = SelectedJTableItemStatisticByDqdm.Split(new char[] { ';', '；' }, System.StringSplitOptions.RemoveEmptyEntries);
                object jbdm;
                foreach (string item in jbdms)
                {
                    JTableStatisticByDqdmItems.TryGetValue(item, out jbdm);
                    jbdmArray += string.Format("{0};", jbdm);
                }
            }
            // Only indicator names, taken from the labels, are sent.
            string processedZhiBiaoMC = this.GetProcessedZhiBiaoMCStatisticByDqdm();
            string xxlb = string.IsNullOrEmpty(this.XxlbStatisticByDqdm) || this.XxlbStatisticByDqdm == "全部" ? string.Empty : this.XxlbStatisticByDqdm;
            string lsgx = string.IsNullOrEmpty(this.LsgxStatisticByDqdm) || this.LsgxStatisticByDqdm == "全部" ? string.Empty : this.LsgxStatisticByDqdm;
            string cxfl = string.IsNullOrEmpty(this.CxflStatisticByDqdm) || this.CxflStatisticByDqdm == "全部" ? string.Empty : this.CxflStatisticByDqdm;
            string changeReason = string.IsNullOrEmpty(this.SelectedChangeReasonStatisticByDqdm) || this.SelectedChangeReasonStatisticByDqdm == "全部" ? string.Empty : this.SelectedChangeReasonStatisticByDqdm;
            string jbnr = string.Empty;
            if (!string.IsNullOrEmpty(this.SelectedChangeTypeStatisticByDqdm) && this.SelectedChangeTypeStatisticByDqdm != "全部")
            {
                string[] changeTypeArray = this.SelectedChangeTypeStatisticByDqdm.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in changeTypeArray)
                {
                    // Any type other than "增加" counts as 2.
                    int changeType = str == "增加" ? 1 : 2;
                    jbnr += string.Format("{0};", changeType);
                }
            }
            long count = 0;
            double? minZengJian = null;
            double? maxZengJian = null;
            OutZengJianValueStatisticByDqdm(ref minZengJian, ref maxZengJian);
            // Rows without a School are counted by region code.
            if (node.School == null)
            {
                count = dataService.GetCountRegionNodeStatisticByDqdm(jbdmArray, processedZhiBiaoMC, node.Region.DQDM,
                        xxlb, lsgx, cxfl, jbnr, changeReason, minZengJian, maxZengJian, UserContext.Instance.ComparSetting == null ? null : UserContext.Instance.ComparSetting.LastDataBase);
            }
            else
            {
                // School rows are counted without the school type, affiliation and cxfl filters.
                count = dataService.GetCountSchoolNodeStatisticByDqdm(node.School.XXDM, jbdmArray, processedZhiBiaoMC, jbnr, changeReason, minZengJian, maxZengJian, UserContext.Instance.ComparSetting == null ? null : UserContext.Instance.ComparSetting.LastDataBase);
            }
            return count;
        }

        /// <summary>
        /// Same lazy expansion as LoadNodeStatisticByIndex, but for the region tree. Here the
        /// placeholder is recognised by having neither a Region nor a School, since school rows
        /// also hold a School.
        /// </summary>
        public void LoadNodeStatisticByDqdm(ModelJbyytj node)
        {
            #region 动态加载树节点
            // Leaf rows never expand.
            if (node == null || node.IsLeafNode)
            {
                return;
            }
            else if (node.Children.Count == 1 && node.Children[0].Region == null && node.Children[0].School == null)
            {
                node.Children.Clear();
            }
            #endregion
            // The region tab's own loading flag is used.
            this.IsLoadingVisibleStatisticByDqdm = true;
            System.Threading.Thread thread = new System.Threading.Thread(()=>
            {
                try
                {
                    ObservableCollection<ModelJbyytj> nodesSourceList = null;
                    // Non-school rows get sub-regions or schools, and school rows get result rows.
                    if (!node.IsSchool)
                    {
                        int levelNum = node.Region.levelNum;
                        if (levelNum <= 2 && node.Region.DQDM.EndsWith("00000") == false)//如果是省级，那就直接把学校和地区都列出来
                            nodesSourceList = GetNextLevelStatisticByDqdm(node.Region, levelNum + 1);
                        else
                        {
                            // Regions at level 3, or whose code ends in "00000", list their
                            // schools.
                            nodesSourceList = GetNodeSchoolStatisticByDqdm(node);
                        }
                        if (nodesSourceList != null)
                        {
                            nodesSourceList.ForEach(item => item.Children.Add(new ModelJbyytj()));
                        }
                    }
                    else
                    {
                        // Result rows for one school under the region tab's filters.
                        ObservableCollection<ModelJbyytj> nodeResultList = GetResultNodeStatisticByDqdm(node);
                        if (nodeResultList != null)
                        {
                            //如果是学校节点，则就没有展开按钮。同时没有右击菜单
                            nodeResultList.ForEach(item =>
                            {
                                // Result rows under a school are marked as leaves. That hides
                                // their expander, and the double-click handler then treats them as
                                // openable rows.
                                item.IsLeafNode = true;
                                // The count column is hidden on result rows. Values are rescaled
                                // and ZengJian is divided by 100, as on the indicator tab.
                                item.TotalCountVisible = Visibility.Collapsed;
                                //转换科目表的单位 Start
                                ModelJTableMapping itemMapping = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, item.JBDM);
                                if (itemMapping != null)
                                {
                                    var mapping = itemMapping.Items.Find(itor => itor.DataColumnName == item.ZBDM);
                                    if (mapping != null && mapping.Rate > 1)
                                    {
                                        double rate = mapping.Rate;
                                        item.LastValue = item.LastValue == null ? null : (double?)((double)item.LastValue / rate);
                                        item.CurrentValue = item.CurrentValue == null ? null : (double?)((double)item.CurrentValue / rate);
                                    }
                                }
                                //转换科目表的单位 End
                                item.ZengJian = item.ZengJian == null ? null : (double?)((double)item.ZengJian / 100);//将增减比例转为百分比
                            });
                        }
                        nodesSourceList = nodeResultList;
                    }
                    // A null result replaces the placeholder with no children.
                    node.Children = nodesSourceList;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                finally
                {
                    this.IsLoadingVisibleStatisticByDqdm = false;
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Same region lookup as GetNextLevel for the region tab. The region name goes in JBDM
        /// because that column is what this tab's tree shows in the first column.
        /// </summary>
        public ObservableCollection<ModelJbyytj> GetNextLevelStatisticByDqdm(ModelRegionInfo root, int? levelNum = null)
        {
            // Same region lookup as GetNextLevelStatisticByIndex. The levelNum argument is not
            // used.
            IDALRegion region = DALResolver.Instance.Resolve<IDALRegion>();
            string dqdm = root.DQDM;
            if (dqdm == "00") { dqdm = ""; }
            ObservableCollection<ModelJbyytj> list = new ObservableCollection<ModelJbyytj>();
            List<ModelRegionInfo> AllValue = new List<ModelRegionInfo>();
            ObservableCollection<ModelRegionInfo> j1;
            if (dqdm.Length == 2)
            {
                j1 = region.SelectEqual(dqdm + "0000000", 2);
                AllValue.AddRange(j1);
            }

            //根据level是否为空或者节点个数为0,依次向下，查找指定地区的子地区
            ObservableCollection<ModelRegionInfo> source = null;
            int k;
            for (k = root.levelNum + 1; k <= 3; k++)
            {
                source = region.SelectEqual(dqdm, k);
                if (source.Count != 0)
                {
                    break;
                }
            }
            if (source != null && source.Count > 0)
            {
                foreach (ModelRegionInfo child in source)
                {
                    if (!AllValue.Exists(itor => itor.DQDM == child.DQDM))
                        AllValue.Add(child);
                }
            }
            for (var i = 0; i < AllValue.Count; i++)
            {
                // The region name goes in JBDM, the column this tab displays first.
                list.Add(new ModelJbyytj { Region = AllValue[i], JBDM = AllValue[i].DQMC, IsLeafNode = false });
            }
            // One count query per child region.
            IxvoLia.Unity.CollectionListExtension.ForEach<ModelJbyytj>(list, item =>
            {
                long totalCount = GetTotalCountStatisticByDqdm(item);
                item.TotalCount = totalCount;
            });
            return list;
        }

        /// <summary>
        /// Lists a region's schools under the region tab's filters. Schools with no matching rows
        /// are dropped, and the rest are sorted by count.
        /// </summary>
        public ObservableCollection<ModelJbyytj> GetNodeSchoolStatisticByDqdm(ModelJbyytj node)
        {
            IDALSchool dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
            string[] dqdms = new string[] { node.Region.DQDM };
            // Empty or "全部" means no school type filter.
            string textxxlb = string.IsNullOrEmpty(this.XxlbStatisticByDqdm) || this.XxlbStatisticByDqdm == "全部" ? null : this.XxlbStatisticByDqdm;
            string[] xxlbs = null;
            if (!string.IsNullOrEmpty(textxxlb))
            {
                xxlbs = textxxlb.Split(new char[] { ',', '，', ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
            }
            string text_lsgx = string.IsNullOrEmpty(this.LsgxStatisticByDqdm) || this.LsgxStatisticByDqdm == "全部" ? null : LsgxStatisticByDqdm;
            string[] lsgxs = null;
            if (!string.IsNullOrEmpty(text_lsgx))
            {
                lsgxs = text_lsgx.Split(new char[] { ',', '，', ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
            }
            string textcxfl = string.IsNullOrEmpty(this.CxflStatisticByDqdm) || this.CxflStatisticByDqdm == "全部" ? null : this.CxflStatisticByDqdm;
            string[] cxfls = null;
            if (!string.IsNullOrEmpty(textcxfl))
            {
                cxfls = textcxfl.Split(new char[] { ',', '，', ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
            }
            // No search text is passed.
            List<ModelSchoolInfo> schools = dalSchool.SelectAllDetailSchools(dqdms, lsgxs, xxlbs, cxfls, null, UserContext.Instance.ComparSetting == null ? null : UserContext.Instance.ComparSetting.LastDataBase);
            ObservableCollection<ModelJbyytj> nodes = new ObservableCollection<ModelJbyytj>();
            string format = "[{0}]";
            for (int i = 0; i < schools.Count; i++)
            {
                if (node.School != null && node.School.XXDM != schools[i].XXDM)
                {
                    continue;
                }
                string mergingFlag = string.Empty;
                if (schools[i].ZXXLB == 2)
                {
                    mergingFlag = string.Format(format, "合并");
                }
                else if (schools[i].ZXXLB == 1)
                {
                    mergingFlag = string.Format(format, "中心");
                }
                // The school name with any label goes in JBDM for this tab's first column.
                ModelJbyytj newNode = new ModelJbyytj { School = schools[i], IsLeafNode = false, JBDM = schools[i].XXMC + mergingFlag, IsSchool = true };
                long count = GetTotalCountStatisticByDqdm(newNode);
                newNode.TotalCount = count;
                // Schools with a count of 0 are skipped. Unlike the indicator tab, schools with a
                // count of 1 are not collapsed or expanded.
                if (newNode.TotalCount == 0)
                {
                    continue;
                }
                nodes.Add(newNode);
            }
            //处理nodes总数为0的排到后面
            var temp1 = nodes.OrderByDescending(item => item.TotalCount).ToList();
            for (int itor = 0; itor < temp1.Count(); itor++)
            {
                nodes.Move(nodes.IndexOf(temp1[itor]), itor);
            }
            return nodes;
        }

        /// <summary>
        /// Returns the result rows for a region or a school under the region tab's filters, or null
        /// without a data service.
        /// </summary>
        public ObservableCollection<ModelJbyytj> GetResultNodeStatisticByDqdm(ModelJbyytj node)
        {
            IDALJbyytj dataService = DALResolver.Instance.Resolve<IDALJbyytj>();
            if (dataService == null)
            {
                return null;
            }
            string jbdmArray = string.Empty;
            if (!string.IsNullOrEmpty(this.SelectedJTableItemStatisticByDqdm) && this.SelectedJTableItemStatisticByDqdm != "全部")
            {
                string[] jbdms = SelectedJTableItemStatisticByDqdm.Split(new char[] { ';', '；' }, System.StringSplitOptions.RemoveEmptyEntries);
                object jbdm;
                foreach (string item in jbdms)
                {
                    JTableStatisticByDqdmItems.TryGetValue(item, out jbdm);
                    jbdmArray += string.Format("{0};", jbdm);
                }
            }
            // The indicator filter is the list of names taken from the labels.
            string processedZhiBiaoMC = this.GetProcessedZhiBiaoMCStatisticByDqdm();
            string xxlb = string.IsNullOrEmpty(this.XxlbStatisticByDqdm) || this.XxlbStatisticByDqdm == "全部" ? string.Empty : this.XxlbStatisticByDqdm;
            string lsgx = string.IsNullOrEmpty(this.LsgxStatisticByDqdm) || this.LsgxStatisticByDqdm == "全部" ? string.Empty : this.LsgxStatisticByDqdm;
            string cxfl = string.IsNullOrEmpty(this.CxflStatisticByDqdm) || this.CxflStatisticByDqdm == "全部" ? string.Empty : this.CxflStatisticByDqdm;
            string changeReason = string.IsNullOrEmpty(this.SelectedChangeReasonStatisticByDqdm) || this.SelectedChangeReasonStatisticByDqdm == "全部" ? string.Empty : this.SelectedChangeReasonStatisticByDqdm;
            string jbnr = string.Empty;
            if (!string.IsNullOrEmpty(this.SelectedChangeTypeStatisticByDqdm) && this.SelectedChangeTypeStatisticByDqdm != "全部")
            {
                string[] changeTypeArray = this.SelectedChangeTypeStatisticByDqdm.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in changeTypeArray)
                {
                    int changeType = str == "增加" ? 1 : 2;
                    jbnr += string.Format("{0};", changeType);
                }
            }
            double? minZengJian = null;
            double? maxZengJian = null;
            OutZengJianValueStatisticByDqdm(ref minZengJian, ref maxZengJian);
            // Rows without a School are queried by region code.
            if (node.School == null)
            {
                return dataService.SelectAllRegionNodeStatisticByDqdm(jbdmArray, processedZhiBiaoMC, node.Region.DQDM,
                     xxlb, lsgx, cxfl, jbnr, changeReason, minZengJian, maxZengJian);
            }
            else
            {
                // School rows are queried by school code without the school type, affiliation and
                // cxfl filters.
                return dataService.SelectAllSchoolNodeStatisticByDqdm(node.School.XXDM, jbdmArray, processedZhiBiaoMC, jbnr, changeReason, minZengJian, maxZengJian);
            }
        }

        /// <summary>
        /// Same rule as OutZengJianValueStatisticByIndex, applied to the region-tab text boxes.
        /// </summary>
        private void OutZengJianValueStatisticByDqdm(ref double? minZengJian, ref double? maxZengJian)
        {
            // Unparsable or empty text leaves the bound null.
            double mintemp = 0;
            if (double.TryParse(this.MinZengJianValueStatisticByDqdm, out mintemp))
            {
                minZengJian = mintemp;
            }
            double maxtemp = 0;
            if (double.TryParse(this.MaxZengJianValueStatisticByDqdm, out maxtemp))
            {
                maxZengJian = maxtemp;
            }
        }
    }
}
