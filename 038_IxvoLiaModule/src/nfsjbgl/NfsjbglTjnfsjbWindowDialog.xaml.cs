using IxvoLia.DataAccess;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
namespace IxvoLia.Module.nfsjbgl
{
    public partial class NfsjbglTjnfsjbWindowDialog : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised with the chosen year only when OK is pressed; Cancel closes without raising it.
        /// </summary>
        public event System.Action<object, int> OnYearSelectedHandler;

        public NfsjbglTjnfsjbWindowDialog()
        {
            InitializeComponent();

            Init();
        }

        private ObservableCollection<int> _Years;
        public ObservableCollection<int> Years {
            get{   return _Years;  }
            set{    _Years = value; NotifyPropertyChanged("Years");  }
        }

        private int _SelectedYear;
        public int SelectedYear {
            get { return _SelectedYear; }
            set { _SelectedYear = value; NotifyPropertyChanged("SelectedYear"); }
        }

        private void Init()
        {
            // The list of years to choose from is fixed here and holds a single entry, which is
            // preselected so OK always has a year to send.
            Years = new ObservableCollection<int>();
            Years.Add(2015);
            SelectedYear = Years[0];
            // The window binds to itself, so Years and SelectedYear in the XAML are these
            // properties.
            this.DataContext = this;

            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "添加年份数据表";
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (OnYearSelectedHandler != null) {
                OnYearSelectedHandler(this, this.SelectedYear);
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
