using System;
using System.Collections.Generic;

namespace Narzedzia
{    
    public class ParseHTML : Parse
    {
        /// <summary>
        /// Each attribute is cloned, so the result shares no Attribute objects with the parser,
        /// which clears and refills its list for every tag.
        /// </summary>
        public AttributeList GetTag()
        {
            AttributeList al = new AttributeList();

            al.Name = m_tag;
            foreach (Attribute a in List)
            {
                al.Add((Attribute)a.Clone());
            }

            return al;
            
        }
        
        /// <summary>
        /// Rebuilds the tag text from the current name and attributes. The loop ends at the first
        /// index where the indexer yields null.
        /// </summary>
        public string BuildTag()
        {
            string sTag = "<";

            // Add the tag id
            sTag = sTag + m_tag;

            // Add the attributes
            for (int i = 0; this[i] != null; ++i)
            {
                sTag = sTag + " ";

                // An attribute without a value is written as its name alone, wrapped in its
                // delimiter if one was recorded.
                if( this[i].Value == null )
                {
                    if( this[i].Delim != '\0' )
                        sTag = sTag + this[i].Delim;

                    sTag = sTag + this[i].Name;

                    if( this[i].Delim != '\0' ) 
                        sTag = sTag + this[i].Delim;
                }
                else
                {                        
                    sTag = sTag + this[i].Name;

                    if (this[i].Value != null)
                    {
                        sTag = sTag + "=";

                        if( this[i].Delim != '\0' )
                            sTag = sTag + this[i].Delim;

                        sTag = sTag + this[i].Value;

                        if( this[i].Delim != '\0' ) 
                            sTag = sTag + this[i].Delim;
                    }
                }
            }

            sTag = sTag + ">";

            return sTag;
        }

        /// <summary>
        /// Reads from just after "&lt;" up to and including the closing "&gt;", filling m_tag and
        /// the attribute list.
        /// </summary>
        protected void ParseTag()
        {
            m_tag = "";
            Clear();

            // For a comment, m_tag keeps "!--" and the text without carriage returns, and then
            // gets "--" appended. The three Advance calls skip the "-->".
            if( GetCurrentChar() == '!' &&
                GetCurrentChar(1) == '-' &&
                GetCurrentChar(2) == '-' )
            {
                while( !Eof() )
                {
                    if( GetCurrentChar() == '-' &&
                        GetCurrentChar(1) == '-' &&
                        GetCurrentChar(2) == '>' )
                        break;
                    else if( GetCurrentChar() != '\r' )
                        m_tag = m_tag + GetCurrentChar();
                    Advance();
                }

                m_tag = m_tag + "--";
                Advance(); // -
                Advance(); // -
                Advance(); // >
                
                ParseDelim = '\0';

                return;
            }

            // The tag name runs to the first whitespace or ">", so a closing tag keeps its leading
            // slash.
            while( !Eof() )
            {
                if( Narzedzia.Parse.IsWhiteSpace( GetCurrentChar() ) || 
                    GetCurrentChar() == '>' )
                    break;

                m_tag = m_tag + GetCurrentChar();
                Advance();
            }

            EatWhiteSpace();

            while( !Eof() && GetCurrentChar() != '>' )
            {
                ParseName  = "";
                ParseValue = "";
                ParseDelim = '\0';

                ParseAttributeName();

                // An attribute name followed directly by ">" is stored without reading a value.
                if( GetCurrentChar() == '>' )
                {
                    AddAttribute();

                    break;
                }

                ParseAttributeValue();

                AddAttribute();
            }

            // Consumes the ">" so the next Parse call starts after the tag.
            Advance();
        }

        /// <summary>
        /// Parses the stream of source text to determine if the next character is
        /// part of a <completetag> or a single text character. The <completetag> is
        /// loaded into the token attribute list for
        /// later retrieval.
        /// </summary>
        /// <returns>Character - This routine will either return a single source  
        /// data text character if that is all there is to parse. If it finds a 
        /// attribute tag such as "<A HREF=\"/title\">" then it will parse 
        /// the text into the Attribute list and return a binary zero.</returns>
        public new char Parse()
        {
            // A "<" opens a tag only when followed by a letter, "!" or "/". Otherwise the "<" has
            // already been passed, and the following character is handled as text.
            if( GetCurrentChar() == '<' )
            {
                Advance();

                char ch = Char.ToUpper( GetCurrentChar() );

                if( (ch >= 'A' && ch <= 'Z') || ch == '!' || ch =='/' )
                {
                    ParseTag();
                    return '\0';
                }
                else
                {
                    return AdvanceCurrentChar();
                }
            }
            else
                return AdvanceCurrentChar();
        }
    }
}
