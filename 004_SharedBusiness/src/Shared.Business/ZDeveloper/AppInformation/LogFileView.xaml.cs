/*
 * Shows one file's full text in a label, with the file name as the page title. A blank path or any
 * failure while reading puts a fixed message in the label instead.
 */
using System;
using System.IO;
using Shared.Core.Log;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.AppInformation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogFileView
    {
        public LogFileView(string filePath)
        {
            InitializeComponent();

            Logger.Debug($"LogFileView = {filePath}");

            // The title is set before the blank-path check, so a blank path leaves the title
            // empty.
            Title = Path.GetFileName(filePath);

            if (string.IsNullOrWhiteSpace(filePath))
            {
                Label.Text = "File không tồn tại";
                return;
            }

            try
            {
                // The whole file is read into memory at once, and the reader is disposed when the
                // try block ends.
                using var streamReader = File.OpenText(filePath);
                var text = streamReader.ReadToEnd();
                Label.Text = text;
            }
            catch (Exception)
            {
                Label.Text = "Lỗi khi đọc file";
            }
        }
    }
}
