/*
 * Stores one parsed HTML tag: Name holds the tag name and List holds the attributes in the order
 * they were added. The indexer returns null for any index outside 0 to Count-1, so callers can
 * walk it until they get null.
 */
using System.Collections.Generic;

namespace Narzedzia
{
    /// <summary>
    /// An HTML tag: its name and attributes.
    /// </summary>
    public class AttributeList
    {
        protected string m_tag = "";
        private readonly List<Attribute> m_lstAtrybuty = new List<Attribute>();

        public string Name
        {
            get { return m_tag; }
            set { m_tag = value; }
        }

        public List<Attribute> List
        {
            get { return m_lstAtrybuty; }
        }

        /// <summary>
        /// Null past the last attribute.
        /// </summary>
        public Attribute this[int p_iIndeks]
        {
            get { return p_iIndeks >= 0 && p_iIndeks < m_lstAtrybuty.Count ? m_lstAtrybuty[p_iIndeks] : null; }
        }

        public void Add(Attribute p_atrybut)
        {
            m_lstAtrybuty.Add(p_atrybut);
        }

        public void Clear()
        {
            m_lstAtrybuty.Clear();
        }
    }
}
