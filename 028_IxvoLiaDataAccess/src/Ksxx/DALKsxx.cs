namespace IxvoLia.DataAccess.Ksxx
{
    /// <summary>
    /// Exam-information access. Only the 2015 (013) and 2017 (003) editions hold its queries; this
    /// edition's copy is not in the tree yet, so DALResolver binds these empty classes for now.
    /// </summary>
    public interface IDALKsxx
    {
    }

    public class MySqlDALKsxx : IDALKsxx
    {
    }

    public class SqlServerDALKsxx : IDALKsxx
    {
    }
}
