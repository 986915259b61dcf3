using System;
using System.Globalization;
using System.IO;

namespace Zalvevex.Host
{
    /// <summary>
    /// The start: boots the game and reads a player's input from standard input, one command a line:
    /// tap left | tap right | click NAME | back | background | foreground | console COMMAND ARGS |
    /// wait SECONDS | screen | quit; it ends when the game has quit.
    /// The data folder is --data DIR, or ZALVEVEX_DATA, or ./data; --cloud DIR keeps the Play Games
    /// saved games in that folder (else in memory).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var data = Environment.GetEnvironmentVariable("ZALVEVEX_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "data");
            string cloud = null;
            for (var i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--data") data = args[i + 1];
                if (args[i] == "--cloud") cloud = args[i + 1];
            }
            var game = new GameHost(data, cloud);
            game.Wait(2f);
            Console.Write(game.Screen());
            string line;
            while (game.Running && (line = Console.ReadLine()) != null)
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
                    case "background":
                        game.Background();
                        break;
                    case "foreground":
                        game.Foreground();
                        break;
                    case "console":
                        var error = game.Console(argument);
                        if (error != null) Console.WriteLine(error);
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
                        Console.WriteLine("commands: tap left|right, click NAME, back, background, foreground, console COMMAND ARGS, wait SECONDS, screen, quit");
                        break;
                }
            }
            game.Quit();
        }
    }
}
