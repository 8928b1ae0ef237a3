/*
 * Holds the password that Archive uses for the inner data.zip package.
 */
namespace IxvoLia.DataTransService
{
    public class EncryptModel
    {
        public const string key = "ZIP_PASSWORD_PLACEHOLDER";
    }
}
