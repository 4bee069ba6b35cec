/*
 * Declares no members, so an instance carries no state of its own.
 */
namespace GalsaTra.Ini
{
    public class DialogData
    {
    }
}
