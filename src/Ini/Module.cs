/*
 * Holds one module's name and message plus two selection flags; DMData saves and loads
 * defaultSelected in the config file.
 */
namespace GalsaTra.Ini
{
    public class Module
    {
        public string name;
        public string message;
        public bool defaultSelected;
        public bool currentSelected;

        //　コンストラクタ
        public Module(string name)
        {
            this.name = name;
        }
    }
}
