// Stand-in for the KUKA path simulation program (DispensingSimulation_P1.exe): it is started with the
// program folder and "-1", reads the Dispense.src there and exits; nothing is simulated.
using System;
using System.IO;

internal static class Program
{
    private static int Main(string[] args)
    {
        string file = Path.Combine(args.Length > 0 ? args[0] : ".", "Dispense.src");
        if (!File.Exists(file))
        {
            Console.Error.WriteLine("Dispense.src not found: " + file);
            return 1;
        }
        Console.WriteLine(file + ": " + File.ReadAllLines(file).Length + " lines");
        return 0;
    }
}
