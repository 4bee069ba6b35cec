/*
 * Drives the download command of the single card on the Maschinenbau category screen against a
 * local test site. The constructor writes a catalogue whose Editor package has two files, reads
 * it, and installs a main window model whose download folder is the test folder. The tests cover a
 * complete download, a cancel during a slow transfer, a file missing on the site and a package
 * without StartUpFile. Each test waits by polling, because the transfers finish on other threads.
 */
namespace GalsaTra.Tests
{
    using GalsaTra.Ini;
    using GalsaTra.Models;
    using GalsaTra.ViewModel;
    using System.IO;
    using System.Linq;
    using Xunit;

    // A card's download button, on a category screen whose catalogue names the test site.
    public class DownloadTests : ProgramTest
    {
        private readonly TestSite site = new TestSite();
        private readonly Card card;

        public DownloadTests()
        {
            // The base address ends in /software, so the site's file keys must be /software/
            // followed by each FileN value.
            WriteCatalogue($@"[Site]
baseURL={site.Url}/software
[Category:{CategoryOf(typeof(MaschinenViewModel))}]
Package1=Editor
[Package:Editor]
StartUpFile=editor/setup.exe
File1=editor/setup.exe
File2=editor/data.cab
");
            DMData.IniFileRead();
            StartedProgram();
            card = new MaschinenViewModel().Items.Single();
        }

        [Fact]
        public void DownloadSavesEveryFileThenOffersTheInstall()
        {
            site.Files["/software/editor/setup.exe"] = new byte[] { 1, 2, 3 };
            site.Files["/software/editor/data.cab"] = new byte[5000];

            card.DownloadCommand.Execute(card);
            WaitFor(() => card.dButtonName == "Installieren");

            // The files are saved under their bare names, without the editor/ prefix, directly in
            // the download folder.
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, "setup.exe")));
            Assert.Equal(5000, new FileInfo(Path.Combine(folder, "data.cab")).Length);
            Assert.Equal("Hidden", card.visibility);
            // progress events may come late: outside WPF they run on the thread pool
            WaitFor(() => card.Progress == 100);
        }

        [Fact]
        public void CancelStopsTheTransferAndDropsThePartialFile()
        {
            site.Files["/software/editor/setup.exe"] = new byte[100 * 1024];
            site.Slow.Add("/software/editor/setup.exe");

            card.DownloadCommand.Execute(card);
            WaitFor(() => card.Progress > 0);
            // This second Execute arrives while the slow transfer is still running, and the test
            // expects it to cancel that transfer.
            card.DownloadCommand.Execute(card);
            WaitFor(() => card.dButtonName == "Download");

            Assert.False(File.Exists(Path.Combine(folder, "setup.exe")));
            Assert.False(card.cancel);
        }

        [Fact]
        public void FileMissingOnTheSiteResetsTheCard()
        {
            // Only the first file is served, so the request for data.cab gets a 404 and the
            // failure path resets the card after setup.exe has already been saved.
            site.Files["/software/editor/setup.exe"] = new byte[] { 1, 2, 3 };

            card.DownloadCommand.Execute(card);
            WaitFor(() => card.dButtonName == "Download");

            Assert.Equal("Hidden", card.visibility);
            Assert.False(File.Exists(Path.Combine(folder, "data.cab")));
        }

        [Fact]
        public void PackageWithoutStartUpFileStillDownloads()
        {
            File.WriteAllLines(DMData._sIniFileFullName, File.ReadAllLines(DMData._sIniFileFullName).Where(line => !line.StartsWith("StartUpFile")));
            DMData.IniFileRead();
            Card editor = new MaschinenViewModel().Items.Single();
            site.Files["/software/editor/setup.exe"] = new byte[] { 1, 2, 3 };
            site.Files["/software/editor/data.cab"] = new byte[] { 4 };

            editor.DownloadCommand.Execute(editor);
            WaitFor(() => editor.dButtonName == "Installieren");
        }

        public override void Dispose()
        {
            site.Dispose();
            base.Dispose();
        }
    }
}
