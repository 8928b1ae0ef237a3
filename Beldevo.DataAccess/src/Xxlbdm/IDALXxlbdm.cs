using Beldevo.Model._2015;
using System.Collections.ObjectModel;
using System.Data;

namespace Beldevo.DataAccess.Xxlbdm
{
    /// <summary>
    /// School category lookup. SelectSpecil and Select return special and ordinary categories
    /// separately, and SelectAll returns every code as a DataTable. The single-code Select takes a
    /// short, like the affiliation-code lookup.
    /// </summary>
    public interface IDALXxlbdm
    {
        /// <summary>
        /// 查询特殊学校类别
        /// </summary>
        /// <returns>学校类别集合</returns>
        ObservableCollection<ModelXxlbdmInfo> SelectSpecil();

        /// <summary>
        /// 查询普通学校类别
        /// </summary>
        /// <returns>普通学校类别对象</returns>
        ObservableCollection<ModelXxlbdmInfo> Select();

        /// <summary>
        /// 查询全部学校类别代码
        /// </summary>
        /// <returns>全部学校类别代码</returns>
        DataTable SelectAll();

        /// <summary>
        /// 查询XXLBDMINFO表对象
        /// </summary>
        /// <param name="XXLBDM">学校类别代码</param>
        /// <returns>XXLBDM表对象</returns>
        ModelXxlbdmInfo Select(short XXLBDM);
    }
}
