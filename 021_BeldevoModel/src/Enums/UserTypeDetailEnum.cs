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
        小学
    }
}
