/*
 * View model for the welcome view; it exposes only a WelcomeCM command for the view to bind.
 */
namespace GalsaTra.ViewModel
{
    using GalsaTra.Handlers;
    using System.Windows.Input;

    public class WelcomeViewModel
    {


        public ICommand ChangeCommand { get; set; } = new WelcomeCM();
        public WelcomeViewModel()
        {

        }
    }
}
