using System.Collections.Generic;

namespace Narzedzia
{
    /// <summary>
    /// Klasa  do wyciagania elementow HTML
    /// </summary>
    public class HTMLParser
    {
       
        
        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        public HTMLParser()
        {

        }

        /// <summary>
        /// Metoda zwraca liste atrybutow znacznikow strony
        /// </summary>
        public List<AttributeList> ListaAtrybutow(string page)
        {
            // Returns one AttributeList per tag found in page, closing tags and comments included.
            // Text between tags is read and dropped.
            ParseHTML parser = new ParseHTML();

            parser.Source = page;

            char ch;

            AttributeList attlist;
            List<AttributeList> lstatrybutow = new List<AttributeList>();

            while (!parser.Eof())
            {
                ch = parser.Parse();
                // Parse returns zero only after it has consumed a whole tag. GetTag then copies
                // that tag out.
                if (ch == 0)
                {
                    attlist = (AttributeList)parser.GetTag();
                    lstatrybutow.Add(attlist);
                }

            }//while end
            return lstatrybutow;
        }
    }//class end    

}//namespace end
