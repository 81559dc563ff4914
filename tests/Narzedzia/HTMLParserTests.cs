/*
 * Checks that ListaAtrybutow turns markup into one AttributeList per tag. Closing tags keep their
 * slash, a comment keeps its whole inner text, and a final tag with no closing bracket is still
 * listed.
 */
using System.Collections.Generic;
using Narzedzia;
using Xunit;

namespace Tests.Narzedzia
{
    public class HTMLParserTests
    {
        [Fact]
        public void ListaAtrybutow_ZnacznikiIAtrybuty()
        {
            List<AttributeList> lista = new HTMLParser().ListaAtrybutow("<html><a href=\"/x y\" class=k disabled>tekst</a><!-- uwaga --><img src='p.png'");
            Assert.Equal(new[] { "html", "a", "/a", "!-- uwaga --", "img" }, lista.ConvertAll(t => t.Name).ToArray());
            Assert.Equal("/x y", lista[1][0].Value);
            Assert.Equal('"', lista[1][0].Delim);
            Assert.Equal("k", lista[1][1].Value);
            Assert.Equal("disabled", lista[1][2].Name);
            // An attribute with no "=" keeps its name and gets an empty value.
            Assert.Equal("", lista[1][2].Value);
            Assert.Equal("p.png", lista[4][0].Value);
        }
    }
}
