/*
 * Lists the files in the logger's folder and opens a tapped one in a LogFileView pushed onto the
 * navigation stack. The logger's temp file is saved first so that the current log is on disk
 * before the folder is read. If the folder path is blank, the list is left without items.
 */
using System.IO;
using System.Linq;
using Shared.Core.Log;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.AppInformation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogFileListView
    {
        public LogFileListView()
        {
            InitializeComponent();

            Logger.SaveTempFile();

            var folderPath = Path.GetDirectoryName(Logger.GetFilePath());
            if (string.IsNullOrWhiteSpace(folderPath))
                return;

            var filePathList = Directory.GetFiles(folderPath);
            // The list shows bare file names sorted in descending string order, so "log_2" comes
            // above "log_10".
            SfListViewName.ItemsSource = filePathList.Select(Path.GetFileName).OrderByDescending(s => s)
                .ToList();
            SfListViewName.ItemTapped += (sender, args) =>
            {
                // Taps on anything other than a data record, such as header or group rows, are
                // ignored.
                if (args.ItemData == null || args.ItemType != ItemType.Record)
                    return;

                var fileName = (string)args.ItemData;
                Navigation.PushAsync(new LogFileView($"{folderPath}/{fileName}"));
            };
        }
    }
}
