/*
 * Lets the user pick a year to add. Years lists 2015 first, followed by the other years nfqh read
 * from its config file. SelectedYear starts at the first entry. OK raises OnYearSelectedHandler
 * with the chosen year and then closes; Cancel closes without raising it. The window is its own
 * DataContext and raises PropertyChanged, so the XAML binds straight to Years and SelectedYear.
 */
using IxvoLia.DataAccess;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
namespace IxvoLia.Module.nfsjbgl
{
    public partial class NfsjbglTjnfsjbWindowDialog : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// The handler receives the dialog and the chosen year;
        /// Nfsjbgl.jbdjDialog_OnYearSelectedHandler has the matching signature.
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
            // Replacing the whole collection raises a notification here, while
            // ObservableCollection reports single Add calls by itself.
            set{    _Years = value; NotifyPropertyChanged("Years");  }
        }

        private int _SelectedYear;
        public int SelectedYear {
            get { return _SelectedYear; }
            set { _SelectedYear = value; NotifyPropertyChanged("SelectedYear"); }
        }

        private void Init()
        {
            // 2015 and the years of ConfigFiles/AssemblyInfos.xml (nfqh), so that each edition's year
            // can be added to the account and then switched to; the first is preselected so OK always
            // has a year to send.
            Years = new ObservableCollection<int>();
            Years.Add(2015);
            // 2015 is filtered out so it is not listed twice when the config file also has it. The
            // other years keep the order of YearList.
            foreach (int year in nfqh.Instance.YearList.Where(itor => itor != 2015))
            {
                Years.Add(year);
            }
            // Years always holds 2015 at this point, so Years[0] exists.
            SelectedYear = Years[0];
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
                // The handler runs before Close, so any database creation or message box it starts
                // begins while the dialog is still open.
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
