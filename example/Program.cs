// Starts the game on its first scene, MainMenu, as a launch on a phone does, then plays the commands
// read from standard input, one a line, typed or from a file.
// Settings: --saved-game FILE (default savedgame.json in the working directory), --seed N (default 1).
using System;

public static class Program
{
    /// <summary>
    /// Run also throws Help as its message for an unknown command, so it is printed after "? ".
    /// </summary>
    const string Help = "commands: load SCENE | click COMPONENT.METHOD [ARG] | key Jump|Slide|turnLeft|turnRight|Run|Escape"
        + " | swipe left|right|up|down | wait SECONDS | show | prefs";

    public static void Main(string[] args)
    {
        string savedGame = "savedgame.json";
        int seed = 1;
        // Flags are read in pairs. An unknown flag and its value are skipped, and a last flag with
        // no value is ignored. A --seed that is not an integer makes int.Parse throw before the
        // game starts.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--saved-game")
            {
                savedGame = args[i + 1];
            }
            else if (args[i] == "--seed")
            {
                seed = int.Parse(args[i + 1]);
            }
        }
        var game = new Game(savedGame, seed);
        Console.WriteLine("[" + game.Scene + "] " + Help);
        string line;
        while (!game.Quit && (line = Console.ReadLine()) != null)
        {
            // At most three words are split off, so everything after the second word stays one
            // argument with its inner spaces: "click A.B x y" gives ARG "x y". Lines starting with
            // '#' are skipped.
            string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith('#'))
            {
                continue;
            }
            // The scene is remembered before the command so that any change, from load or from a
            // click or wait that loads another scene, is announced once.
            string scene = game.Scene;
            try
            {
                Run(game, words[0], words.Length > 1 ? words[1] : null, words.Length > 2 ? words[2] : null);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException)
            {
                Console.WriteLine("? " + e.Message);
            }
            if (game.Scene != scene && !game.Quit)
            {
                Console.WriteLine("[" + game.Scene + "]");
            }
        }
        if (game.Quit)
        {
            Console.WriteLine("The game has quit.");
        }
    }

    static void Run(Game game, string command, string a, string b)
    {
        switch (command)
        {
            case "load": game.Load(a); break;
            case "click": game.Click(a ?? "", b); break;
            case "key": game.Key(a); break;
            case "swipe": game.Swipe(a); break;
            // A missing number parses "", which throws FormatException and is reported like any
            // other bad input.
            case "wait": game.Wait(float.Parse(a ?? "", System.Globalization.CultureInfo.InvariantCulture)); break;
            case "show": Console.Write(game.Show()); break;
            case "prefs": Console.Write(game.Prefs()); break;
            default: throw new ArgumentException(Help);
        }
    }
}
