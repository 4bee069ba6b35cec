/*
 * Checks the program start and the category screens. Constructing MainWindowModel fetches the
 * catalogue from the site, makes itself the instance with the program folder as download folder,
 * and applies saved module choices. A category screen shows one card per package of its own
 * category. The assembly's compiled views must carry exactly the expected resource names.
 */
namespace GalsaTra.Tests
{
    using GalsaTra.Ini;
    using GalsaTra.ViewModel;
    using System.Collections;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Text;
    using Xunit;

    public class StartTests : ProgramTest
    {
        [Fact]
        public void StartDownloadsTheCatalogueAndKeepsSavedChoices()
        {
            // One category without a screen of its own, so that the constructor shows none.
            using (var site = new TestSite())
            {
                // The site serves the catalogue at the base address plus /GalsaTra/ and the
                // catalogue file's name. No local copy exists beforehand, so the later File.Exists
                // check shows that it was downloaded.
                site.Files["/GalsaTra/" + CatalogueFile] = Encoding.ASCII.GetBytes(@"[Category:Tools]
Package1=Editor
[Package:Editor]
Module1=Help,Online help,1
");
                // The saved configuration sets Help to 0 against the catalogue's default of 1, so
                // a false defaultSelected proves that the saved choice is applied after the
                // download.
                File.WriteAllText(Path.Combine(folder, DMData._CONFIG_FILE_NAME), "[Package:Editor]\r\nHelp=0\r\n");
                DMData.siteData.baseURL = site.Url;

                var main = new MainWindowModel();

                Assert.Same(main, MainWindowModel.instance);
                Assert.Equal(folder, main.Path);
                Assert.True(File.Exists(DMData._sIniFileFullName));
                Module help = DMData.categories.FindByName("Tools").packages.FindByName("Editor").modules.Single();
                Assert.False(help.defaultSelected);
            }
        }

        [Fact]
        public void CategoryScreenShowsACardPerPackage()
        {
            string maschinenbau = CategoryOf(typeof(MaschinenViewModel));
            // A different category with its own package comes first, so the screen must pick its
            // category by name instead of taking the first one.
            WriteCatalogue($@"[Category:{CategoryOf(typeof(EventViewModel))}]
Package1=Planner
[Category:{maschinenbau}]
Package1=Editor
Package2=Viewer
[Package:Editor]
Version=3.4
[Package:Viewer]
Version=1.0
");
            DMData.IniFileRead();
            MainWindowModel main = StartedProgram();

            var screen = new MaschinenViewModel();

            Assert.Equal(new[] { "Editor 3.4", "Viewer 1.0" }, screen.Items.Select(card => card.ProgrammName + " " + card.Version));
            Assert.Equal(maschinenbau, main.actualCategory);
            Assert.Equal(folder, screen.Path);
        }

        [Fact]
        public void EveryScreenIsCompiledUnderTheNameItsClassLoads()
        {
            // Resource names are lower-case and sorted before comparing, so any view that is added
            // or renamed must also be added to this list.
            var resources = new ResourceReader(typeof(DMData).Assembly.GetManifestResourceStream("GalsaTra.g.resources"));
            Assert.Equal(
                new[] { "app.baml", "views/eventview.baml", "views/mainwindow.baml", "views/maschinenview.baml", "views/settingsview.baml", "views/start.baml", "views/welcomeview.baml" },
                resources.Cast<DictionaryEntry>().Select(entry => (string)entry.Key).OrderBy(name => name));
        }
    }
}
