// Stand-in for Visual Studio's devenv.exe, which can't be had here: it reports the command line it
// was given and ends.
using System;

namespace DevenvStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Console.WriteLine("devenv stand-in started with: " + string.Join(" ", args));
        }
    }
}
