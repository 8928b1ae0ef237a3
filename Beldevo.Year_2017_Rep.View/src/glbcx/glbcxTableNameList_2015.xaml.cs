/*
 * Fills a tree control with report tables grouped under their total (合计) entries, and forwards
 * selection and double-click to handlers set by the host. LoadGLBTableNameList reads two lists
 * from the data layer: the total entries and the distinct table names. It then builds a hidden
 * root whose children are one non-leaf node per total entry. Each total node holds leaf copies of
 * the tables whose name prefix before the first '_' matches the total's prefix, or that prefix
 * plus "F". The root's children become the tree's ItemsSource.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.View.glbcx
{
    /// <summary>
    /// glbcxTableNameList_2015.xaml 的交互逻辑
    /// </summary>
    public partial class glbcxTableNameList_2015 : UserControl
    {
        public glbcxTableNameList_2015()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Receives the new selected item cast to ModelGLBInfo, which is null when the selection is
        /// not a ModelGLBInfo.
        /// </summary>
        public Action<ModelGLBInfo> OnGLBInfoSelectedChangedHandler;
        /// <summary>
        /// When set, this handler wins and the args variant below is not called.
        /// </summary>
        public Action OnGLBInfoMouseDoubleClickHandler;                         
        public Action<MouseEventArgs> OnGLBInfoMouseDoubleClickHandlerWithArgs;

        // 加载过录表列表
        public void LoadGLBTableNameList()
        {
            try
            {
                IDALGlbInfo dalGLB = DALResolver.Instance.Resolve<IDALGlbInfo>();
                if (dalGLB == null)
                {
                    return;
                }

                // 合计指标集合
                ObservableCollection<ModelGLBInfo> heJiItems = dalGLB.SelectGlbHeJiZhuBiao();
                // 过录表名集合
                ObservableCollection<ModelGLBInfo> dcglmItems = dalGLB.GetDistinctGLBNames();

                // With no table names the user gets a message and the tree keeps its previous
                // items.
                if (dcglmItems == null || dcglmItems.Count == 0)
                {
                    MessageBox.Show("获取过录表名称列表失败！", "提示",
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                // The root itself is never shown; only its Children are bound.
                ModelGLBInfo ramo = new ModelGLBInfo();//根节点
                ramo.IsLeafNode = false;

                //合计集合
                for (int i = 0; i < heJiItems.Count; i++)
                {
                    // One group node is added per total entry, even when no table matches it.
                    ModelGLBInfo heji = new ModelGLBInfo();//过录合计节点
                    heji.IsLeafNode = false;
                    heji.ZBBH = heJiItems[i].ZBBH;
                    string[] zz = heJiItems[i].TableName.Split('_');
                    for (int j = 0; j < dcglmItems.Count; j++)
                    {
                        ModelGLBInfo lf = dcglmItems[j];
                        if (lf != null)
                        {
                            string[] ac = lf.TableName.Split('_');
                            // Example: a total table "A1_x" has prefix "A1", so it gathers tables
                            // named "A1_..." and "A1F_...", but not "A10_...".
                            if (zz[0].Trim() == ac[0].Trim() || (zz[0].Trim() + "F") == ac[0].Trim())
                            {
                                ModelGLBInfo leaf = new ModelGLBInfo();//过录表名称节点
                                leaf.ZBBH = lf.ZBBH;
                                leaf.TableNameG = lf.TableNameG;
                                leaf.TableName = lf.TableName;
                                // The displayed title drops the "(过录)" marker from biaoti1.
                                leaf.biaoti1 = lf.biaoti1.Replace("(过录)", "");
                                leaf.biaoti2 = lf.biaoti2;
                                leaf.biaoti2ex = lf.biaoti2ex;

                                string biaoti2 = string.Empty;
                                if (!string.IsNullOrEmpty(lf.biaoti2))
                                {
                                    // biaoti2 loses its (合计), (中央) and (地方) markers for display;
                                    // when biaoti2 is null or empty, only biaoti1 and a trailing
                                    // space remain.
                                    biaoti2 = lf.biaoti2.Replace("(合计)", "");
                                    biaoti2 = biaoti2.Replace("(中央)", "");
                                    biaoti2 = biaoti2.Replace("(地方)", "");
                                }
 

                                // Example: biaoti1 "表一(过录)" and biaoti2 "甲(中央)" give biaoti3 "表一
                                // 甲".
                                leaf.biaoti3 = leaf.biaoti1 + " " + biaoti2;
                                heji.Children.Add(leaf);
                            }
                        }
                    }
                    ramo.Children.Add(heji);
                }

                _list.ItemsSource = ramo.Children;
            }
            catch (Exception ex)
            {
                // Errors are logged, not shown; the tree keeps its previous items.
                log.Error("获取过录表名称列表项出错！", ex);
            }
        }
        // 选择项改变事件
        private void _list_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.OnGLBInfoSelectedChangedHandler == null)
            {
                return;
            }
            this.OnGLBInfoSelectedChangedHandler(_list.SelectedItem as ModelGLBInfo);
        }

        // 鼠标双击事件
        private void _list_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only one double-click handler runs: the parameterless one if set, otherwise the one
            // that takes the mouse args.
            if (this.OnGLBInfoMouseDoubleClickHandler != null)
            {
                this.OnGLBInfoMouseDoubleClickHandler();
            }
            else
            {
                if (this.OnGLBInfoMouseDoubleClickHandlerWithArgs != null)
                {
                    this.OnGLBInfoMouseDoubleClickHandlerWithArgs(e);
                }
            }
        }

        private log4net.ILog log = log4net.LogManager.GetLogger(
                    typeof(glbcxTableNameList_2015));
    }
}
