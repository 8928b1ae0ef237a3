using System;
using IxvoLia.Model;
using System.Collections.ObjectModel;

namespace IxvoLia.Configuration.Interface
{
    /// <summary>
    /// Region picker contract. Every event passes the picker itself as the first argument so a
    /// handler can close or query it.
    /// </summary>
    public interface IDQDMSingle
    {
        /// <summary>
        /// isGlobal selects whether every region is loaded, not only those related to defaultDQDM.
        /// </summary>
        void LoadData(string defaultDQDM, bool isGlobal/*是否加载所有地区信息*/);
        /// <summary>
        /// 确定选择
        /// 参数一：IDQDMSingle
        /// 参数二：地区信息
        /// </summary>
        event Action<object, ModelRegionInfo> OnOKHandler;
        /// <summary>
        /// 取消选择
        /// 参数：IDQDMSingle
        /// </summary>
        event Action<object> OnCancelHandler;

        /// <summary>
        /// 选择改变
        /// </summary>
        event Action<object, ModelRegionInfo> OnSelectedChangedHandler;
        /// <summary>
        /// 数据加载完成事件
        /// 参数一：IDQDMSingle
        /// 参数二：出错信息，如果返回null则表示加载成功
        /// 参数三：加载总数
        /// 参数四：已加载数量
        /// 参数五：已加载数据
        /// </summary>
        event Action<object, string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;

        /// <summary>
        /// Same payload as OnOKHandler, so hosts commonly treat a double-click as confirmation.
        /// </summary>
        event Action<object, ModelRegionInfo> OnMouseDoubleClickHandler;
    }
}
