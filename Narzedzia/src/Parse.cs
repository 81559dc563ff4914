/*
 * A character cursor over Source, with helpers that read one tag attribute into ParseName,
 * ParseValue and ParseDelim. AddAttribute then stores those three in the inherited attribute list.
 * Reads never go past the end, because GetCurrentChar returns '\0' there and every loop checks
 * Eof. ParseAttributeName and ParseAttributeValue append rather than assign, so the caller clears
 * ParseName and ParseValue, and sets ParseDelim, before each attribute.
 */
namespace Narzedzia
{
    /// <summary>
    /// Reading of HTML source character by character, and of one attribute (name, "=", value in
    /// optional quotes) of a tag; ParseHTML reads whole tags with it.
    /// </summary>
    public class Parse : AttributeList
    {
        private string m_strSource = "";
        private int m_iPozycja;

        protected string ParseName = "";
        protected string ParseValue = "";
        protected char ParseDelim = '\0';

        public string Source
        {
            get { return m_strSource; }
            // Null becomes "", so Eof and GetCurrentChar need no null check. The cursor rewinds to
            // the start.
            set { m_strSource = value ?? ""; m_iPozycja = 0; }
        }

        public bool Eof()
        {
            return m_iPozycja >= m_strSource.Length;
        }

        public static bool IsWhiteSpace(char p_ch)
        {
            return char.IsWhiteSpace(p_ch);
        }

        /// <summary>
        /// '\0' past the end of the source.
        /// </summary>
        protected char GetCurrentChar(int p_iPrzesuniecie)
        {
            int i = m_iPozycja + p_iPrzesuniecie;
            return i < m_strSource.Length ? m_strSource[i] : '\0';
        }

        protected char GetCurrentChar()
        {
            return GetCurrentChar(0);
        }

        protected void Advance()
        {
            m_iPozycja++;
        }

        protected char AdvanceCurrentChar()
        {
            char ch = GetCurrentChar();
            Advance();
            return ch;
        }

        protected void EatWhiteSpace()
        {
            while (!Eof() && IsWhiteSpace(GetCurrentChar()))
                Advance();
        }

        protected void ParseAttributeName()
        {
            EatWhiteSpace();
            // A name stops at whitespace, '=' or '>', so in "width=10>" reading stops at '='. The
            // whitespace skipped after it lets ParseAttributeValue find '=' even in "width = 10".
            while (!Eof() && !IsWhiteSpace(GetCurrentChar()) && GetCurrentChar() != '=' && GetCurrentChar() != '>')
                ParseName += AdvanceCurrentChar();
            EatWhiteSpace();
        }

        /// <summary>
        /// Without "=" ParseValue stays as the caller set it.
        /// </summary>
        protected void ParseAttributeValue()
        {
            if (GetCurrentChar() != '=')
                return;
            Advance();
            EatWhiteSpace();
            // For a quoted value the quote becomes ParseDelim and the text up to the matching
            // quote is read, so the other quote kind stays inside, as in "it's". Advance then
            // steps past the closing quote.
            if (GetCurrentChar() == '"' || GetCurrentChar() == '\'')
            {
                ParseDelim = AdvanceCurrentChar();
                while (!Eof() && GetCurrentChar() != ParseDelim)
                    ParseValue += AdvanceCurrentChar();
                Advance();
            }
            else
                while (!Eof() && !IsWhiteSpace(GetCurrentChar()) && GetCurrentChar() != '>')
                    ParseValue += AdvanceCurrentChar();
            // Leaves the cursor on the next attribute name or on '>'.
            EatWhiteSpace();
        }

        protected void AddAttribute()
        {
            Add(new Attribute(ParseName, ParseValue, ParseDelim));
        }
    }
}
