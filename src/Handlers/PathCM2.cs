namespace GalsaTra.Handlers
{
    // The download folder of the event planning screen.
    public class PathCM2 : PathCM
    {
    }
}
