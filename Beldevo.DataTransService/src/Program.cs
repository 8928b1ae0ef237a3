/*
 * Empty entry point: Main does nothing.
 */
namespace Beldevo.DataTransService
{
    class Program
    {
        static void Main(string[] args)
        {
        }
    }
}
