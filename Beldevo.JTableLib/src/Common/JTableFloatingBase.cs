/*
 * Wraps any WPF element as a spreadsheet floating object, handing the stored element to the sheet
 * through the Content override.
 */
using GrapeCity.Windows.SpreadSheet.UI;
using System.Windows;
using System.Xml.Serialization;

namespace Beldevo.JTableLib.Common
{
    public class JTableFloatingBase : CustomFloatingObject, IXmlSerializable
    {
        /// <summary>
        /// Leaves InnerContent null until it is set.
        /// </summary>
        public JTableFloatingBase()
        {

        }

        public JTableFloatingBase(FrameworkElement innerContent)
        {
            this.InnerContent = innerContent;
        }

        FrameworkElement _InnerContent;
        public FrameworkElement InnerContent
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

        /// <summary>
        /// Read-only here; replacing InnerContent changes what this returns.
        /// </summary>
        public override FrameworkElement Content
        {
            get { return InnerContent; }
        }

    }
}
