/*
 * Checks that a module choice saved with ConfigFileWrite survives a later catalogue reload. After
 * IniFileRead restores the catalogue defaults, ConfigFileRead puts back the saved unselected Help.
 * Manual, a module added to the catalogue since the save, keeps its catalogue default.
 */
namespace GalsaTra.Tests
{
    using GalsaTra.Ini;
    using Xunit;

    public class SettingsTests : ProgramTest
    {
        private const string Catalogue = @"[Category:Tools]
Package1=Editor
[Package:Editor]
Module1=Help,Online help,1
";

        private static Modules EditorModules()
        {
            return DMData.categories.FindByName("Tools").packages.FindByName("Editor").modules;
        }

        [Fact]
        public void SavedChoicesReplaceTheCatalogueDefaults()
        {
            WriteCatalogue(Catalogue);
            DMData.IniFileRead();
            EditorModules().FindByName("Help").defaultSelected = false;
            DMData.ConfigFileWrite();

            WriteCatalogue(Catalogue + "Module3=Manual,,1\r\n");
            DMData.IniFileRead();
            DMData.ConfigFileRead();

            Assert.False(EditorModules().FindByName("Help").defaultSelected);
            Assert.True(EditorModules().FindByName("Manual").defaultSelected);
        }
    }
}
