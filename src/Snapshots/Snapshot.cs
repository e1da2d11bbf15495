/*
 * Holds one snapshot record with a name, path, time, hash, note, color, raw data and an optional
 * bitmap. Surrogate properties let XML serialization store the color as an ARGB integer and the
 * image as BMP bytes. Both bitmap setters copy the incoming image into a new Bitmap that this
 * instance owns, and dispose the one it held before. The private constructors chain in order: text
 * fields first, then color, then the shot.
 */
using Horizon.Annotations;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;


namespace Horizon.Snapshots
{
    public class Snapshot : IDisposable
	{
            public string Name { get; set; }
            public string Path { get; set; }
            public string Time {
            // The invariant culture is used on both the get and the set, so the text round-trips
            // the same way on any machine; the general pattern drops fractions of a second.
            get => _time.ToString(CultureInfo.InvariantCulture);
            set {
                // A string that cannot be parsed is ignored, so the previous value stays; on a new
                // instance that is DateTime.MinValue.
                if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var time)) _time = time;
            }
        }
        private DateTime _time;
            public string Hash { get; set; }
            public string Note { get; set; }
        [XmlElement("Color")] 
            public int ColorSerializable {
            // Stored as a signed ARGB integer; for example, opaque red becomes -65536.
            get => _color.ToArgb();
            set => _color = Color.FromArgb(value);
        }
        private Color _color;
        [XmlIgnore, JsonIgnore]
            public Color Color {
            get => _color;
                set => _color = value;
        }
        [XmlElement("Shot")]
            public byte[] ShotSerializable {
            // Each read makes a fresh copy of the bitmap and returns a new BMP byte array.
            get {
                if (_shot == null) return null;
                using (var stream = new MemoryStream())
                using (var handle = new Bitmap(_shot))
                {
                    handle.Save(stream, ImageFormat.Bmp);
                    stream.Position = 0;
                    return stream.ToArray();
                }
            }
            set {
                // A null value leaves any current image in place.
                if (value == null) return;
                using (var stream = new MemoryStream(value))
                using (var image = Image.FromStream(stream))
                {
                    _shot?.Dispose();
                    // Image.FromStream needs its stream to stay open, so the pixels are copied
                    // into a standalone Bitmap before the stream is disposed.
                    _shot = new Bitmap(image);
                }
            }
        }
        private Bitmap _shot;
        public byte[] Data { get; set; }
        [XmlIgnore, JsonIgnore]
            public Bitmap Shot {
            get => _shot;
            set {
                // A null value is ignored, so this setter cannot clear the shot.
                if (value == null) return;
                using (var stream = new MemoryStream())
                using (var handle = new Bitmap(value))
                {
                    handle.Save(stream, ImageFormat.Bmp);
                    stream.Position = 0;
                    using (var image = Image.FromStream(stream))
                    {
                        _shot?.Dispose();
                        _shot = new Bitmap(image);
                    }
                }
            }
        }
        /// <summary>
        /// Used by serializers, which then fill the properties one by one.
        /// </summary>
        [UsedImplicitly]
        public Snapshot()
        {
            
        }
        private Snapshot(string name, string path, string time, string hash)
        {
            Name = name;
            Path = path;
            Time = time;
            Hash = hash;
        }
        
	    private Snapshot(string name, string path, string time, string hash, Color color)
	        : this(name, path, time, hash)
	    {
            Color = color;
	    }

	    private Snapshot(string name, string path, string time, string hash,Color color, Bitmap shot)
            : this(name, path, time, hash, color)
        {
            Shot = shot;
        }
        
	    public Snapshot(string name, string path, string time, string hash, Color color, byte[] data)
	        : this(name, path, time, hash, color)
	    {
	        Data = data;
	    }
	    
	    public Snapshot(string name, string path, string time, string hash, Color color, Bitmap shot, string note, byte[] data)
            : this(name, path, time, hash, color, shot)
        {
            Note = note;
	        Data = data;
        }

        public void Dispose()
	    {
	        // Only the owned bitmap is released, and the field still refers to it afterwards.
	        _shot?.Dispose();
	    }
	}
}
