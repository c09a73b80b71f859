// The start: plays the Unity player's part and no more. It registers the scenes and the prefabs
// that src/ loads by path, loads "Loading", runs frames, and reads typed commands from standard
// input, one a line (see Commands).
using System;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Game.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
                if (!Commands.Run(line)) break;
            return 0;
        }
    }
}
