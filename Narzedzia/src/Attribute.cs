using System;

namespace Narzedzia
{
    /// <summary>
    /// One attribute of an HTML tag: its name, value (null when written without "=") and the quote
    /// it was written in ('\0' for none).
    /// </summary>
    public class Attribute : ICloneable
    {
        public string Name;
        public string Value;
        public char Delim;

        public Attribute(string p_strName, string p_strValue, char p_chDelim)
        {
            Name = p_strName;
            Value = p_strValue;
            Delim = p_chDelim;
        }

        public object Clone()
        {
            return new Attribute(Name, Value, Delim);
        }
    }
}
