/*
 * Maps interface keys to texts from an XML file beside the assembly, parsed once into a cached
 * dictionary; a missing key returns itself.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace CoreLib
{
    /// <summary>
    /// The texts of the user interface, read from language.xml beside the library.
    /// </summary>
    public static class LanguageDb
    {
        public const string LanguageFile = "language.xml";

        private static Dictionary<string, string> elements;

        public static string GetElement( string key )
        {
            if ( elements == null )
            {
                Dictionary<string, string> loaded = new Dictionary<string, string>();
                XmlDocument doc = new XmlDocument();
                doc.Load( Path.Combine( Path.GetDirectoryName( new System.Uri( typeof( LanguageDb ).Assembly.CodeBase ).LocalPath ), LanguageFile ) );
                foreach ( XmlElement e in doc.GetElementsByTagName( "element" ) )
                    loaded[e.GetAttribute( "key" )] = e.InnerText;
                // Assigned only after parsing succeeds, so a failed load leaves it null and the
                // next call retries.
                elements = loaded;
            }
            string text;
            return elements.TryGetValue( key, out text ) ? text : key;
        }
    }
}
