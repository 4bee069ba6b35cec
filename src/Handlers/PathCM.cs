/*
 * Lets the user pick a folder in a Windows Forms folder dialog that opens at the parameter's
 * current Path. That property is reached through reflection, so any object with a writable string
 * Path property works. On OK the choice is written both to that object and to the main window
 * model.
 */
namespace GalsaTra.Handlers
{
    using GalsaTra.ViewModel;
    using System;
    using System.Windows.Forms;
    using System.Windows.Input;

    // Chooses the download folder; its parameter is a category screen's view model.
    public class PathCM : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) { return true; }

        public void Execute(object parameter)
        {
            var path = parameter.GetType().GetProperty(nameof(MaschinenViewModel.Path));
            using (var dialog = new FolderBrowserDialog { SelectedPath = (string)path.GetValue(parameter) })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    path.SetValue(parameter, dialog.SelectedPath);
                    MainWindowModel.instance.Path = dialog.SelectedPath;
                }
            }
        }
    }
}
