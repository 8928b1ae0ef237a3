using Beldevo.Model._2015;
using IxvoLia.Model;
using System.Collections.ObjectModel;
using System.Data;

namespace Beldevo.DataAccess.Lsgxdm
{
    /// <summary>
    /// Lookup of affiliation codes. Select() returns a bindable collection, while SelectAll()
    /// returns the same kind of data as a DataTable. The single-code overload takes the code as a
    /// short.
    /// </summary>
    public interface IDALLsgxdm
    {
        /// <summary>
        /// 查询学校隶属关系代码信息
        /// </summary>
        /// <returns></returns>
        ObservableCollection<ModelLsgxdmInfo> Select();
        /// <summary>
        /// 查询指定的隶属关系代码信息
        /// </summary>
        /// <param name="LSGXDM">隶属关系代码</param>
        /// <returns>隶属关系代码信息</returns>
        ModelLsgxdmInfo Select(short LSGXDM);
        /// <summary>
        /// 查询全部隶属关系代码信息
        /// </summary>
        /// <returns></returns>
        DataTable SelectAll();
    }
}
