using IxvoLia.Model;
using System.Collections.ObjectModel;
using System.Data;

namespace Beldevo.Year_2017_Rep.DataAccess.Lsgxdm
{
    /// <summary>
    /// Code-table access for LSGXDM values; the overloads return either the whole table or one row
    /// chosen by its short code.
    /// </summary>
    public interface IDALLsgxdm
    {
        /// <summary>
        /// 独立访问
        /// </summary>
        /// <returns></returns>
        ObservableCollection<ModelLsgxdmInfo> Select();
        /// <summary>
        /// 共享访问
        /// </summary>
        /// <param name="LSGXDM"></param>
        /// <returns></returns>
        ModelLsgxdmInfo Select(short LSGXDM);
        /// <summary>
        /// Returns the same table as an untyped DataTable, for callers that bind or filter rows
        /// directly instead of using the model collection.
        /// </summary>
        DataTable SelectAll();

    }
}
