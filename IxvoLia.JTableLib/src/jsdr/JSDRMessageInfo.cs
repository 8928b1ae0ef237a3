namespace IxvoLia.JTableLib.jsdr
{
    /// <summary>
    /// One imported file in the batch import's result lists (the 2017 view jspldr): its place in the list, the
    /// file, the school it was matched to, and why it failed where it did.
    /// </summary>
    public class JSDRMessageInfo
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int XuHao { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 学校代码
        /// </summary>
        public string XXDM { get; set; }

        /// <summary>
        /// 学校名称
        /// </summary>
        public string XXMC { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorInfo { get; set; }
    }
}
