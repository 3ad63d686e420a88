/*
 * Shows a small fixed window reporting update progress by bytes and by file, with a cancel button.
 * The caller pushes values through the write-only BytesRead, BytesTotal, CurrentFile and
 * TotalFiles properties, and each setter redraws the bar and both labels at once. The form cancels
 * close requests until CanClose is set true. The caller learns of a user cancel only by reading
 * Cancelled. On load every control is skinned recursively.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UpdateLib
{
	public class UpdateProgressForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label stageDescription;
		private System.Windows.Forms.Label currentProgress;
		private System.Windows.Forms.Panel updateBackground;
		/// <summary>
		/// Read by the Closing handler; while false every close request, including the title-bar
		/// close, is cancelled.
		/// </summary>
		private bool m_canClose;
		private bool m_cancelled;
		private int m_bytesRead;
		private int m_bytesTotal;
		/// <summary>
		/// Zero-based index, shown to the user as one higher.
		/// </summary>
		private int m_currentFile;
		private System.Windows.Forms.Button cancelButton;
		private int m_totalFiles;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UpdateProgressForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_canClose = false;
			m_bytesRead = 0;
			m_bytesTotal = 0;
			m_currentFile = 0;
			m_totalFiles = 0;
			m_cancelled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UpdateProgressForm));
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.stageDescription = new System.Windows.Forms.Label();
			this.currentProgress = new System.Windows.Forms.Label();
			this.updateBackground = new System.Windows.Forms.Panel();
			this.cancelButton = new System.Windows.Forms.Button();
			this.updateBackground.SuspendLayout();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(8, 64);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(456, 24);
			this.progressBar.TabIndex = 0;
			// 
			// stageDescription
			// 
			this.stageDescription.Location = new System.Drawing.Point(8, 8);
			this.stageDescription.Name = "stageDescription";
			this.stageDescription.Size = new System.Drawing.Size(456, 24);
			this.stageDescription.TabIndex = 1;
			// 
			// currentProgress
			// 
			this.currentProgress.Location = new System.Drawing.Point(8, 40);
			this.currentProgress.Name = "currentProgress";
			this.currentProgress.Size = new System.Drawing.Size(312, 23);
			this.currentProgress.TabIndex = 2;
			this.currentProgress.Text = "label1";
			// 
			// updateBackground
			// 
			this.updateBackground.Controls.Add(this.cancelButton);
			this.updateBackground.Controls.Add(this.currentProgress);
			this.updateBackground.Controls.Add(this.stageDescription);
			this.updateBackground.Controls.Add(this.progressBar);
			this.updateBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.updateBackground.Location = new System.Drawing.Point(0, 0);
			this.updateBackground.Name = "updateBackground";
			this.updateBackground.Size = new System.Drawing.Size(474, 128);
			this.updateBackground.TabIndex = 3;
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(368, 96);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(96, 24);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// UpdateProgressForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(474, 128);
			this.Controls.Add(this.updateBackground);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "UpdateProgressForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "UpdateProgressForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.UpdateProgressForm_Closing);
			this.Load += new System.EventHandler(this.updateProgress_Load);
			this.updateBackground.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void updateProgress_Load(object sender, System.EventArgs e)
		{
			//Apply Skin setting to all controls
			ApplySkins();
		}

		private void ApplySkins()
		{
			//Skin each parent container:
			Control parent = Controls[0].Parent;
			// Controls[0].Parent is the form itself, so this skins the form and needs at least one
			// child control to exist.
			SkinLib.SkinManager.Reskin(ref parent);
			
			//Skin child controls
			for (int i=0; i < Controls.Count; i++)
			{
				object controlObj = Controls[i];
				ApplySkin(ref controlObj);
			}
		}

		/// <summary>
		/// Skins the given control, then walks its whole subtree depth first, so controls inside
		/// the panel are reached too.
		/// </summary>
		private void ApplySkin(ref object obj)
		{
			//Apply skin to this element
			Control control = (Control)obj;
			SkinLib.SkinManager.Reskin(ref control);
			//Apply skin to each child control
			for (int i=0; i < control.Controls.Count; i++)
			{
				object controlObj = control.Controls[i];
				ApplySkin(ref controlObj);
			}
		}

		private void UpdateProgressForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !m_canClose;
		}

		private void UpdateStatus()
		{
			progressBar.Maximum = m_bytesTotal;
			// Clamps the value so a read count past the total fills the bar instead of exceeding
			// its maximum, e.g. 600 read of 400 shows a full bar.
			progressBar.Value = m_bytesRead > progressBar.Maximum ? progressBar.Maximum : m_bytesRead;

			// Rounded whole percent, e.g. 150 of 600 bytes gives 25; a zero total shows 0 instead
			// of dividing by zero.
			double progress = m_bytesTotal > 0 ? Math.Round(m_bytesRead * 100.0 / m_bytesTotal, 0) : 0;
			string message = CoreLib.LanguageDb.GetElement("text.update.progress");
				message = message.Replace("[[progress]]", progress.ToString());
			currentProgress.Text = message;

			string stageMessage = CoreLib.LanguageDb.GetElement("text.update.stage");
				// Fills the language template's placeholders; file index 0 of 3 appears as 1 and
				// 3.
				stageMessage = stageMessage.Replace("[[current file]]", (m_currentFile + 1).ToString());
				stageMessage = stageMessage.Replace("[[total files]]", m_totalFiles.ToString());
			stageDescription.Text = stageMessage;
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			string message = CoreLib.LanguageDb.GetElement("text.update.cancelUpdate.message");
			string caption = CoreLib.LanguageDb.GetElement("text.update.cancelUpdate.caption");
			// Each click overwrites the flag, so answering No clears an earlier Yes.
			m_cancelled = MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		public bool Cancelled
		{
			get
			{
				return m_cancelled;
			}
		}
		
		public bool CanClose
		{
			set
			{
				m_canClose = value;
			}
		}

		public int BytesRead
		{
			set
			{
				m_bytesRead = value;
				UpdateStatus();
			}
		}

		public int BytesTotal
		{
			set
			{
				m_bytesTotal = value;
				UpdateStatus();
			}
		}

		public int CurrentFile
		{
			set
			{
				m_currentFile = value;
				UpdateStatus();
			}
		}

		public int TotalFiles
		{
			set
			{
				m_totalFiles = value;
				UpdateStatus();
			}
		}
	}
}
