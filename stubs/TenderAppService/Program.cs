// Replacement for the app's web service (not the real service): `TenderAppService.exe [port]` runs it until killed.
using System;
using System.Threading;

namespace TenderAppService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var service = new Service();
            service.Start(args.Length > 0 ? int.Parse(args[0]) : 8085);
            Console.WriteLine(service.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
