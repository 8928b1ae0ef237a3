/*
 * Dialog for choosing a year to add. It binds to itself, offers a fixed list of years, and on OK
 * passes the chosen year to OnYearSelectedHandler before closing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace Beldevo.Year_2018_Rep.Module.nfsjbgl
{
    /// <summary>
    /// NfsjbglTjnfsjbWindowDialog.xaml 的交互逻辑
    /// </summary>
    public partial class NfsjbglTjnfsjbWindowDialog : Window,INotifyPropertyChanged
    {
        /// <summary>
        /// Raised only by the OK button, with the dialog and SelectedYear; Cancel closes without
        /// raising it.
        /// </summary>
        public event Action<object,int> OnYearSelectedHandler;

        private ObservableCollection<int> _Years;

        public ObservableCollection<int> Years
        {
            get { return _Years; }
            set { _Years = value; NotifyPropertyChanged("Years"); }
        }

        private int _SelectedYear;

        public int SelectedYear
        {
            get { return _SelectedYear; }
            set { _SelectedYear = value; NotifyPropertyChanged("SelectedYear"); }
        }

        public NfsjbglTjnfsjbWindowDialog()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The list holds only 2015, which is also the default selection, so pressing OK without
        /// changes reports 2015. Setting DataContext to this lets the XAML bind to Years and
        /// SelectedYear, whose setters raise PropertyChanged.
        /// </summary>
        private void Init()
        {
            Years = new ObservableCollection<int>();
            Years.Add(2015);

            SelectedYear = Years[0];

            this.DataContext = this;

            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild_Unloaded;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            Title = "添加年份数据表";

            
        }


        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {

        }

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Subscribers run before Close, so they receive the year while the dialog is still open.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            
            if (OnYearSelectedHandler != null)
            {
                OnYearSelectedHandler.Invoke(this, SelectedYear);
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
