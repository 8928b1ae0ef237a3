/*
 * Event data that carries a validation result and the table setting it applies to. There is no
 * constructor that takes values, so the raiser sets both properties, and VaildResult stays false
 * until it is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.JTableLibUnity.Model;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using IxvoLia.JTableLibUnity;
using IxvoLia.Unity;
using Beldevo.Model._2015;
using IxvoLia.Model;

namespace Beldevo.JTableLib.Common
{
    public class VaildInfoEventArgs:EventArgs
    {
        private bool _VaildResult;
        /// <summary>
        /// 验证结果
        /// </summary>
        public bool VaildResult
        {
            get { return _VaildResult; }
            set { _VaildResult = value; }
        }
        /// <summary>
        /// Holds a whole JTableSetting rather than a single JTableSettingItem.
        /// </summary>
        private JTableSetting _Setting;
        /// <summary>
        /// 输入表格
        /// </summary>
        public JTableSetting Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }
    }
}
