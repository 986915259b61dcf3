using System;
using System.Globalization;
using System.IO;

namespace Zalvevex.Host
{
    /// <summary>
    /// The start: boots the game and reads a player's input from standard input, one command a line:
    /// tap left | tap right | click NAME | back | wait SECONDS | screen | quit.
    /// The data folder is --data DIR, or ZALVEVEX_DATA, or ./data.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var data = Environment.GetEnvironmentVariable("ZALVEVEX_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "data");
            for (var i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--data") data = args[i + 1];
            }
            var game = new GameHost(data);
            game.Wait(2f);
            Console.Write(game.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                var argument = words.Length > 1 ? words[1] : "";
                switch (words[0])
                {
                    case "tap":
                        game.Tap(argument == "left");
                        break;
                    case "click":
                        if (!game.Click(argument)) Console.WriteLine("no button " + argument);
                        break;
                    case "back":
                        game.Back();
                        break;
                    case "wait":
                        game.Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                        break;
                    case "screen":
                        Console.Write(game.Screen());
                        break;
                    case "quit":
                        game.Quit();
                        return;
                    default:
                        Console.WriteLine("commands: tap left|right, click NAME, back, wait SECONDS, screen, quit");
                        break;
                }
            }
            game.Quit();
        }
    }
}
