/*
 * Builds a two-level tree of table records for a tree control and relays the control's selection
 * and double-click events to delegates a caller supplies. LoadGLBTableNameList reads two lists
 * through the resolved data-access interface and makes one parent node for each row of the first
 * list. It then attaches, as leaves under that parent, the rows of the second list whose table
 * names share the parent's name prefix. The parent nodes become the control's items source. The
 * two event handlers only forward to the public Action fields, which stay null until a caller sets
 * them.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.GlbInfo;
using Beldevo.Model._2015;
using IxvoLia.Model;
using System.Windows.Controls;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using IxvoLia.CustomControl;

namespace Beldevo.Module2015.GlbTableNameList
{
    /// <summary>
    /// GlbTableNameList2.xaml 的交互逻辑
    /// </summary>
    public partial class GlbTableNameList2 : UserControl
    {
        /// <summary>
        /// 选中项改变报告
        /// </summary>
        public Action<ModelGLBInfo> OnGLBInfoSelectedChangedHandler;
        /// <summary>
        /// 双击报告
        /// </summary>
        public Action OnGLBInfoMouseDoubleClickHandler;



        public GlbTableNameList2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 从数据库中获取过录表训息，显示到树形菜单中
        /// </summary>
        public void LoadGLBTableNameList()
        {
            // Any exception, for example a null row list, a null TableName or a null biaoti1, ends
            // the method with no message. The items source is assigned only at the very end, so
            // the tree then keeps its previous content.
            try
            {
                IDALGlbInfo dalGlbInfo=DALResolver.Instance.Resolve<IDALGlbInfo>();
                // Without a registered data-access implementation the tree is left unchanged and
                // no message is shown.
                if(dalGlbInfo==null)return;
                ObservableCollection<ModelGLBInfo> modelGLBInfo = dalGlbInfo.SelectGlbHeJiZhuBiao();
                ObservableCollection<ModelGLBInfo> modelGLBInfo2 = dalGlbInfo.GetDistinctGLBNames();
                // Only the second list is checked for being empty; an empty first list just yields
                // an empty tree.
                if (modelGLBInfo2 == null || modelGLBInfo2.Count == 0)
                {
                    MessageBox.Show("获取过录表名称列表失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                // The root node itself is never displayed: only its Children collection is bound,
                // so each top-level item is one of the parents built below.
                ModelGLBInfo modelGLBRootNode = new ModelGLBInfo();
                modelGLBRootNode.IsLeafNode = false;

                for (int i = 0; i < modelGLBInfo.Count; i++)
                {
                    ModelGLBInfo modelGLBNodeItem = new ModelGLBInfo();
                    // A parent carries only ZBBH, with no table name or titles of its own.
                    modelGLBNodeItem.IsLeafNode = false;
                    modelGLBNodeItem.ZBBH = modelGLBInfo[i].ZBBH;
                    string[] arrtableName = modelGLBInfo[i].TableName.Split('_');

                    //根据表标号和表名称关联过录表
                    for (int j = 0; j < modelGLBInfo2.Count; j++)
                    {
                        ModelGLBInfo tempModel = modelGLBInfo2[j];
                        if (tempModel == null)
                            continue;
                        string[] arraytableName = tempModel.TableName.Split('_');
                        // Matching compares only the text before the first underscore, and is
                        // case-sensitive. A parent named A1_x takes leaves A1_y and A1F_z but not
                        // A1f_z or A10_y. The same leaf row can be attached under several parents
                        // when their prefixes agree.
                        if (arrtableName[0] == arraytableName[0] || arrtableName[0] + "F" == arraytableName[0])
                        {
                            ModelGLBInfo glbModelLeaf = new ModelGLBInfo();
                            glbModelLeaf.ZBBH = tempModel.ZBBH;
                            glbModelLeaf.TableNameG = tempModel.TableNameG;
                            glbModelLeaf.TableName = tempModel.TableName;
                            glbModelLeaf.biaoti1 = tempModel.biaoti1.Replace("（过录）", "");
                            glbModelLeaf.biaoti2 = tempModel.biaoti2;
                            glbModelLeaf.biaoti2ex = tempModel.biaoti2ex;
                            string szBiaoti2Ex = String.Empty;
                            if (String.IsNullOrEmpty(tempModel.biaoti2ex)==false)
                            {
                                szBiaoti2Ex = tempModel.biaoti2ex.Replace("(合计)", "");
                                szBiaoti2Ex = szBiaoti2Ex.Replace("(中央)", "");
                                szBiaoti2Ex = szBiaoti2Ex.Replace("(地方)", "");
                            }
                            // biaoti3 is the display text: biaoti1 without its bracketed suffix, a
                            // space, then biaoti2ex with its three bracketed tags removed. When
                            // biaoti2ex is empty, the text ends with a trailing space.
                            glbModelLeaf.biaoti3 = glbModelLeaf.biaoti1 + " " + szBiaoti2Ex;
                            modelGLBNodeItem.Children.Add(glbModelLeaf);
                        }
                    }
                    modelGLBRootNode.Children.Add(modelGLBNodeItem);
                }
                _list.ItemsSource = modelGLBRootNode.Children;
            }
            catch (Exception)
            {
            }
        }

        private void _list_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (null == this.OnGLBInfoSelectedChangedHandler)
                return;
            // Parent nodes are passed as well, so a receiver must check IsLeafNode. With no
            // selection, or with an item that is not a ModelGLBInfo, the argument is null.
            this.OnGLBInfoSelectedChangedHandler(this._list.SelectedItem as ModelGLBInfo);
        }

        private void _list_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (this.OnGLBInfoMouseDoubleClickHandler == null)
                return;
            // The delegate carries no argument, so a receiver has to rely on the last selection
            // that was reported to it.
            this.OnGLBInfoMouseDoubleClickHandler();
        }
    }
}
