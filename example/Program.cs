using System;

/// <summary>
/// Starts the game on the engine stand-in: builds the scene, then reads typed commands until the
/// input ends (see Host for the commands).
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string output = Host.Run(line);
            if (output.Length > 0)
            {
                Console.Write(output);
            }
        }
    }
}
