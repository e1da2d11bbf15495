/*
 * Tests text recognition by drawing a known line of three words on a bitmap. Each test asserts
 * that the words come back in reading order, once through the bitmap's RecognizeStrings extension
 * and once through a new OcrEngine.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Horizon.Searching;
using Xunit;

namespace Horizon.Tests
{
    public class OcrTests
    {
        private static Bitmap DrawWords()
        {
            var bitmap = new Bitmap(600, 120);
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 36))
            {
                // A new Bitmap starts transparent, so the background is cleared to white to give
                // the black text plain contrast for the recognizer.
                graphics.Clear(Color.White);
                graphics.DrawString("HELLO HORIZON WORLD", font, Brushes.Black, 10, 25);
            }
            return bitmap;
        }

        private static async Task<List<string>> Collect(IAsyncEnumerable<string> words)
        {
            var list = new List<string>();
            // Drains the async sequence into a list so that Assert.Equal can compare all the words
            // and their order.
            await foreach (var word in words)
                list.Add(word);
            return list;
        }

        [Fact]
        public async Task EnglishRecognizeStringsYieldsTheWords()
        {
            using (var bitmap = DrawWords())
                Assert.Equal(new[] { "HELLO", "HORIZON", "WORLD" }, await Collect(bitmap.RecognizeStrings(CancellationToken.None)));
        }

        [Fact]
        public async Task OcrEngineWithEveryInstalledLanguageYieldsTheWords()
        {
            using (var bitmap = DrawWords())
                Assert.Equal(new[] { "HELLO", "HORIZON", "WORLD" }, await Collect(new OcrEngine().RecognizeStrings(bitmap, CancellationToken.None)));
        }
    }
}
