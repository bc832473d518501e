namespace Shared.Core.Ftp
{
    /// <summary>The FTP server that receives the app's log files; the app's config fills it in.</summary>
    public class FtpModel
    {
        public static FtpModel Instance { get; set; } = new FtpModel();

        public string IpAddress { get; set; }

        public int Port { get; set; } = 21;

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
