

namespace Beldevo.DataAccess.Controller
{
    /// <summary>
    /// The data-access contract that DALResolver binds per database; its members are the ones the
    /// implementing classes share.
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
