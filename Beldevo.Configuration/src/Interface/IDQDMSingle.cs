/*
 * Declares a single-selection control over ModelRegionInfo entries: the host calls LoadData with a
 * default code and a global flag, then learns of confirm, cancel, selection change and
 * double-click through events, plus a data-loaded event that hands over a string, two integers and
 * the loaded collection.
 */
using Beldevo.Model._2015;
using System;
using System.Collections.ObjectModel;

namespace Beldevo.Configuration.Interface
{
    public interface IDQDMSingle
    {
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="defaultDQDM"></param>
        /// <param name="isGlobal"></param>
        void LoadData(string defaultDQDM, bool isGlobal);

        event Action<object, ModelRegionInfo> OnOKHandler;
        event Action<object> OnCancelHandler;
        event Action<object, ModelRegionInfo> OnSelectedChangedHandler;
        event Action<object, string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;
        event Action<object, ModelRegionInfo> OnMouseDoubleClickHandler;
    }
}
