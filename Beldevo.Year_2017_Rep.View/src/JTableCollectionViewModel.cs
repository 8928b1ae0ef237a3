/*
 * Finds the group of data tables that belong to one settings node and keeps the view state for a
 * collection page built on JTableViewModelBase. AchieveItems filters a table list on name,
 * zxxcfxxlb and reserved, then walks the node's Child chain and appends each child's matches after
 * the parent's. The SelectedSettingItem2 setter also drives SelectedSettingItem2Visible, so
 * setting the node is enough to update both bound values.
 */
using System.Collections.Generic;
using System.Linq;
using IxvoLia.Unity;
using System.Windows;
using IxvoLia.JTableLib.Common;
using GalaSoft.MvvmLight;
using IxvoLia.JTableLibUnity;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Model;
using IxvoLia.JTableLibUnity.Model;
using System.Data;

namespace Beldevo.Year_2017_Rep.View
{
    /// <summary>
    /// 专项收集页面
    /// </summary>
    public class JTableCollectionViewModel : JTableViewModelBase
    {
        #region 公共属性
        /// <summary>
        /// Shared static brushes, one black and one red, that every instance reuses for cell font
        /// colours.
        /// </summary>
        public static System.Windows.Media.Brush CellPropertyFontGroundBlack = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
        public static System.Windows.Media.Brush CellPropertyFontGroundRed = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);

        private RelayCommand<string> _CommandStringArg;
        /// <summary>
        /// 窗体命令
        /// </summary>
        public RelayCommand<string> CommandStringArg
        {
            get { return _CommandStringArg; }
            set { _CommandStringArg = value; }
        }

        private JTable _SelectedJTable;
        /// <summary>
        /// 选择的JTable
        /// </summary>
        public IxvoLia.JTableLib.Common.JTable SelectedJTable
        {
            get { return _SelectedJTable; }
            set { _SelectedJTable = value; }
        }

        private JTableSettingItem _SelectedSettingItem2;
        /// <summary>
        /// 树状表格选择的配置节点
        /// </summary>
        public JTableSettingItem SelectedSettingItem2
        {
            get { return _SelectedSettingItem2; }
            // Stores the node and notifies first, then recomputes the visibility flag so the two
            // bound values never disagree.
            set
            {
                _SelectedSettingItem2 = value;
                Notify("SelectedSettingItem2");
                // Visible only when the node exists and both SourceDQDM and SourceLSGXMC are
                // non-empty; a null node or either string missing gives Collapsed.
                if (value != null && !string.IsNullOrEmpty(value.SourceDQDM)
                    && !string.IsNullOrEmpty(value.SourceLSGXMC))
                {
                    SelectedSettingItem2Visible = Visibility.Visible;
                }
                else
                {
                    SelectedSettingItem2Visible = Visibility.Collapsed;
                }
            }
        }

        private Visibility _SelectedSettingItem2Visible;
        /// <summary>
        /// 选择的配置节点是否显示地区隶属关系组合来源
        /// </summary>
        public Visibility SelectedSettingItem2Visible
        {
            get { return _SelectedSettingItem2Visible; }
            set
            {
                _SelectedSettingItem2Visible = value;
                Notify("SelectedSettingItem2Visible");
            }
        }

        private string _TipContent;
        /// <summary>
        /// 加载遮罩层的提示文字
        /// </summary>
        public string TipContent
        {
            get { return _TipContent; }
            set { _TipContent = value; Notify("TipContent"); }
        }

        private bool _LoadingVisible;
        /// <summary>
        /// 是否显示遮罩层
        /// </summary>
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set { _LoadingVisible = value; Notify("LoadingVisible"); }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// The panel goes straight to JTableViewModelBase; no other state is set up here.
        /// </summary>
        public JTableCollectionViewModel(Panel jTableOuter)
            : base(jTableOuter)
        { }

        #endregion

        #region 查找属性相同的一组表格
        /// <summary>
        /// 从表格集合中过滤
        /// </summary>
        /// <param name="tables"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public DataTable[] AchieveItems(List<DataTable> tables, JTableSettingItem item)
        {
            // A null table list gives null rather than an empty array, so callers must check.
            if (tables == null)
            {
                return null;
            }
            List<DataTable> list;
            // A table matches when its name equals DataTableName ignoring case and the int values
            // Achieve reads for 0 and the fields "zxxcfxxlb" and "reserved" equal the node's
            // zxxcfxxlb and Reserved.
            list = tables.FindAll(itor => string.Compare(itor.TableName, item.DataTableName, true) == 0 && itor.Achieve<int>(0, "zxxcfxxlb") == item.zxxcfxxlb && itor.Achieve<int>(0, "reserved") == item.Reserved);

            // Recurses down the Child chain. For a parent with two matches and a child with one,
            // the result has three tables, the parent's first.
            if (item.Child != null)
            {
                list.AddRange(AchieveItems(tables, item.Child));
            }
            return list.ToArray();
        }
        #endregion
    }
}
