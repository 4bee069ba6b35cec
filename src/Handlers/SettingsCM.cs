namespace GalsaTra.Handlers
{
    using GalsaTra.ViewModel;
    using System;
    using System.Windows.Input;

    // Sets the settings screen's folder to the user's own folder.
    public class SettingsCM : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) { return true; }

        public void Execute(object parameter)
        {
            ((SettingViewModel)parameter).Path = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        }
    }
}
