/*
 * A list of Parameter objects under its own type name; it adds no members of its own.
 */
using System.Collections.Generic;

namespace GalsaTra.Ini
{
    public class Parameters : List<Parameter>
    {
    }
}
