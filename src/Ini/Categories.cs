/*
 * Holds the parsed categories as a list and finds one by exact name, returning the first match or
 * null when none matches.
 */
using System.Collections.Generic;

namespace GalsaTra.Ini
{
    public class Categories : List<Category>
    {
        public Category FindByName(string name)
        {
            foreach (Category item in this)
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
