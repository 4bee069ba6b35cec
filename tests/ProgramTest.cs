namespace GalsaTra.Tests
{
    using GalsaTra.Ini;
    using GalsaTra.ViewModel;
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection.Emit;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Threading;
    using Xunit;

    // Runs each test in a folder of its own that stands for the program's folder, with the
    // catalogue file in it.
    public abstract class ProgramTest : IDisposable
    {
        protected readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        protected ProgramTest()
        {
            Directory.CreateDirectory(folder);
            DMData._programPath = folder;
            DMData._sIniFileFullName = Path.Combine(folder, "GalsaTra.ini");
            DMData.siteData = new SiteData();
        }

        protected static string CatalogueFile => Path.GetFileName(DMData._sIniFileFullName);

        protected void WriteCatalogue(string text)
        {
            File.WriteAllText(DMData._sIniFileFullName, text, Encoding.GetEncoding("ISO-8859-1"));
        }

        // MainWindowModel's constructor shows the first screen through ChangeWindow, which Mono
        // cannot compile (SettingViewModel holds WPF controls), so the tests of a category screen
        // make the program's instance without it, with the program's folder as download folder.
        protected MainWindowModel StartedProgram()
        {
            var main = (MainWindowModel)FormatterServices.GetUninitializedObject(typeof(MainWindowModel));
            main.Path = folder;
            MainWindowModel.instance = main;
            return main;
        }

        // The name of the category that a screen's view model shows, read from its constructor's
        // code so that the tests follow the view model instead of repeating the name.
        protected static string CategoryOf(Type viewModel)
        {
            byte[] il = viewModel.GetConstructor(Type.EmptyTypes).GetMethodBody().GetILAsByteArray();
            int at = Enumerable.Range(0, il.Length - 4).First(i => il[i] == OpCodes.Ldstr.Value && il[i + 4] == 0x70);
            return viewModel.Module.ResolveString(BitConverter.ToInt32(il, at + 1));
        }

        protected static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        public virtual void Dispose()
        {
            Directory.Delete(folder, true);
        }
    }
}
