/*
 * Checks catalogue reading. IniFileRead turns category and package sections into categories that
 * hold their packages in PackageN order, each with its files, modules and parameters, and it takes
 * the base address from [Site]. Without a catalogue file, reading fails and leaves no categories.
 * DMScanner refuses blank names and fills missing fields with defaults.
 */
namespace GalsaTra.Tests
{
    using GalsaTra.Ini;
    using System.Linq;
    using Xunit;

    public class CatalogueTests : ProgramTest
    {
        [Fact]
        public void IniFileReadReadsCategoriesPackagesAndSite()
        {
            // Package names contain spaces and brackets, and the module and parameter fields have
            // spaces around them. This checks that section names match as a whole and that field
            // values are trimmed.
            WriteCatalogue(@"[Site]
baseURL=http://localhost/software
[Category:Tools]
Version=2.0
Package1=Editor
Package2=Viewer (64 bit)
[Category:Games]
Version=1.1
Package1=Chess
[Package:Editor]
Version=3.4
StartUpFile=editor/setup.exe
File1=editor/setup.exe
File2=editor/data.cab
Module1=Help, Online help ,1
Module2=Samples,,0
Parameter1=lang, de
[Package:Viewer (64 bit)]
Version=1.0
[Package:Chess]
Version=0.9
");
            Assert.True(DMData.IniFileRead());

            // Categories and packages must come out in the order the file lists them, with Version
            // compared as text.
            Assert.Equal(new[] { "Tools 2.0", "Games 1.1" }, DMData.categories.Select(c => c.name + " " + c.version));
            Assert.Equal(new[] { "Editor 3.4", "Viewer (64 bit) 1.0" }, DMData.categories[0].packages.Select(p => p.name + " " + p.version));
            Assert.Equal("Chess 0.9", DMData.categories[1].packages.Single().name + " " + DMData.categories[1].packages.Single().version);
            Package editor = DMData.categories.FindByName("Tools").packages.FindByName("Editor");
            Assert.Equal("editor/setup.exe", editor.startupFile);
            Assert.Equal(new[] { "editor/setup.exe", "editor/data.cab" }, editor.files);
            Assert.Equal(new[] { "Help|Online help|True", "Samples||False" }, editor.modules.Select(m => m.name + "|" + m.message + "|" + m.defaultSelected));
            Assert.Equal("lang=de", editor.parameters.Single().name + "=" + editor.parameters.Single().value);
            Assert.Equal("http://localhost/software", DMData.siteData.baseURL);
        }

        [Fact]
        public void IniFileReadWithoutCatalogueFails()
        {
            Assert.False(DMData.IniFileRead());
            Assert.Empty(DMData.categories);
        }

        [Fact]
        public void ScannerRefusesAnEmptyNameAndDefaultsTheRest()
        {
            // A name made only of blanks counts as empty, because the fields are trimmed before
            // the check.
            Assert.False(new DMScanner(" ,Online help,1").ScanModule(out Module missing));
            Assert.Null(missing);
            Assert.False(new DMScanner(",de").ScanParameter(out Parameter none));
            Assert.Null(none);

            Assert.True(new DMScanner("Help").ScanModule(out Module bare));
            Assert.Equal("", bare.message);
            Assert.False(bare.defaultSelected);
        }
    }
}
