/*
 * Copies the settings screen's folder into the main window model and writes the configuration
 * file. It then returns to the category screen the user came from: the event planning screen if
 * the current category's name ends with the Eventplanung view name, otherwise Maschinenbau.
 */
namespace GalsaTra.Handlers
{
    using GalsaTra.Ini;
    using GalsaTra.ViewModel;
    using System;
    using System.Windows.Input;

    // Saves the settings screen and goes back to the screen of the current category.
    public class SpeichernCM : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) { return true; }

        public void Execute(object parameter)
        {
            MainWindowModel.instance.Path = ((SettingViewModel)parameter).Path;
            DMData.ConfigFileWrite();
            bool eventplanung = MainWindowModel.instance.actualCategory.EndsWith(nameof(MainWindowModel.ViewNames.Eventplanung));
            MainWindowModel.instance.ChangeWindow(eventplanung ? MainWindowModel.ViewNames.Eventplanung : MainWindowModel.ViewNames.Maschinenbau);
        }
    }
}
