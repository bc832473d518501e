// Host example: starts FENRINEX against the server stand-in and prints each page that is shown.
using System;
using System.Threading;

namespace FENRINEX.Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = args.Length > 0 && !args[0].StartsWith("--") ? args[0] : Environment.GetEnvironmentVariable("FENRINEX_SERVER") ?? "127.0.0.1:5080:5081";
            var host = new AppHost
            {
                Position = Option(args, "--position", "FENRINEX_POSITION"),
                Photo = Option(args, "--photo", "FENRINEX_PHOTO"),
            };
            // The image the camera sees when the app scans a QR code (a trip's code to pay it by card).
            ZXing.Net.Mobile.Forms.ZXingScannerView.ImageFile = Option(args, "--qr-image", "FENRINEX_QR_IMAGE");
            host.PageShown += page => Console.WriteLine(AppHost.Describe(page));
            host.AlertShown += alert => Console.WriteLine($"[Alert] {alert.Title}: {alert.Message} [{alert.Accept}] [{alert.Cancel}] -> {alert.Cancel}");
            host.Start(server);
            host.Run(CancellationToken.None);
        }

        // "--name value" on the command line, else the environment variable.
        private static string Option(string[] args, string name, string variable)
        {
            var i = Array.IndexOf(args, name);
            return i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable(variable);
        }
    }
}
