namespace Beldevo.Model.Enums
{
    public enum UserTypeDetailEnum
    {
        /// <summary>
        /// Implicit values follow order, 高校 is 0 and 其它 is 9.
        /// </summary>
        高校,
        非高校,
        乡级,
        县级,
        市级,
        市本级,
        省本级,
        省级,
        教育部,
        其它,
        /// <summary>
        /// 小学: a school user whose data stands in the j1 tables (MySqlDALsjcs.GetSchoolData).
        /// </summary>
        小学,
        /// <summary>
        /// The user types the data transfer (Beldevo.DataTransService) tells apart: school users (School, XueBuZhu)
        /// send their own unit, the ministry (JiaoYuBu) receives every region's package, the high-school and
        /// university administrators send by school code.
        /// </summary>
        School,
        XueBuZhu,
        JiaoYuBu,
        高中管理人员,
        普通高校管理人员
    }
}
