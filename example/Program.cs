// The start: plays the Unity player's part and no more. It registers the scenes and the prefabs
// that src/ loads by path, loads "Loading" (or the scene its argument names, as the editor opens
// one: `dotnet run --project example -- Examples`), runs frames, and reads typed commands from
// standard input, one a line (see Commands).
using System;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Game.Start(args.Length > 0 ? args[0] : "Loading");
            string line;
            while ((line = Console.ReadLine()) != null)
                if (!Commands.Run(line)) break;
            return 0;
        }
    }
}
