/*
 * Supplies the data for choosing a table mapping. On construction it copies the current year from
 * JTableContext, reads every mapping from the XML folder that JTableContext reports, and
 * preselects the first one. Mappings and Mapping raise change notifications so a view can bind the
 * list and its selection.
 */
using IxvoLia.Formula.View.ViewModel;
using IxvoLia.JTableLib.Common;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using System.Collections.ObjectModel;
using System.Linq;

namespace IxvoLia.Formula.View
{
    public class SelectCellViewModel : ViewModel.ModelBase
    {
        public SelectCellViewModel()
        {
            InialData();
        }

        /// <summary>
        /// 所有的映射关系
        /// </summary>

        private ObservableCollection<ModelJTableMapping> _Mappings;

        public ObservableCollection<ModelJTableMapping> Mappings
        {
            get { return _Mappings; }
            set { _Mappings = value; RaisePropertyChanged("Mappings"); }
        }

        private ModelJTableMapping _Mapping;
        /// <summary>
        /// 选择的映射关系
        /// </summary>

        public ModelJTableMapping Mapping
        {
            get { return _Mapping; }
            set { _Mapping = value; RaisePropertyChanged("Mapping"); }
        }

        private int _Year;
        /// <summary>
        /// 年份
        /// </summary>

        public int Year
        {
            get { return _Year; }
            set { _Year = value; RaisePropertyChanged("Year"); }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InialData()
        {
            this.Year = JTableContext.Instance.Year;
            this.Mappings = JTableLibUnity.ReporterConfigratrue
                                .ReadAllMapping(JTableContext.Instance.JTableXMLFolder()).ToObservableCollection<ModelJTableMapping>();
            // Without this check First() would throw on an empty list; with no mappings, Mapping
            // stays null.
            if (Mappings.Count > 0)
            {
                Mapping = Mappings.First();
            }


        }

        
    }
}
