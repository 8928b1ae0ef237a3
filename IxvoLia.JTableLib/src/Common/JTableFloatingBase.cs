/*
 * A spreadsheet floating object whose displayed content is whatever element was given to the
 * constructor or assigned to InnerContent. Content is overridden read-only and simply returns that
 * element, so it is null after the parameterless constructor until InnerContent is set.
 */
using System.Windows;
using GrapeCity.Windows.SpreadSheet.UI;
using System.Xml.Serialization;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;

namespace IxvoLia.JTableLib.Common
{
    /// <summary>
    /// JTableFloatingBase
    /// </summary>
    public class JTableFloatingBase : CustomFloatingObject, IXmlSerializable
    {
        public JTableFloatingBase() : base() { }

        public JTableFloatingBase(FrameworkElement innerContent)
            : this()
        {
            InnerContent = innerContent;

        }

        private FrameworkElement _InnerContent;



        public System.Windows.FrameworkElement InnerContent
        {
            get
            {
                return _InnerContent;
            }
            set
            {
                _InnerContent = value;

            }
        }

        public override FrameworkElement Content
        {
            get
            {
                return InnerContent;
            }
        }
    }
}
