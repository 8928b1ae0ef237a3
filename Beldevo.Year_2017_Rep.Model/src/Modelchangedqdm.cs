namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 地区代码变更（changedqdm：本年地区代码与上年地区代码）
    /// </summary>
    public class Modelchangedqdm
    {
        /// <summary>本年地区代码</summary>
        public string dqdm { get; set; }
        /// <summary>上年地区代码</summary>
        public string dqdmlastyear { get; set; }
    }
}
