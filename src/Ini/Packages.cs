/*
 * A list of packages with a lookup that returns the first package whose name matches exactly, or
 * null if none does.
 */
namespace GalsaTra.Ini
{
    using System.Collections.Generic;

    public class Packages : List<Package>
    {
        public Package FindByName(string name)
        {
            foreach (Package item in this)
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
