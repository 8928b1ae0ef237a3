/*
 * Contract for a single school picker: LoadData fills it, and its events report a confirmed,
 * changed or double-clicked school, or a cancel.
 */
using System;
using IxvoLia.Model;

namespace IxvoLia.Configuration.Interface
{
    public interface IXXDMSingle
    {
        void LoadData(string defaultDQDM, bool isGlobal);

        event Action<object, ModelSchoolInfo> OnOKHandler;

        event Action<object> OnCancelHandler;

        event Action<object, ModelSchoolInfo> OnSelectedChangedHandler;

        event Action<object, ModelSchoolInfo> OnMouseDoubleClickHandler;
    }
}
