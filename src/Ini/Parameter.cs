/*
 * A named catalogue parameter: the name is given at construction, and the value is assigned
 * afterwards, as DMScanner does.
 */
namespace GalsaTra.Ini
{
    public class Parameter
    {
        public string name;
        public string value;

        public Parameter(string name)
        {
            this.name = name;
        }
    }
}
