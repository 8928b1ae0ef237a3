/*
 * A year-picker dialog that binds to itself and offers a one-item year list, with that year
 * preselected. OK raises OnYearSelectedHandler with the selected year and then closes. Cancel
 * closes without raising it. The window title is set each time the window loads.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Beldevo.Configuration;
using IxvoLia.CustomControl;

namespace Beldevo.Module.nfsjbgl
{
    /// <summary>
    /// NfsjbglTjnfsjbWindowDialog.xaml 的交互逻辑
    /// </summary>
    public partial class NfsjbglTjnfsjbWindowDialog : Window,INotifyPropertyChanged
    {
      
        /// <summary>
        /// 选择年份后触发
        /// </summary>
         public event Action<object, int> OnYearSelectedHandler;

         /// <summary>
         /// Assigning a new collection raises a change notification. Adding items relies on
         /// ObservableCollection's own notifications.
         /// </summary>
         private ObservableCollection<int> _Years;
         public ObservableCollection<int> Years
        {
            get { return _Years; }
            set { _Years = value; NotifyPropertyChanged("Years"); }
        }


         private int _SelectedYear;

         /// <summary>
         /// Notifies the view on every set. OK passes this value to the handler.
         /// </summary>
         public int SelectedYear
        {
            get { return _SelectedYear; }
            set { _SelectedYear = value; NotifyPropertyChanged("SelectedYear"); }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NfsjbglTjnfsjbWindowDialog()
        {
            // Init runs after InitializeComponent, so the XAML elements exist before the
            // DataContext and event handlers are attached.
            this.InitializeComponent();
            Init();
        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        private void Init()
        {

            Years = new ObservableCollection<int>();
           
            Years.Add(2015);
            // Preselecting the first year means OK never sends the int default of 0.
            SelectedYear = Years[0];
            // Binding to the window itself lets the XAML reach Years and SelectedYear directly.
            this.DataContext = this;
            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild_Unloaded;
        }

        /// <summary>
        /// MdiChild_Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Assigned on every Loaded event, replacing any title set earlier.
            Title = "添加年份数据表";
        }

        /// <summary>
        /// MdiChild_Unloaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {

           
        }

        /// <summary>
        /// 年份选定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // With no subscribers, OK just closes the window.
            if (OnYearSelectedHandler != null)
            {
                OnYearSelectedHandler(this, SelectedYear);
            }
            Close();
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// PropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name must match a property exactly for the binding to refresh. With no listeners,
        /// the call does nothing.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
