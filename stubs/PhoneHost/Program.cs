// Stands in for the phone: a short console host that does the phone's part. It creates App, raises
// Launching, navigates to /MainPage.xaml, then reads one command a line (see README.md) and prints what
// the phone would show or do.
using System;
using System.Globalization;
using System.IO;
using Microsoft.Phone.Controls;
using PhoneStandIn;

namespace PhoneHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PhoneHost", "IsolatedStore");
            if (args.Length == 2 && args[0] == "--store")
                store = args[1];
            else if (args.Length != 0)
            {
                Console.Error.WriteLine("usage: PhoneHost [--store DIR]");
                return 2;
            }
            Device.Output = Console.WriteLine;
            Device.Start<e_led_me.App>(store);
            string line;
            while (!Device.Closed && (line = Console.ReadLine()) != null)
            {
                var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                try
                {
                    Run(words);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
                }
            }
            Device.Quit();
            return 0;
        }

        private static void Run(string[] words)
        {
            var invariant = CultureInfo.InvariantCulture;
            switch (words[0])
            {
                case "show": Console.WriteLine(Device.Screen()); break;
                case "click": Device.Click(words[1]); break;
                case "check": Device.Check(words[1]); break;
                case "uncheck": Device.Uncheck(words[1]); break;
                case "select": Device.Select(words[1], int.Parse(words[2], invariant)); break;
                case "type": Device.Type(words[1], words.Length > 2 ? words[2] : ""); break;
                case "slide": Device.Slide(words[1], double.Parse(words[2], invariant)); break;
                case "tap": Device.Tap(double.Parse(words[1], invariant), double.Parse(words[2], invariant)); break;
                case "back": Device.Back(); break;
                case "rotate": Device.Rotate(Enum.Parse<PageOrientation>(words[1])); break;
                case "wait": Device.Wait(long.Parse(words[1], invariant)); break;
                case "deactivate": Device.Deactivate(); break;
                case "activate": Device.Activate(); break;
                case "quit": Device.Quit(); break;
                default: Console.WriteLine("error: unknown command " + words[0]); break;
            }
        }
    }
}
