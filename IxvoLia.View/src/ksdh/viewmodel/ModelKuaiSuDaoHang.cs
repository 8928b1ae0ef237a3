/*
 * Item of the quick-navigation list: plain fields hold the click count, target tab, module name
 * and slot index, while the icon path and image raise change notifications.
 */
namespace IxvoLia.View.ksdh.viewmodel
{
    public class ModelKuaiSuDaoHang:ModelBase
    {
        /// <summary>
        /// These are public fields, so changes to them raise no notification.
        /// </summary>
        public int ClickNum;

        public int TabNum;

        public string ImageName;

        public int ImageNum;


        private string iconPath;

        public string IconPath
        {
            set
            {
                iconPath = value;
                RaisePropertyChanged("iconPath");
            }
            get { return iconPath; }
        }

        private System.Windows.Controls.Image _ImageSourcedata;
        public System.Windows.Controls.Image ImageSourcedata
        {
            get
            {
                return _ImageSourcedata;
            }
            set
            {
                _ImageSourcedata = value;
                RaisePropertyChanged("ImageSourcedata");
            }
        }
    }
}
