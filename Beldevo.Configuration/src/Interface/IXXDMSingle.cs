/*
 * Declares a single-selection control over ModelSchoolInfo entries, shaped like the region
 * selector contract but without a data-loaded event. The host calls LoadData, then reacts to the
 * confirm, cancel, selection and double-click events.
 */
using Beldevo.Model._2015;
using System;

namespace Beldevo.Configuration.Interface
{
    public interface IXXDMSingle
    {
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="defaultDQDM"></param>
        /// <param name="isGlobal"></param>
        void LoadData(string defaultDQDM, bool isGlobal);
        event Action<object, ModelSchoolInfo> OnOKHandler;
        event Action<object> OnCancelHandler;
        event Action<object, ModelSchoolInfo> OnSelectedChangedHandler;
        event Action<object, ModelSchoolInfo> OnMouseDoubleClickHandler;
    }
}
