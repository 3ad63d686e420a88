/*
 * Tests that the progress form shows its texts and colours and ignores Close until CanClose is
 * set.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace UpdateLib.Tests
{
    public class UpdateProgressFormTests
    {
        [Fact]
        public void ShowsLanguageTextsWithFiguresInSkinColoursAndStaysOpenUntilItCanClose()
        {
            using ( UpdateProgressForm form = new UpdateProgressForm() )
            {
                form.Show();
                form.TotalFiles = 3;
                // CurrentFile counts from zero, so 1 of 3 appears as file 2, and 50 of 200 bytes
                // appears as 25 %.
                form.CurrentFile = 1;
                form.BytesTotal = 200;
                form.BytesRead = 50;

                Control panel = form.Controls["updateBackground"];
                Assert.Equal( "Downloading file 2 of 3", panel.Controls["stageDescription"].Text );
                Assert.Equal( "Downloaded 25 %", panel.Controls["currentProgress"].Text );
                Assert.Equal( ColorTranslator.FromHtml( "#E8ECF2" ), panel.Controls["currentProgress"].BackColor );

                // While CanClose is false, Close leaves the form visible; once CanClose is true,
                // the form closes.
                form.Close();
                Assert.True( form.Visible );

                form.CanClose = true;
                form.Close();
                Assert.False( form.Visible );
            }
        }
    }
}
