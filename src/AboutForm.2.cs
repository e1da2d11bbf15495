using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Horizon.Utilities.WindowState;

namespace Horizon
{
	public class AboutForm : Form
	{
		#region Fields

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox VersionTextBox;
		private System.Windows.Forms.TextBox textBox1;

		#endregion

		private void AboutForm_Shown(object sender, EventArgs e)
		{
			VersionTextBox.Text = Constants.AssemblyName + @" v." + Constants.AssemblyVersion;
		}

		#region Constructors

		public AboutForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only this constructor hooks Shown, so the version box stays empty when the form is built
		/// with the parameterless constructor.
		/// </summary>
		public AboutForm(CancellationToken cancellationToken) : this()
		{
			this.Shown += AboutForm_Shown;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// Detaches the handler added by the token constructor; removing a handler that was
			// never added has no effect.
			this.Shown -= AboutForm_Shown;
			base.Dispose(disposing);
		}

		private void AboutForm_Load(object sender, EventArgs e)
		{
			FormTracker.Track(this);
		}

		#region Methods

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.VersionTextBox = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.MaximumSize = new System.Drawing.Size(156, 156);
			this.pictureBox1.MinimumSize = new System.Drawing.Size(156, 156);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(156, 156);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// VersionTextBox
			// 
			this.VersionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.VersionTextBox.Enabled = false;
			this.VersionTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.VersionTextBox.Location = new System.Drawing.Point(174, 12);
			this.VersionTextBox.Multiline = true;
			this.VersionTextBox.Name = "VersionTextBox";
			this.VersionTextBox.ReadOnly = true;
			this.VersionTextBox.Size = new System.Drawing.Size(240, 22);
			this.VersionTextBox.TabIndex = 4;
			this.VersionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Enabled = false;
			this.textBox1.Location = new System.Drawing.Point(175, 41);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(239, 127);
			this.textBox1.TabIndex = 5;
			this.textBox1.Text = "Horizon: Directory watch and file snapshotting tool.\r\n-----------------------------" +
			                     "------------\r\nBluefield Studio\r\nWebsite: https://www.bluefield.example\r\nContact: " +
			                     "office@bluefield.example\r\n";
			this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
