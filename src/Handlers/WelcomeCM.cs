/*
 * Parses the parameter's text into a MainWindowModel.ViewNames value and asks the main window
 * model to show that screen. Text that names no value makes Enum.Parse throw, and a null parameter
 * fails on ToString.
 */
namespace GalsaTra.Handlers
{
    using GalsaTra.ViewModel;
    using System;
    using System.Windows.Input;

    // Its parameter names the screen to show (a MainWindowModel.ViewNames value).
    public class WelcomeCM : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) { return true; }

        public void Execute(object parameter)
        {
            var view = (MainWindowModel.ViewNames)Enum.Parse(typeof(MainWindowModel.ViewNames), parameter.ToString());
            MainWindowModel.instance.ChangeWindow(view);
        }
    }
}
