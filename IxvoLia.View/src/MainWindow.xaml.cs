using System;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Configuration;
using WPF.MDI;

namespace IxvoLia.View
{
    /// <summary>
    /// The IxvoLia edition's entry window (ConfigFiles\AssemblyInfos.xml, Year 2016), which nfqh.Switch opens:
    /// one menu item per top-level view of IxvoLia.View; the views open their own children.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            this.StringCommand = new RelayCommand<string>(this.StringCommandExecute);
            this.DataContext = this;
            // A view asks for another by its type name (UserContext.ShowModule: the home page's quick navigation).
            UserContext.Instance.OnShowModuleHandler += this.StringCommandExecute;
            this.Closed += (s, e) => UserContext.Instance.OnShowModuleHandler -= this.StringCommandExecute;
        }

        /// <summary>
        /// Set by nfqh.Switch when this window closes for a year switch.
        /// </summary>
        public bool IsSwitchYear { get; set; }

        public RelayCommand<string> StringCommand { get; private set; }

        /// <summary>
        /// The parameter is the view's type name in this assembly.
        /// </summary>
        private void StringCommandExecute(string typeName)
        {
            this.mdiContainer.Children.Add((MdiChild)Activator.CreateInstance(Type.GetType(typeName)));
        }
    }
}
