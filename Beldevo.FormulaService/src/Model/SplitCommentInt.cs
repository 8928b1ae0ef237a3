/*
 * Defines split modes; Validate runs on the whole set for SplitNo and filters by XXLBDM otherwise.
 */
namespace Beldevo.Model
{
    /// <summary>
    /// 公式拆分
    /// </summary>
    public class SplitCommentInt
    {
        public  const int SplitNo = 1;
        public  const int SplitAuto = 2;
        public  const int SplitManual = 3;
    }

}
