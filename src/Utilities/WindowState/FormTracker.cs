using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Horizon.Utilities.WindowState
{
    /// <summary>
    /// Keeps the place of forms between runs.
    /// </summary>
    public static class FormTracker
    {
        #region Fields

        /// <summary>
        /// Window state file (typically located at WindowState.xml).
        /// </summary>
        private static string WindowStateFile =>
            Path.Combine(
                Constants.UserApplicationDirectory,
                @"WindowState.xml");

        #endregion

        #region Operation

        /// <summary>
        /// Restores the location, size and window state last saved for the form, and saves them when the form closes.
        /// </summary>
        /// <param name="form">Form, known by its name.</param>
        public static void Track(Form form)
        {
            // A form with nothing saved yet opens where it would have opened.
            XElement saved = Load().Elements(@"Form").FirstOrDefault(element => (string)element.Attribute(@"Name") == form.Name);
            if (saved != null)
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = new Rectangle((int)saved.Attribute(@"X"), (int)saved.Attribute(@"Y"), (int)saved.Attribute(@"Width"), (int)saved.Attribute(@"Height"));
                form.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), (string)saved.Attribute(@"WindowState"));
            }

            form.FormClosing += (sender, e) =>
            {
                Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;

                XElement forms = Load();
                forms.Elements(@"Form").Where(element => (string)element.Attribute(@"Name") == form.Name).Remove();
                forms.Add(new XElement(@"Form",
                    new XAttribute(@"Name", form.Name),
                    new XAttribute(@"X", bounds.X),
                    new XAttribute(@"Y", bounds.Y),
                    new XAttribute(@"Width", bounds.Width),
                    new XAttribute(@"Height", bounds.Height),
                    new XAttribute(@"WindowState", form.WindowState)));

                Directory.CreateDirectory(Constants.UserApplicationDirectory);
                forms.Save(WindowStateFile);
            };
        }

        private static XElement Load() => File.Exists(WindowStateFile) ? XElement.Load(WindowStateFile) : new XElement(@"Forms");

        #endregion
    }
}
