// Stand-in for the taxi back end: console entry. Usage: TaxiServer <httpPort> <tcpPort> [--fast] [--manual] [--theme N] [--single-order] [--no-menu]
using System;
using System.Linq;

namespace TaxiServer
{
    /// <summary>
    /// Takes the first two non-flag arguments, skipping --theme's value, as HTTP and TCP ports,
    /// sets options, starts the server and passes console lines to Command until quit; when input
    /// ends it sleeps forever.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var ports = args.Where((a, i) => !a.StartsWith("--") && (i == 0 || args[i - 1] != "--theme")).Select(a => int.TryParse(a, out var p) ? p : -1).ToArray();
            if (ports.Length < 2 || ports.Any(p => p < 0 || p > 65535))
            {
                Console.Error.WriteLine("usage: TaxiServer <httpPort> <tcpPort> [--fast] [--manual] [--theme <APP_THEME style flags>] [--single-order] [--no-menu]   (env TAXISERVER_STEP_MS sets the trip's step delay)");
                return 2;
            }

            var server = new Server();
            if (int.TryParse(Environment.GetEnvironmentVariable("TAXISERVER_STEP_MS"), out var step) && step > 0)
            {
                server.StepDelay = step;
            }

            if (args.Contains("--fast") || Environment.GetEnvironmentVariable("TAXISERVER_FAST") == "1")
            {
                server.StepDelay = 300;
            }

            server.AutoPlay = !args.Contains("--manual");
            server.MultiOrder = !args.Contains("--single-order");
            server.MenuItems = !args.Contains("--no-menu");
            var theme = Array.IndexOf(args, "--theme");
            if (theme >= 0 && theme + 1 < args.Length && int.TryParse(args[theme + 1], out var style))
            {
                server.AppTheme = style;
            }

            server.Start(ports[0], ports[1]);
            Console.WriteLine(Server.Help + "; quit");
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length > 0)
                {
                    Console.WriteLine(server.Command(line));
                }
            }

            if (line == null)
            {
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }

            server.Stop();
            return 0;
        }
    }
}
