/*
 * Hosts the service at the address given as first argument until Enter is read.
 */
using System;

namespace XamlService
{
    static class Program
    {
        static void Main(string[] args)
        {
            Service.Start(args[0]);
            Console.WriteLine("Listening at " + args[0] + "; press Enter to stop.");
            Console.ReadLine();
            Service.StopService();
        }
    }
}
