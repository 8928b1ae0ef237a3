/*
 * Holds one quick-navigation entry's counters, image name and number, icon path and Image control
 * for binding.
 */
using GalaSoft.MvvmLight;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.ksdh.viewmodel
{
    public class ModelKuaiSuDaoHang : ModelBase
    {
        /// <summary>
        /// These four are plain public fields, so changes to them raise no notification, unlike
        /// IconPath and ImageSourcedata.
        /// </summary>
        public int ClickNum;
        public int TabNum;
        public string ImageName;
        public int ImageNum;

        private string iconPath;//图片路径
        /// <summary>
        /// Each assignment raises "IconPath" even if unchanged.
        /// </summary>
        public string IconPath
        {
            get { return iconPath; }
            set
            {
                iconPath = value;
                RaisePropertyChanged("IconPath");
            }
        }
        private Image _ImageSourcedata;
        public Image ImageSourcedata
        {
            get { return _ImageSourcedata; }
            set
            {
                _ImageSourcedata = value; RaisePropertyChanged("ImageSourcedata");
            }
        }
    }
}
