namespace Beldevo.Model._2015
{
    /// <summary>
    /// A school as the split of combined schools (JTableZXXCFAuto) tells its categories apart.
    /// </summary>
    public class ModelSchool
    {
        /// <summary>
        /// The school-category codes (xxlbdm) of the schools whose senior-high meal subsidy and
        /// free-textbook questions are asked: 412 完全中学 and 415 十二年制学校 (the IxvoLia twin
        /// writes these numbers in the same place).
        /// </summary>
        public enum CategoryEnum : short
        {
            Senior = 412,
            Technical = 415,
        }
    }
}
