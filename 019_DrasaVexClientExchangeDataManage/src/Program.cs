/*
 * Holds the program entry point; Main has an empty body and ignores its arguments.
 */
namespace DrasaVex.Client.Exchange.DataManager
{
    class Program
    {
        static void Main(string[] args)
        {
        }
    }
}
