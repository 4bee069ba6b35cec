/*
 * A command that is always executable; running it shuts the whole WPF application down, and its
 * parameter is ignored.
 */
namespace GalsaTra.Handlers
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    public class ExitCM : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) { return true; }

        public void Execute(object parameter)
        {
            Application.Current.Shutdown();
        }
    }
}
