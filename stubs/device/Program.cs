/*
 * The start: `dotnet run --project stubs/device`. Runs the app on the device (Device.cs), prints the
 * screen, then reads one command a line from standard input and prints the screen after each.
 */
using System;

static class Program
{
    static int Main()
    {
        using var device = new Device();
        Console.WriteLine("server " + device.Server.BaseUrl + "; commands: " + Device.Commands);
        Console.WriteLine(device.Screen());
        var echo = Console.IsInputRedirected;
        while (true)
        {
            if (!echo)
                Console.Write("> ");
            var line = Console.ReadLine();
            if (line == null)
                break;
            line = line.Trim();
            if (line.Length == 0)
                continue;
            if (echo)
                Console.WriteLine("> " + line);
            if (line == "quit" || line == "exit")
                break;
            Console.WriteLine(device.Run(line));
        }
        return 0;
    }
}
