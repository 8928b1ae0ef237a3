/*
 * View model for quick navigation. Loaded fills the icon collection from the menu file and sorts
 * it by click count. Unloaded writes the counts back and drops the collection. The icon command
 * opens the module of the clicked entry, so Loaded must run before it is used.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Configuration;
using IxvoLia.View.ksdh.viewmodel;

namespace IxvoLia.View.ksdh
{
    /// <summary>
    /// 快速导航的视图模型
    /// </summary>
    public class ViewModelKuaiSuDaoHang : ModelBase
    {
        private ObservableCollection<ModelKuaiSuDaoHang> _KSDHModelData;

        /// <summary>
        /// Account type captured on load and passed as the authority to both the read and the save.
        /// </summary>
        private int AuthorityType;//权限

        /// <summary>
        /// Static tab number of the last clicked entry, set just before its module opens.
        /// </summary>
        public static int intTabNum;

        public RelayCommand<object> ImageMouseDownCmd { get; set; }

        public ObservableCollection<ModelKuaiSuDaoHang> KSDHModelData
        {
            get { return _KSDHModelData; }
            set
            {
                _KSDHModelData = value;
                RaisePropertyChanged("KSDHModelData");
            }
        }

        public ViewModelKuaiSuDaoHang()
        {
            ImageMouseDownCmd = new RelayCommand<object>(UpdataMenuFile);
        }

        /// <summary>
        /// Ascending comparison that returns -1 when x has fewer clicks than y.
        /// </summary>
        private int Compare(ModelKuaiSuDaoHang x, ModelKuaiSuDaoHang y)
        {
            if (x.ClickNum == y.ClickNum)
            {
                return 0;
            }
            return x.ClickNum > y.ClickNum ? 1 : -1;
        }

        /// <summary>
        /// 按点击次数从多到少排序
        /// </summary>
        /// <param name="data"></param>
        private void SortObservableCollection(ObservableCollection<ModelKuaiSuDaoHang> data)
        {
            // Insertion sort into descending click order; items already no larger than their
            // predecessor stay in place.
            for (int i = 1; i < data.Count; i++)
            {
                if (data[i].ClickNum <= data[i - 1].ClickNum)
                {
                    continue;
                }

                // Field values are shifted rather than objects, so the collection raises no move
                // notifications, and ImageNum, which is not copied, stays equal to each slot's
                // index.
                ModelKuaiSuDaoHang current = new ModelKuaiSuDaoHang();
                current.ImageSourcedata = data[i].ImageSourcedata;
                current.ClickNum = data[i].ClickNum;
                current.ImageName = data[i].ImageName;
                current.IconPath = data[i].IconPath;
                current.TabNum = data[i].TabNum;

                int j = i - 1;
                // With clicks 3, 5, 1: at i = 1 the 3 shifts right and the 5 lands in slot 0,
                // giving 5, 3, 1.
                while (j >= 0 && Compare(data[j], current) == -1)
                {
                    data[j + 1].ImageSourcedata = data[j].ImageSourcedata;
                    data[j + 1].ClickNum = data[j].ClickNum;
                    data[j + 1].ImageName = data[j].ImageName;
                    data[j + 1].IconPath = data[j].IconPath;
                    data[j + 1].TabNum = data[j].TabNum;
                    j--;
                }

                data[j + 1].ImageSourcedata = current.ImageSourcedata;
                data[j + 1].ClickNum = current.ClickNum;
                data[j + 1].ImageName = current.ImageName;
                data[j + 1].IconPath = current.IconPath;
                data[j + 1].TabNum = current.TabNum;
            }
        }

        public void Loaded()
        {
            AuthorityType = UserContext.Instance.Account.Type;
            KSDHModelData = new ObservableCollection<ModelKuaiSuDaoHang>();
            if (!ReadMenuFileXmlHelper.GetIconAndClicknum(AuthorityType, KSDHModelData))
            {
                MessageBox.Show("加载配置文件失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            // Sorting runs even after a failed read, on whatever entries were added.
            SortObservableCollection(KSDHModelData);
        }

        public void Unloaded()
        {
            // Guards against a second unload, since the collection is set to null at the end.
            if (KSDHModelData == null)
            {
                return;
            }
            if (!ReadMenuFileXmlHelper.SaveReadMenuFile(AuthorityType, KSDHModelData))
            {
                MessageBox.Show("保存配置文件失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            KSDHModelData.Clear();
            KSDHModelData = null;
        }

        //点击图标时打开对应模块
        private void UpdataMenuFile(object sender)
        {
            // ImageNum equals the clicked item's slot, so KSDHModelData[index] is the clicked item
            // itself.
            int index = (sender as ModelKuaiSuDaoHang).ImageNum;
            intTabNum = KSDHModelData[index].TabNum;
            UserContext.Instance.ShowModule(KSDHModelData[index].ImageName);
        }
    }
}
