/*
 * Code-behind for an MDI child window that reloads its view model's records whenever the selected
 * tab or region tree node changes, passing a region code and the tab header text.
 */
using System . Collections . Generic ;
using System . Linq ;
using System . Windows ;
using System . Windows . Controls ;
using IxvoLia.Configuration;
using Beldevo . Year_2017_Rep . View . csjl . Model ;
using WPF . MDI ;
namespace Beldevo . Year_2017_Rep . View . csjl
{
    public partial class csjl_2016 : MdiChild
    {
        private csjlViewModel_2016 viewModel ;
        public csjl_2016 ( )
        {
            InitializeComponent ( ) ;
            viewModel = new csjlViewModel_2016 ( );
            viewModel . CheckFtp ( );//检查ftp是否开启
            this . DataContext = viewModel ;
        }
         
        private void tabControl_SelectionChanged ( object sender , SelectionChangedEventArgs e )
        {
            TabItem selestab = tabControl . SelectedItem as TabItem ;
            if (selestab != null )
            {
                // Switching tabs reloads with the region last picked in the tree, or the account's own
                // region code when none is picked, and passes the tab header text as the record kind.
                viewModel.GetUpRecord ( string.IsNullOrEmpty ( viewModel.SelectTreeDQDM ) ? UserContext.Instance.Account.DQDM : viewModel.SelectTreeDQDM , selestab.Header .ToString ());//点击上报时传地区代码和已报和未报
            }
        }

        private void DataGrid_SelectionChanged ( object sender , SelectionChangedEventArgs e )
        {
            // SelectionChanged bubbles as a routed event. Marking it handled keeps a grid row
            // selection from reaching tabControl_SelectionChanged and causing a reload when the
            // grid sits inside the tab control.
            e.Handled = true ;
        }

        private void Tree_SelectedItemChanged ( object sender , RoutedPropertyChangedEventArgs<object> e )
        {
            MyTree selectdata = e.NewValue as MyTree ;
            TabItem selestab = tabControl . SelectedItem as TabItem ;
            if (selectdata != null )
            {
                // Stored so that later tab switches reload for this region instead of the
                // account's own; items that are not MyTree are ignored.
                viewModel . SelectTreeDQDM = selectdata.DQDM;
                viewModel . GetUpRecord ( selectdata . DQDM , selestab.Header.ToString());//点击上报时传地区代码和已报和未报
            }
        }
    }
}
