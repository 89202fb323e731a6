/*
 * Main is empty, so running the assembly does nothing.
 */
namespace DrasaVex.Client.Exchange.Excel
{
    class Program
    {

        static void Main(string[] args)
        {
        }

    }
}
