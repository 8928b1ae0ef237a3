
namespace Beldevo.Year_2017_Rep.DataAccess.Controller
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDALController
    {
        bool DatabaseExists(string databaseName);
        void CreateDatabase(string databaseName);
        void DropDatabase(string databaseName);
        void TruncateDatatable(string databaseName, string datatableName);
        void DropDatatable(string databaseName, string datatableName);
        void RenameDatatable(string targetDatabase, string oldName, string newName);
    }
}
