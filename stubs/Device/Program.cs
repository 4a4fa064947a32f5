// The phone: starts the app through the Android stand-in's launcher, as Android does, and shows
// its screens as text. Input: N taps element N, "N some text" types into entry N, an empty line
// shows the screen again, quit ends. Alerts, opened URIs and shares are printed as they come.
using System;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;

namespace Device
{
    public static class Program
    {
        public static void Main()
        {
            Launcher.Shown += text => Console.WriteLine("! " + text);
            Launcher.Launch(typeof(DRARETRA.LU.App).Assembly);
            var screen = Show();

            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                var input = Regex.Match(line, @"^\s*(\d+)(?:\s(.*))?$");
                if (input.Success)
                {
                    if (!screen.Act(int.Parse(input.Groups[1].Value), input.Groups[2].Success ? input.Groups[2].Value : null))
                        Console.WriteLine("No element " + input.Groups[1].Value);
                    Thread.Sleep(300);
                }
                else if (line.Trim().Length > 0)
                {
                    Console.WriteLine("N taps element N, \"N text\" types into entry N, an empty line shows the screen again, quit ends.");
                }
                screen = Show();
            }
            Launcher.Stop();
        }

        static Screen Show()
        {
            var screen = Screen.Read();
            Console.WriteLine();
            Console.WriteLine(screen);
            return screen;
        }
    }
}
