namespace GalsaTra.Handlers
{
    // The main window's link to a screen.
    public class MainCM : WelcomeCM
    {
    }
}
