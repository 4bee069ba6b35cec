/*
 * Runs a card's action according to its button label. "Installieren" starts the downloaded startup
 * file from the install path, and "Download" relabels the button, queues every package file and
 * starts downloading. "Abbrechen" only sets the card's cancel flag. The package is found from the
 * main window's actual category and the card's program name.
 */
namespace GalsaTra.Models
{
    using GalsaTra.Handlers;
    using GalsaTra.Ini;
    using GalsaTra.ViewModel;
    using GalsaTra;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Input;

    public class DownloadCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) { return true; }

        public async void Execute(object parameter)
        {
            Card data = (Card)parameter;

            var categoryName = MainWindowModel.instance.actualCategory;
            var category = DMData.categories.FindByName(categoryName);
            if (category == null)
                return;

            var package = category.packages.FindByName(data.ProgrammName);
            if (package == null)
                return;
            var startupFile = package.startupFile;
            var prgPath = MainWindowModel.instance.Path;
            var url = DMData.siteData.baseURL;
            // Only the last path segment is kept, so "bin/setup.exe" starts "setup.exe" under the
            // install path, and a null startup file yields an empty name.
            var split = (startupFile ?? "").Split('/');
            if (data.dButtonName == "Installieren")
            {
                Process.Start(prgPath + "\\" + split[split.Length - 1]);
                return;
            }
            else if (data.dButtonName == "Download")
            {
                data.dButtonName = "Abbrechen";
                DownloadClass downloadClass = new DownloadClass(prgPath, url, ref data);

                foreach (var file in package.files)
                {
                    // Names without a slash are kept whole, because LastIndexOf returns -1 and the
                    // substring then starts at 0.
                    var dFiles = file.Substring(file.LastIndexOf("/") + 1);

                    downloadClass.AddFile(file, dFiles);
                }
                data.visibility = "Visible";
                downloadClass.StartAsyncDownload(0);
            }
            else if (data.dButtonName == "Abbrechen")
            {
                data.cancel = true;
            }

        }


    }
}
