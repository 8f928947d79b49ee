using System;

// The example host: does the engine's part (builds the scenes, runs frames, feeds typed input).
public static class Program
{
    public static void Main(string[] args)
    {
        Host.start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Host.run(line)) break;
        }
    }
}
