/*
 * A list of modules with a lookup that returns the first module whose name matches exactly, or
 * null if none does.
 */
using System.Collections.Generic;

namespace GalsaTra.Ini
{
    public class Modules : List<Module>
    {
        public Module FindByName(string name)
        {
            foreach (Module item in this)
            {
                if (item.name == name)
                {
                    return item;
                }
            }

            return null;
        }

    }
}
