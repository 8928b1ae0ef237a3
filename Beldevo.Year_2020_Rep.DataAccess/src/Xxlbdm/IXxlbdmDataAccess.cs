using System.Collections.ObjectModel;
using IxvoLia.Model;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;

namespace Beldevo.Year_2020_Rep.DataAccess.Xxlbdm
{
    /// <summary>
    /// 创建日期: 2015-03-05
    /// 描述： 学校类别代码 IDAL 接口
    /// </summary>
    public interface IXxlbdmDataAccess
    {
        /// <summary>
        /// 创建日期: 2015-03-05
        /// 描述：学校类别代码信息查询,并有特殊数据添加到查询的数据中
        /// </summary>
        ObservableCollection<ModelXxlbdmInfo> SelectSpecil();

        /// <summary>
        /// 创建日期: 2015-03-05
        /// 描述：学校类别代码信息查询
        /// </summary>
        ObservableCollection<ModelXxlbdmInfo> Select();

        /// <summary>
        /// DataTable form of the code list; unlike SelectSpecil, it is not described as adding
        /// special rows.
        /// </summary>
        System.Data.DataTable SelectAll();

        /// <summary>
        /// 创建日期: 2015-03-05
        /// 描述：学校类别代码信息查询
        /// </summary>
        ModelXxlbdmInfo Select(short XXLBDM);
    }
}
