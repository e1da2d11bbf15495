/*
 * Builds a fixed-size about window holding an image, a version line and a descriptive text box.
 * The token-taking constructor chains to the parameterless one for layout and then hooks Shown,
 * whose handler fills the version line. The Load handler, wired during layout, passes the form to
 * FormTracker. Dispose releases designer components and unhooks Shown.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Horizon.Utilities.WindowState;

namespace Horizon
{
    /// <summary>
    /// About form.
    /// </summary>
    // ReSharper disable once ClassWithVirtualMembersNeverInherited.Global
    public class AboutForm : Form
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public AboutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        public AboutForm(CancellationToken cancellationToken) : this()
        {
            // Only this overload hooks Shown, so a form built with the parameterless constructor
            // leaves the version box empty.
            Shown += AboutForm_Shown;
        }

        #endregion

        #region Overrides

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Removing a handler that was never added is a no-op, so this is harmless after either
            // constructor.
            Shown -= AboutForm_Shown;
            base.Dispose(disposing);
        }

        #endregion

        #region Events

        private void AboutForm_Shown(object sender, EventArgs e)
        {
            // Text takes the form "name v.version", from the entry assembly's name and version.
            VersionTextBox.Text = Constants.AssemblyName + " v." + Constants.AssemblyVersion;
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            FormTracker.Track(this);
        }

        #endregion

        #region GUI Designer

        private IContainer components;
        private PictureBox pictureBox1;
        private TextBox VersionTextBox;
        private TextBox textBox1;

        /// <summary>
        /// Minimum and maximum sizes are both 442x218, and maximize and minimize are off, so the
        /// window cannot be resized.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
            this.pictureBox1 = new PictureBox();
            this.VersionTextBox = new TextBox();
            this.textBox1 = new TextBox();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.MaximumSize = new System.Drawing.Size(156, 156);
            this.pictureBox1.MinimumSize = new System.Drawing.Size(156, 156);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(156, 156);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.VersionTextBox.BorderStyle = BorderStyle.None;
            this.VersionTextBox.Enabled = false;
            this.VersionTextBox.ImeMode = ImeMode.Disable;
            this.VersionTextBox.Location = new System.Drawing.Point(174, 12);
            this.VersionTextBox.Multiline = true;
            this.VersionTextBox.Name = "VersionTextBox";
            this.VersionTextBox.ReadOnly = true;
            this.VersionTextBox.Size = new System.Drawing.Size(240, 22);
            this.VersionTextBox.TabIndex = 4;
            this.VersionTextBox.TextAlign = HorizontalAlignment.Center;
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(175, 41);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(239, 127);
            this.textBox1.TabIndex = 5;
            this.textBox1.Text = "Horizon: Directory watch and file snapshotting tool.\r\n-----------------------------------------\r\nContoso Studio\r\nWebsite: https://www.contoso-studio.example\r\nContact: office@contoso-studio.example\r\n";
            this.textBox1.TextAlign = HorizontalAlignment.Center;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 191);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.VersionTextBox);
            this.Controls.Add(this.pictureBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(442, 218);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(442, 218);
            this.Name = "AboutForm";
            this.Text = "Horizon: About";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
