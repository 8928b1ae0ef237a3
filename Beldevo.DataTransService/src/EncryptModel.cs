/*
 * Exposes one compile-time string constant, key, for other code to read.
 */
namespace Beldevo.DataTransService
{
    public class EncryptModel
    {
        public const string key = "<encryption-key>";
    }
}
