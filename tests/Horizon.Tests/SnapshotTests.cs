/*
 * Checks that a Snapshot survives an XmlSerializer round trip with its colour, picture pixels,
 * time string and data intact. The test runs under a current culture that writes dates day before
 * month.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using Horizon.Snapshots;
using Xunit;

namespace Horizon.Tests
{
    public class SnapshotTests
    {
        [Fact]
        public void XmlRoundTripKeepsColourPictureAndTime()
        {
            // Day before month: the time written must still read back as the same time.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The original culture is restored in finally, so later tests on this thread keep it.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var shot = new Bitmap(2, 2);
                shot.SetPixel(1, 0, Color.Red);
                var snapshot = new Snapshot("a.txt", "/tmp/a.txt", "2026-12-14T10:20:30", "ABC", Color.FromArgb(255, 10, 20, 30), shot, "note", new byte[] { 1, 2 });

                var serializer = new XmlSerializer(typeof(Snapshot));
                var writer = new StringWriter();
                serializer.Serialize(writer, snapshot);
                // The object is deserialized from the same text that was written, so every
                // property must go through its XML form.
                var copy = (Snapshot)serializer.Deserialize(new StringReader(writer.ToString()));

                // Colours are compared by ToArgb, because Color.Equals also compares whether a
                // colour is a named one.
                Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), copy.Color.ToArgb());
                Assert.Equal(Color.Red.ToArgb(), copy.Shot.GetPixel(1, 0).ToArgb());
                Assert.Equal(snapshot.Time, copy.Time);
                Assert.Equal(new byte[] { 1, 2 }, copy.Data);

                // A time that does not parse leaves the time as it was.
                copy.Time = "not a time";
                Assert.Equal(snapshot.Time, copy.Time);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
