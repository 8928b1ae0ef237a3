/*
 * Drives the quick-navigation panel. Loaded reads the user's account type, fills KSDHModelData
 * from the menu configuration for that type and orders the icons by click count, highest first. A
 * double-click runs ImageMouseDownCmd, which stores the icon's TabNum in the static intTabNum and
 * asks UserContext to open the module named by ImageName. Unloaded writes the collection back to
 * the configuration for the same account type and then empties it. Loaded has to run first,
 * because it sets AuthorityType.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using IxvoLia.Configuration;
using System.Collections.ObjectModel;
using Beldevo.Year_2017_Rep.View.ksdh.viewmodel;


namespace Beldevo.Year_2017_Rep.View.ksdh
{
    public class ViewModelKuaiSuDaoHang : ModelBase
    {
        #region 属性
        public RelayCommand<object> ImageMouseDownCmd { get; set; }  //鼠标双击使用Command
        private ObservableCollection<ModelKuaiSuDaoHang> _KSDHModelData; //定义快速导航的数据绑定源
        /// <summary>
        /// 数据绑定源，绑定数据格式为ModelKuaiSuDaoHang
        /// </summary>
        public ObservableCollection<ModelKuaiSuDaoHang> KSDHModelData
        {
            get
            {
                return _KSDHModelData;
            }
            set
            {
                _KSDHModelData = value;
                this.RaisePropertyChanged("KSDHModelData");
            }
        }//定义panel上的数据显示
        private int AuthorityType;//权限类型
        #endregion

        #region 构造函数
        public ViewModelKuaiSuDaoHang()
        {
            // The command hands its parameter to UpdataMenuFile, which expects a
            // ModelKuaiSuDaoHang.
            Action<object> a = new Action<object>(this.UpdataMenuFile);
            ImageMouseDownCmd = new RelayCommand<object>(a);
        }
        #endregion

        #region 方法
        public static int intTabNum;
        /// <summary>
        /// 比较tempdata.clicknum 大小
        /// </summary>
        /// <param name="x">比较对象</param>
        /// <param name="y">比较对象</param>
        /// <returns></returns>
        private int Compare(ModelKuaiSuDaoHang x, ModelKuaiSuDaoHang y)
        {
            if (x.ClickNum == y.ClickNum)
            {
                return 0;
            }
            else if (x.ClickNum > y.ClickNum)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// 利用插入排序对ModelKuaiSuDaoHang中的clicknum 进行比较排序
        /// </summary>
        /// <param name="data">要排序的数据</param>
        private void SortObservableCollection(ObservableCollection<ModelKuaiSuDaoHang> data)
        {
            for (int j = 1; j < data.Count; j++)
            {
                //插入排序
                if (data[j].ClickNum > data[j - 1].ClickNum)
                {
                    ModelKuaiSuDaoHang key = new ModelKuaiSuDaoHang();
                    key.ImageSourcedata = data[j].ImageSourcedata;
                    key.ClickNum = data[j].ClickNum;
                    key.ImageName = data[j].ImageName;
                    key.IconPath = data[j].IconPath;
                    key.TabNum = data[j].TabNum;
                    int i = j - 1;
                    while (i >= 0)
                    {
                        if (Compare(data[i], key) == -1)
                        {
                            data[i + 1].ImageSourcedata = data[i].ImageSourcedata;
                            data[i + 1].ClickNum = data[i].ClickNum;
                            data[i + 1].ImageName = data[i].ImageName;
                            data[i + 1].IconPath = data[i].IconPath;
                            data[i + 1].TabNum = data[i].TabNum;
                            i--;
                        }
                        else
                            break;
                    }
                    data[i + 1].ImageSourcedata = key.ImageSourcedata;
                    data[i + 1].ClickNum = key.ClickNum;
                    data[i + 1].ImageName = key.ImageName;
                    data[i + 1].IconPath = key.IconPath;
                    data[i + 1].TabNum = key.TabNum;
                }
            }
        }
        public void Loaded()
        {
            // Account.Type must print as an integer, or int.Parse throws.
            AuthorityType = int.Parse(UserContext.Instance.Account.Type.ToString());
            this.KSDHModelData = new ObservableCollection<ModelKuaiSuDaoHang>();

            if (!ReadMenuFileXmlHelper.GetIconAndClicknum(AuthorityType, KSDHModelData))   //加载配置文件
            {
                MessageBox.Show("加载配置文件失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            // Sorting runs even after a failed load.
            SortObservableCollection(KSDHModelData);
            
        }
        public void Unloaded()
        {
            // A null collection means Loaded never ran or Unloaded already ran, and then nothing
            // is saved.
            if (this.KSDHModelData != null)
            {
                if (!ReadMenuFileXmlHelper.SaveReadMenuFile(AuthorityType, KSDHModelData))
                     {
                        MessageBox.Show("保存配置文件失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                     }
                this.KSDHModelData.Clear();
                this.KSDHModelData = null;
            }
        }
        private void UpdataMenuFile(object sender)
        {
            // ImageNum is used as a position in KSDHModelData. Because the sort leaves ImageNum on
            // its slot, it picks the item whose fields now sit there. A parameter that is not a
            // ModelKuaiSuDaoHang throws here.
            int selected = (sender as ModelKuaiSuDaoHang).ImageNum;      //获取双击图标的编号
            intTabNum = KSDHModelData[selected].TabNum;                 //获取图标对应的子菜单栏编号
            UserContext.Instance.ShowModule(KSDHModelData[selected].ImageName);
        }
        #endregion
    }
}
