/*
 * Declares a callback type that takes a colour and a line of text.
 */
using System.Drawing;

namespace MiscLib.FileLogs
{
    public delegate void Delegate_FLog_ColorLog( Color color, string text );
}
