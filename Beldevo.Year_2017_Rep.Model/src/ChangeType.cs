namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 分析表指标的变化类型（fxbvalidtip.changType）
    /// </summary>
    public class ChangeType
    {
        public ChangeType()
        {
        }

        public ChangeType(int id)
        {
            Id = id;
        }

        /// <summary>
        /// 变化类型编号，即 fxbvalidtip.changType 的值
        /// </summary>
        public int Id { get; set; }
    }
}
