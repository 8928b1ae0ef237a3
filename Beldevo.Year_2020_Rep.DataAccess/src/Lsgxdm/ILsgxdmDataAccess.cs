/*
 * Reads LSGXDM code entries as a collection, as one model, or as a DataTable.
 */
using System.Collections.ObjectModel;
using IxvoLia.Model;

namespace Beldevo.Year_2020_Rep.DataAccess.Lsgxdm
{
    /// <summary>
    /// 创建日期: 2015-01-14
    /// 描述： 隶属关系代码的IDAL接口
    /// </summary>
    public interface ILsgxdmDataAccess
    {
        ObservableCollection<ModelLsgxdmInfo> Select();

        /// <summary>
        /// Finds one entry by its short key.
        /// </summary>
        ModelLsgxdmInfo Select(short LSGXDM);

        System.Data.DataTable SelectAll();
    }
}
