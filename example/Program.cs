using System;
using System.IO;

// The start: dotnet run --project example -- [--prefs FILE] [--screen WxH], then one command a line.
public static class Program
{
    public static int Main(string[] args)
    {
        string prefs = "PlayerPrefs.txt";
        int width = 1920, height = 1080;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--prefs") prefs = args[i + 1];
            else if (args[i] == "--screen")
            {
                string[] size = args[i + 1].Split('x');
                width = int.Parse(size[0]);
                height = int.Parse(size[1]);
            }
            else
            {
                Console.Error.WriteLine("usage: example [--prefs FILE] [--screen WxH]");
                return 2;
            }
        }
        Host host = new Host(Console.Out);
        host.Start(prefs, width, height);
        string line;
        while (!host.Quit && (line = Console.In.ReadLine()) != null) host.Execute(line);
        host.Finish();
        return 0;
    }
}
