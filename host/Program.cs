// The host: the short example that does the engine's part. It runs the start, steps frames, reads
// typed commands (one a line, from standard input or a file given as argument) and prints the
// screen after each.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TalroDor;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// Printed in place of the screen whenever Execute returns false; in click and where, N is
        /// a 1-based index among objects of the same name.
        /// </summary>
        const string Usage = "commands: screen | wait SECONDS | tap X Y | drag X0 Y0 X1 Y1 | click NAME [N] | type NAME TEXT | where NAME [N] | quit";

        public static void Main(string[] args)
        {
            // With an argument, commands are read from that file; otherwise from standard input,
            // until the stream ends.
            var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            Boot();
            Console.WriteLine(Engine.Screen());
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                // Blank lines and lines starting with # are skipped without an echo, so a command
                // file can hold notes.
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                Console.WriteLine("> " + line);
                // quit leaves the loop before Execute, so Engine.Quit below still runs.
                if (line == "quit")
                    break;
                // A command that is not understood prints the usage instead of the screen, and no
                // frames run for it.
                Console.WriteLine(Execute(line) ? Engine.Screen() : Usage);
            }
            Engine.Quit();
        }

        /// <summary>A fresh engine, then the start, then a few frames so every Start has run.</summary>
        public static void Boot()
        {
            Engine.Reset();
            GameStart.Run();
            // A tenth of a second of frames lets every Start run before the first screen is
            // printed.
            Engine.Run(0.1f);
        }

        /// <summary>Runs one command; false when it is not understood.</summary>
        public static bool Execute(string line)
        {
            // Removing empty entries means extra spaces don't shift the arguments: "tap  3 4"
            // gives tap, 3, 4; the trimmed line is never empty here, so words[0] exists.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Numbers are read with the invariant culture, so "1.5" always uses a dot; text that
            // is not a number throws FormatException, which the catch below turns into false.
            float F(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
            try
            {
                switch (words[0])
                {
                    // screen and wait return at once, so they skip the extra 0.1 s run at the end;
                    // wait runs exactly the seconds given.
                    case "screen" when words.Length == 1:
                        return true;
                    case "wait" when words.Length == 2:
                        Engine.Run(F(1));
                        return true;
                    case "tap" when words.Length == 3:
                        // One frame between press and release lets the press be seen before the
                        // touch ends at the same point.
                        Engine.TouchDown(F(1), F(2));
                        Engine.Frame();
                        Engine.TouchUp(F(1), F(2));
                        break;
                    case "drag" when words.Length == 5:
                        Engine.TouchDown(F(1), F(2));
                        Engine.Frame();
                        // After a frame at the start point, the move and the release both happen
                        // at the end point.
                        Engine.TouchMove(F(3), F(4));
                        Engine.TouchUp(F(3), F(4));
                        break;
                    case "click" when words.Length == 2 || words.Length == 3:
                        // A missing N counts as 1; a name that matches nothing prints a message
                        // but still counts as understood.
                        if (!Engine.Click(words[1], words.Length == 3 ? int.Parse(words[2]) : 1))
                            Console.WriteLine("nothing to click named " + words[1]);
                        break;
                    case "where" when words.Length == 2 || words.Length == 3:
                        // Skip(N - 1) takes the Nth match: "where Coin 2" skips the first Coin and
                        // reports the second.
                        var found = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == words[1])
                            .Skip(words.Length == 3 ? int.Parse(words[2]) - 1 : 0).FirstOrDefault();
                        // A SpriteRenderer's sprite is tried first, then a UI Image's; with
                        // neither, no sprite is shown.
                        var sprite = found == null ? null : found.GetComponent<SpriteRenderer>()?.sprite ?? found.GetComponent<UnityEngine.UI.Image>()?.sprite;
                        Console.WriteLine(found == null ? "no active object named " + words[1]
                            : $"{found.name} at {found.localPosition} turned {found.localEulerAngles} scaled {found.localScale}"
                                + (sprite == null ? "" : " showing " + sprite.name));
                        break;
                    case "type" when words.Length >= 3:
                        // The text is every word after the name, joined by single spaces, so "type
                        // Box a  b" types "a b".
                        if (!Engine.Type(words[1], string.Join(" ", words, 2, words.Length - 2)))
                            Console.WriteLine("no input field named " + words[1]);
                        break;
                    default:
                        return false;
                }
            }
            catch (FormatException)
            {
                return false;
            }
            // Commands that reach here run 0.1 s of frames, so their effects show on the screen
            // printed next.
            Engine.Run(0.1f);
            return true;
        }
    }
}
