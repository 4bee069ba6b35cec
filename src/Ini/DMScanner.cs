/*
 * Splits a catalogue value at commas once, then builds a Module or Parameter from the trimmed
 * fields by position.
 */
namespace GalsaTra.Ini
{
    // Reads the comma separated fields of a ModuleN or ParameterN value.
    public class DMScanner
    {
        private readonly string[] fields;

        public DMScanner(string text)
        {
            fields = text.Split(',');
        }

        // name,message,default (1 = selected)
        public bool ScanModule(out Module module)
        {
            module = null;
            if (Field(0) == "")
            {
                return false;
            }

            module = new Module(Field(0));
            module.message = Field(1);
            // Only exactly "1" after trimming selects the module; "0", any other text or a missing
            // field leave it unselected.
            module.defaultSelected = Field(2) == "1";
            return true;
        }

        // name,value
        public bool ScanParameter(out Parameter parameter)
        {
            parameter = null;
            if (Field(0) == "")
            {
                return false;
            }

            parameter = new Parameter(Field(0));
            parameter.value = Field(1);
            return true;
        }

        /// <summary>
        /// Missing trailing fields read as empty strings, so "Help" alone gives an empty message. A
        /// blank first field makes both Scan methods return false with a null result.
        /// </summary>
        private string Field(int index)
        {
            return index < fields.Length ? fields[index].Trim() : "";
        }
    }
}
