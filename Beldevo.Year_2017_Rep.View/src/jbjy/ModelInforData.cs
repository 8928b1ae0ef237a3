/*
 * Holds one side-panel entry for the validation list: a display number, the code used as the
 * filter key, and its descriptive text. The view model builds entries from query results and
 * compares them by reference, because equality is not overridden here.
 */
namespace Beldevo.Year_2017_Rep.View.jbjy
{
    /// <summary>
    /// 校验信息模型
    /// 2014-7-15 
    /// 主要用于保存"校验信息"、"单位信息"的绑定列数据
    /// </summary>
    public class ModelInforData
    {
        /// <summary>
        /// Arguments come in the order number, code, text, which differs from the field order.
        /// </summary>
        public ModelInforData( string num, string dm, string data)
        {

            Number = num;
            Data = data;
            DM = dm;
        }
        private string _Number;
        /// <summary>
        /// 序号
        /// </summary>
        public string Number
        {
            get { return _Number; }
            set
            {
                _Number = value;

            }
        }

     

        private string _DM;
        /// <summary>
        /// 公式或单位代码
        /// </summary>
        public string DM
        {
            get { return _DM; }
            set { _DM = value; }
        }

     

        private string _Data;
        /// <summary>
        /// 公式或单位代码内容描述
        /// </summary>
        public string Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
    }
}
