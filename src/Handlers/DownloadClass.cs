/*
 * Downloads a package's files strictly one at a time. AddFile queues each remote name together
 * with the local name to save it under, and StartAsyncDownload(0) fetches the first file. Each
 * completion handler then starts the next index, so the chain runs until the index equals the
 * queue length. The shared card carries state both ways: the handlers write its progress, button
 * caption and visibility, and they read its cancel flag to stop the transfer.
 */
namespace GalsaTra.Handlers
{
    using GalsaTra.Models;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;

    // Downloads a package's files one after the other into the download folder and shows the
    // progress on its card.
    public class DownloadClass
    {
        private readonly string path;
        private readonly string baseURL;
        private readonly Card card;
        /// <summary>
        /// These two lists run in parallel, so the same index pairs a remote file with its local
        /// name; AddFile keeps them in step by adding to both.
        /// </summary>
        private readonly List<string> filesOnSite = new List<string>();
        private readonly List<string> localNames = new List<string>();

        public DownloadClass(string path, string baseURL, ref Card card)
        {
            this.path = path;
            this.baseURL = baseURL;
            this.card = card;
        }

        public void AddFile(string fileOnSite, string localName)
        {
            filesOnSite.Add(fileOnSite);
            localNames.Add(localName);
        }

        public void StartAsyncDownload(int index)
        {
            if (index == filesOnSite.Count)
            {
                card.dButtonName = "Installieren";
                card.visibility = "Hidden";
                return;
            }

            string localFile = Path.Combine(path, localNames[index]);
            var client = new WebClient();
            client.DownloadProgressChanged += (sender, e) =>
            {
                if (card.cancel)
                {
                    client.CancelAsync();
                    return;
                }
                // Each file counts as an equal share of the whole. With 2 files, 40% of the second
                // file gives (1*100+40)/2 = 70.
                card.Progress = (index * 100 + e.ProgressPercentage) / filesOnSite.Count;
            };
            client.DownloadFileCompleted += (sender, e) =>
            {
                client.Dispose();
                // The cancel flag is checked again here because it may be set after the last
                // progress event. On any failure the partial file is deleted and the card is
                // reset, clearing the flag so that the next click starts fresh.
                if (e.Cancelled || e.Error != null || card.cancel)
                {
                    File.Delete(localFile);
                    card.dButtonName = "Download";
                    card.visibility = "Hidden";
                    card.Progress = 0;
                    card.cancel = false;
                    return;
                }
                StartAsyncDownload(index + 1);
            };
            client.DownloadFileAsync(new Uri(baseURL + "/" + filesOnSite[index]), localFile);
        }
    }
}
