/*
 * Prepares the choices for picking a cell. On construction it takes the current year from
 * JTableContext and reads every table mapping from the context's XML folder into Mappings. It then
 * selects the first mapping as Mapping. Both properties raise change notifications, so a bound
 * view picks up the loaded list and the selection.
 */
using Beldevo.Formula.View.ViewModel;
using Beldevo.JTableLib.Common;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Formula.View
{
    /// <summary>
    /// 选中的单元格 ViewModel
    /// </summary>
    public class SelectCellViewModel : Beldevo.Formula.View.ViewModel.ModelBase
    {
        public SelectCellViewModel()
        {
            InialData();
        }


        private ObservableCollection<ModelJTableMapping> _Mappings;
        public ObservableCollection<ModelJTableMapping> Mappings
        {
            get { return _Mappings; }
            set
            {
                _Mappings = value;
                this.RaisePropertyChanged("Mappings");
            }
        }



        private ModelJTableMapping _Mapping;
        public ModelJTableMapping Mapping
        {
            get { return _Mapping; }
            set
            {
                _Mapping = value;
                this.RaisePropertyChanged("Mapping");
            }
        }




        private int _Year;
        public int Year
        {
            get { return _Year; }
            set
            {
                _Year = value;
                this.RaisePropertyChanged("Year");
            }
        }

        private void InialData()
        {
            Year = JTableContext.Instance.Year;
            Mappings = ReporterConfigratrue.ReadAllMapping(JTableContext.Instance.JTableXMLFolder()).ToObservableCollection();
            // With no mappings, Mapping stays null and nothing is selected.
            if (Mappings.Count > 0)
            {
                Mapping = Mappings.First();
            }
        }

    }
}
