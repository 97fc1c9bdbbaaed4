// Stand-in for the phone: Device.exe runs the app and reads one command a line from stdin, printing the screen after each.
using System;
using System.Text;

namespace Device
{
    static class Program
    {
        static void Main()
        {
            Console.InputEncoding = Encoding.UTF8;
            Console.OutputEncoding = new UTF8Encoding(false);
            using (var phone = Phone.Start())
            {
                Console.Write(phone.Screen());
                string line;
                while ((line = Console.ReadLine()) != null)
                    if (line.Trim() != "")
                        Console.Write(phone.Do(line));
            }
            // App worker threads may still be sleeping; the phone is off.
            Environment.Exit(0);
        }
    }
}
