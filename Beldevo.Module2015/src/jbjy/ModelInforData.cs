/*
 * Holds one entry of the side list of units or formulas: a display number, a code DM that the
 * region view model uses as its unit or formula filter, and the text Data shown to the user.
 */
using Beldevo.Model._2015;
using Beldevo.DataAccess.ValidTip;
using IxvoLia.Unity;

namespace Beldevo.Module2015.jbjy
{
    /// <summary>
    /// 显示校验信息的界面，Model
    /// </summary>
    public class ModelInforData
    {
        private int _Number;
        private string _DM;
        private string _Data;

        /// <summary>
        /// 传入编号、代码、名称
        /// </summary>
        public ModelInforData(int num, string dm, string data)
        {
            // The constructor stores its arguments in the order number, data, code. The setters
            // only assign, so null strings are kept as given.
            this.Number = num;
            this.Data = data;
            this.DM = dm;
        }

        /// <summary>
        /// 编号
        /// </summary>
        public int Number
        {
            get
            {
                return _Number;
            }
            set
            {
                _Number = value;
            }
        }
        /// <summary>
        /// 代码
        /// </summary>
        public string DM
        {
            get { return _DM; }
            set
            {
                _DM = value;
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
            }
        }
    }
}
