/*
 * Checks ResourceHelper's lookups: GetBitmap finds an image by its short file name, GetBitmap2 by
 * the full name with the HAL9000 prefix, and GetStream gives null for an unknown name. It also
 * checks that a shown FormAbout holds a 120×42 logo.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

// The tests share played.wav, the stand-in's speaker, and one display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HAL9000.Tests
{
    public class ResourceHelperTests
    {
        [Fact]
        public void ImageIsFoundByShortAndFullNameAndMissingNameGivesNull()
        {
            Assert.Equal(200, ResourceHelper.GetBitmap("hal9000.png").Width);
            Assert.Equal(200, ResourceHelper.GetBitmap2("HAL9000.hal9000.png").Width);
            Assert.Null(ResourceHelper.GetStream("HAL9000.missing.wav"));
        }

        [Fact]
        public void ShownAboutHoldsItsLogo()
        {
            using (FormAbout about = new FormAbout())
            {
                // Shows the form before its logo is read, so any setup that runs when the form is
                // shown has filled the image.
                about.Show();
                PictureBox logo = (PictureBox)FormMainTests.Field(typeof(FormAbout), "pictureBoxLogo").GetValue(about);
                Assert.Equal(new Size(120, 42), logo.Image.Size);
            }
        }
    }
}
