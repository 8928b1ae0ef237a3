/*
 * Exports one school's information into the archive temp folder, taking the model for XXDM and
 * storing its version in XXDMVer.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.School;
using Beldevo.Model._2015;
using IxvoLia.Unity;
using System.IO;

namespace Beldevo.DataTransService
{
    public class SchoolInfoExport : ExportBase
    {
        public SchoolInfoExport(DataTransferInfo cad)
            : base(cad)
        {

        }
        public override bool AddFile()
        {
            string filePath = Path.Combine(Archive.ZipTempFolder, CommentFileName.ModelSchoolInfoFileName);
            var model = ArchiveHelpser.GetModelSchoolInfo(this.XXDM);
            this.XXDMVer = model.Ver.ToString();
            bool result = ArchiveSvc.AddObjectFile(model, filePath);
            // This runs after XXDMVer is set, so the saved transfer XML carries the school
            // version.
            this.SaveDataTransferInfoXml();
            return result;
        }
    }
}
