/*
 * Command that opens the settings view for a card. It stores the card's program name in
 * MainWindowModel.instance.actualSettings and then switches the current view to Settings. The
 * parameter must be a Card, and CanExecute is always true.
 */
namespace GalsaTra.Models
{
    using GalsaTra.Handlers;
    using GalsaTra.ViewModel;
    using System;
    using System.Windows.Input;

    public class ChangePresets : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) { return true; }



        public void Execute(object parameter)
        {
            Card data = (Card)parameter;
            MainWindowModel.instance.actualSettings = data.ProgrammName;
           MainWindowModel.instance.ChangeWindow(MainWindowModel.ViewNames.Settings);

        }
    }
   
}
