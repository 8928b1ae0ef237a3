/*
 * Drives a quick-navigation panel. On Loaded it fills KSDHModelData from a menu file chosen by the
 * current user's type and orders the entries by click count, highest first. Clicking an image runs
 * ImageMouseDownCmd, which stores the entry's TabNum in a static field and asks UserContext to
 * show the module named by ImageName. Unloaded saves the collection back under the same user type
 * and then clears it. The command therefore needs Loaded to have run first.
 */
using GalaSoft.MvvmLight.Command;
using System;

using System.Windows;
using Beldevo.Configuration;

using System.Collections.ObjectModel;


namespace Beldevo.Module2015.ksdh
{
    public class ViewModelKuaiSuDaoHang : ModelBase
    {

        private ObservableCollection<ModelKuaiSuDaoHang> _KSDHModelData;
        public ObservableCollection<ModelKuaiSuDaoHang> KSDHModelData
        {
            get { return _KSDHModelData; }
            set
            {
                _KSDHModelData = value;
                RaisePropertyChanged("KSDHModelData");
            }
        }
        public RelayCommand<object> ImageMouseDownCmd { get; set; }
        /// <summary>
        /// Set in Loaded and reused by Unloaded, so the file that is saved belongs to the same user
        /// type as the one that was read.
        /// </summary>
        private int AuthorityType;//当前用户的类型
        #region 静态数据片
        /// <summary>
        /// Static, so the last clicked TabNum is shared by every instance and can be read without
        /// one.
        /// </summary>
        public static int intTabNum;

        #endregion

        public ViewModelKuaiSuDaoHang()
        {
            ImageMouseDownCmd = new RelayCommand<object>(UpdataMenuFile);
        }

        #region 排序算法
        /// <summary>
        /// Orders by ClickNum only; it returns -1 when x has fewer clicks, which is the condition
        /// that keeps the insertion loop shifting.
        /// </summary>
        private int Compare(ModelKuaiSuDaoHang x, ModelKuaiSuDaoHang y)
        {
            if (x.ClickNum == y.ClickNum)
                return 0;
            else if (x.ClickNum > y.ClickNum)
                return 1;
            else
                return -1;
        }

        /// <summary>
        /// Insertion sort into descending ClickNum, e.g. counts 3,5,1 become 5,3,1. Objects stay at
        /// their indexes and only five fields are copied between slots. ImageNum is not copied, so
        /// it stays with the slot.
        /// </summary>
        private void SortObservableCollection(ObservableCollection<ModelKuaiSuDaoHang> data)
        {
            for (int i = 1; i < data.Count; ++i)
            {
                // Entries not above their left neighbour are skipped, because the prefix is
                // already sorted and they are already in place.
                if (data[i].ClickNum > data[i - 1].ClickNum)
                {
                    ModelKuaiSuDaoHang tmpdata = new ModelKuaiSuDaoHang();
                    tmpdata.ImageSourcedata = data[i].ImageSourcedata;
                    tmpdata.ClickNum = data[i].ClickNum;
                    tmpdata.ImageName = data[i].ImageName;
                    tmpdata.IconPath = data[i].IconPath;
                    tmpdata.TabNum = data[i].TabNum;
                    int mmm;
                    // Stops at the first slot with an equal or higher count, so equal counts keep
                    // their relative order, e.g. 2,2,4 becomes 4,2,2 with the two 2s unchanged in
                    // order.
                    for (mmm = i - 1; mmm >= 0 && Compare(data[mmm], tmpdata) == -1; --mmm)
                    {
                        data[mmm + 1].ImageSourcedata = data[mmm].ImageSourcedata;
                        data[mmm + 1].ClickNum = data[mmm].ClickNum;
                        data[mmm + 1].ImageName = data[mmm].ImageName;
                        data[mmm + 1].IconPath = data[mmm].IconPath;
                        data[mmm + 1].TabNum = data[mmm].TabNum;
                    }
                    data[mmm + 1].ImageSourcedata = tmpdata.ImageSourcedata;
                    data[mmm + 1].ClickNum = tmpdata.ClickNum;
                    data[mmm + 1].ImageName = tmpdata.ImageName;
                    data[mmm + 1].IconPath = tmpdata.IconPath;
                    data[mmm + 1].TabNum = tmpdata.TabNum;
                }
            }
        }

        #endregion
        public void Loaded()
        {

            //当前用户的权限类型
            AuthorityType = int.Parse(UserContext.Instance.Account.Type.ToString());//从query参数中获取的值
            KSDHModelData = new ObservableCollection<ModelKuaiSuDaoHang>();

            //根据用户的角色的不同，提供不同的模块链接
            if (!ReadMenuFileXmlHelper.GetIconAndClicknum(AuthorityType, KSDHModelData))
            {
                MessageBox.Show("加载配置文件失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }


            //根据点击给快捷菜单排序
            SortObservableCollection(KSDHModelData);

        }

        public void Unloaded()
        {
            if (KSDHModelData != null)
            {
                //保存菜单响应数据文件
                if (!ReadMenuFileXmlHelper.SaveReadMenuFile(AuthorityType, KSDHModelData))
                {
                    MessageBox.Show("保存配置文件失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                // Clearing and nulling after the save means a second Unloaded call finds null and
                // skips saving.
                KSDHModelData.Clear();
                KSDHModelData = null;
            }

        }

        //更新点击次数
        private void UpdataMenuFile(object sender)
        {

            //获取当前点击的图片
            int imagenum = (sender as ModelKuaiSuDaoHang).ImageNum;

            //保存当前点击的图片的号码
            intTabNum = KSDHModelData[imagenum].TabNum;


            UserContext.Instance.ShowModule((KSDHModelData[imagenum]).ImageName);
        }
    }
}
