using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalrator.Example
{
    /// <summary>
    /// Does the part of the service that would call the library: each command calls the real
    /// classes on a sample input and prints or writes their result. The commands of each job
    /// live in their own file and register themselves in Commands.
    /// </summary>
    static partial class Program
    {
        static readonly Dictionary<string, Action<string[]>> Commands = new Dictionary<string, Action<string[]>>();

        static partial void AddImportCommands();
        static partial void AddCalculationCommands();
        static partial void AddDocumentCommands();
        static partial void AddOfferCommands();

        static int Main(string[] args)
        {
            AddImportCommands();
            AddCalculationCommands();
            AddDocumentCommands();
            AddOfferCommands();

            Action<string[]> command;
            if (args.Length == 0 || !Commands.TryGetValue(args[0], out command))
            {
                Console.WriteLine("commands: " + string.Join(", ", Commands.Keys.OrderBy(k => k)));
                return 1;
            }
            command(args.Skip(1).ToArray());
            return 0;
        }
    }
}
