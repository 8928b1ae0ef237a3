using System.Collections.ObjectModel;
using System.Linq;

namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 分析表指标的变化类型（fxbvalidtip.changType）
    /// </summary>
    /// <remarks>
    /// 0 is "any type" (the data layer adds no changType filter for it, the lists show 全部), 1 增加 and 2 减少 as the
    /// reason lists and the basic-table reasons name them; Same (不变, the basic tables' name for no change) and
    /// NotComparable (上年无数据) follow in the order the check screen lists them.
    /// </remarks>
    public class ChangeType
    {
        public static readonly ChangeType All = new ChangeType(0, "全部");
        public static readonly ChangeType Increase = new ChangeType(1, "增加");
        public static readonly ChangeType Decrease = new ChangeType(2, "减少");
        public static readonly ChangeType Same = new ChangeType(3, "不变");
        public static readonly ChangeType NotComparable = new ChangeType(4, "不可比");

        /// <summary>
        /// 全部类型，供查询列表选择
        /// </summary>
        public static readonly ObservableCollection<ChangeType> AllList = new ObservableCollection<ChangeType> { All, Increase, Decrease, Same, NotComparable };

        public ChangeType()
        {
        }

        public ChangeType(int id)
        {
            Id = id;
        }

        public ChangeType(int id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// 变化类型编号，即 fxbvalidtip.changType 的值
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 变化类型名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 按编号取变化类型；没有该编号时为 null
        /// </summary>
        public static ChangeType GetModelById(int id)
        {
            return AllList.FirstOrDefault(t => t.Id == id);
        }

        /// <summary>
        /// 按名称取变化类型；没有该名称时为 null
        /// </summary>
        public static ChangeType GetModelByName(string name)
        {
            return AllList.FirstOrDefault(t => t.Name == name);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
