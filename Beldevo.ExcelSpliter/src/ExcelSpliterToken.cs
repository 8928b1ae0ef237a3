/*
 * Cancellation state for a split task: a flag that callers set to ask for cancellation, and the
 * split item it refers to.
 */
namespace Beldevo.ExcelSpliter
{
    /// <summary>
    /// 拆分任务令
    /// </summary>
    public class ExcelSpliterToken
    {
        /// <summary>
        /// False by default, so a newly created token does not cancel anything.
        /// </summary>
        private bool _Cancel = false;

        /// <summary>
        /// Null until a caller assigns the item.
        /// </summary>
        private ExcelAfterSplitItem _Item;

        /// <summary>
        /// 取消当前任务
        /// </summary>
        public bool Cancel
        {
            get
            {
                return _Cancel;
            }
            set
            {
                _Cancel = value;
            }
        }

        /// <summary>
        /// 取消的课表Item
        /// </summary>
        public ExcelAfterSplitItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
    }
}
