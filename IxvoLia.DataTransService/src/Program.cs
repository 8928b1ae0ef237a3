/*
 * Holds the entry point; Main accepts its arguments without acting on them.
 */
using IxvoLia.Configuration;

namespace IxvoLia.DataTransService
{
    class Program
    {
        static void Main(string[] args)
        {
    }
    }
}
