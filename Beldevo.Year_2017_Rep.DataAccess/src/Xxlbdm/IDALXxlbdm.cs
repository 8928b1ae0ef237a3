/*
 * Contract for reading ModelXxlbdmInfo entries (the Beldevo.Model._2015 type bound by the alias):
 * as collections, as a DataTable, or a single entry by short XXLBDM.
 */
using IxvoLia.Model;
using System.Collections.ObjectModel;
using System.Data;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;

namespace Beldevo.Year_2017_Rep.DataAccess.Xxlbdm
{
    public interface IDALXxlbdm
    {
        /// <summary>
        /// 独立访问
        /// </summary>
        /// <returns></returns>
        ObservableCollection<ModelXxlbdmInfo> SelectSpecil();
        /// <summary>
        /// 共享访问
        /// </summary>
        /// <returns></returns>
        ObservableCollection<ModelXxlbdmInfo> Select();
        DataTable SelectAll();
        ModelXxlbdmInfo Select(short XXLBDM);

    }
}
