/*
 * A script variable's name and value, saved by MessagePack under the field names.
 */
using MessagePack;

namespace Tomate
{
    /// <summary>A script variable: name and value.</summary>
    [MessagePackObject(true)]
    public class Variable
    {
        public string key;
        public string value;

        public Variable() { }

        public Variable(string key, string value)
        {
            this.key = key;
            this.value = value;
        }
    }
}
