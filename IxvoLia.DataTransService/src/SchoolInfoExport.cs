/*
 * Writes the school info model for XXDM as an object file in the archive's temp folder, then saves
 * the transfer info XML. The result comes only from adding the object file.
 */
using System.IO;
using Beldevo.Model.Commen;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.School;
using IxvoLia.Model;
using IxvoLia.Unity;

namespace IxvoLia.DataTransService
{
    public class SchoolInfoExport : ExportBase
    {

        public SchoolInfoExport(DataTransferInfo cad)
            : base(cad)
        {
        }

        public override bool AddFile()
        {
            var fileName = Path.Combine(Archive.ZipTempFolder, CommentFileName.ModelSchoolInfoFileName);
            var m = ArchiveHelpser.GetModelSchoolInfo(this.XXDM);
            var isOk = ArchiveSvc.AddObjectFile(m, fileName);
            this.SaveDataTransferInfoXml();
            return isOk;
        }

    }
}
