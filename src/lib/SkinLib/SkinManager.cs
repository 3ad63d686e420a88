/*
 * Colours a control from the root element of an XML file beside the assembly, which is loaded once
 * and cached for later calls.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace SkinLib
{
    /// <summary>
    /// Gives controls the colours of the skin in skin.xml beside the library.
    /// </summary>
    public static class SkinManager
    {
        public const string SkinFile = "skin.xml";

        private static XmlElement skin;

        /// <summary>
        /// Only the control's properties change; the ref parameter is never reassigned.
        /// </summary>
        public static void Reskin( ref Control control )
        {
            if ( skin == null )
            {
                XmlDocument doc = new XmlDocument();
                doc.Load( Path.Combine( Path.GetDirectoryName( new System.Uri( typeof( SkinManager ).Assembly.CodeBase ).LocalPath ), SkinFile ) );
                skin = doc.DocumentElement;
            }
            // Both attributes hold HTML colour text such as #RRGGBB.
            control.BackColor = ColorTranslator.FromHtml( skin.GetAttribute( "BackColor" ) );
            control.ForeColor = ColorTranslator.FromHtml( skin.GetAttribute( "ForeColor" ) );
        }
    }
}
