using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using IxvoLia.Common.Validation;
using IxvoLia.DataAccess.Region;
using IxvoLia.Model;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Lsgxdm;

namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// TextBoxLSGXDMMulti.xaml 的交互逻辑
    /// </summary>
    public partial class TextBoxLSGXDMMulti : UserControl, IDataErrorInfo
    {
    }
}
