/*
 * Runs the update check from a small dialog. CheckForUpdates puts the bar in marquee mode,
 * disables the button and hands off to CheckForUpdate, which holds this form and reports back
 * through the public On... methods. OnCheckForUpdateFinished decides whether a download goes
 * ahead, OnDownloadingInstallerFile advances the bar, and OnDownloadInstallerFinished runs or
 * deletes the installer. Closing the form stops the worker thread.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EasyFormula
{
	public class UpdateForm : LocalForm
	{
		private readonly CheckForUpdate checkForUpdate;

		private bool AutoCheck;

		private IContainer components;

		private ProgressBar progressUpdate;

		public Label lblInfo;

		public Button btnCheck;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UpdateForm(bool auto)
		{
			InitializeComponent();
			AutoCheck = auto;
			checkForUpdate = new CheckForUpdate(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FormUpdate_Load(object sender, EventArgs e)
		{
			if (AutoCheck)
			{
				CheckForUpdates();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FormUpdate_FormClosing(object sender, FormClosingEventArgs e)
		{
			checkForUpdate.StopThread();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool OnCheckForUpdateFinished(DownloadedVersionInfo versionInfo)
		{
			// A missing installer URL or version is handled the same as a reported error. The bar
			// is reset and the button is re-enabled so the user can retry.
			if (versionInfo.error || versionInfo.installerUrl.Length == 0 || versionInfo.latestVersion == null)
			{
				progressUpdate.Style = ProgressBarStyle.Continuous;
				progressUpdate.Value = 0;
				MessageBoxFa.Show(EncodedStrings.StringLookup.GetString(20276), EncodedStrings.StringLookup.GetString(20440), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
				lblInfo.Text = EncodedStrings.StringLookup.GetString(20462);
				btnCheck.Enabled = true;
				return false;
			}
			Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
			// A current assembly version equal to or newer than the latest one ends the check
			// without a download.
			if (currentVersion.CompareTo(versionInfo.latestVersion) >= 0)
			{
				progressUpdate.Style = ProgressBarStyle.Continuous;
				progressUpdate.Value = 0;
				MessageBoxFa.Show(EncodedStrings.StringLookup.GetString(20510), EncodedStrings.StringLookup.GetString(20440), MessageBoxFaButtons.OK, MessageBoxFaIcon.Asterisk);
				lblInfo.Text = EncodedStrings.StringLookup.GetString(20510);
				btnCheck.Enabled = true;
				return false;
			}
			string message = string.Format(EncodedStrings.StringLookup.GetString(20588), currentVersion, versionInfo.latestVersion);
			// Returns true only when the user accepts. Before that, the bar's Maximum is set to
			// the reported installer size so per-chunk progress can fill it.
			if (MessageBoxFa.Show(message, EncodedStrings.StringLookup.GetString(20440), MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
			{
				lblInfo.Text = EncodedStrings.StringLookup.GetString(20802);
				progressUpdate.Style = ProgressBarStyle.Continuous;
				progressUpdate.Value = 0;
				progressUpdate.Maximum = versionInfo.size;
				return true;
			}
			lblInfo.Text = "";
			progressUpdate.Style = ProgressBarStyle.Continuous;
			progressUpdate.Value = 0;
			btnCheck.Enabled = true;
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDownloadInstallerFinished(DownloadInstallerInfo info)
		{
			if (info.error)
			{
				MessageBoxFa.Show(EncodedStrings.StringLookup.GetString(20846), EncodedStrings.StringLookup.GetString(20440), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
				lblInfo.Text = EncodedStrings.StringLookup.GetString(21022);
				btnCheck.Enabled = true;
				return;
			}
			// Declining to run the installer deletes the downloaded file, and a failed delete is
			// ignored.
			if (MBFDialogResult.Yes != MessageBoxFa.Show(EncodedStrings.StringLookup.GetString(21082), EncodedStrings.StringLookup.GetString(20440), MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question))
			{
				lblInfo.Text = EncodedStrings.StringLookup.GetString(21150);
				btnCheck.Enabled = true;
				try
				{
					File.Delete(info.path);
				}
				catch
				{
				}
				return;
			}
			try
			{
				// On a successful launch the form closes and the application exits. If the launch
				// throws, the downloaded file is deleted.
				Process.Start(info.path);
				Close();
				Application.Exit();
			}
			catch (Exception)
			{
				MessageBoxFa.Show(EncodedStrings.StringLookup.GetString(21206), EncodedStrings.StringLookup.GetString(20440), MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
				try
				{
					File.Delete(info.path);
				}
				catch
				{
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDownloadingInstallerFile()
		{
			// Each call adds one 8192-unit step, clamped at Maximum. With Maximum 20000 the bar
			// reads 8192, then 16384, then 20000.
			if (progressUpdate.Value + 8192 > progressUpdate.Maximum)
			{
				progressUpdate.Value = progressUpdate.Maximum;
				return;
			}
			progressUpdate.Value += 8192;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckForUpdates()
		{
			lblInfo.Text = EncodedStrings.StringLookup.GetString(21280);
			progressUpdate.Style = ProgressBarStyle.Marquee;
			progressUpdate.MarqueeAnimationSpeed = 30;
			btnCheck.Enabled = false;
			checkForUpdate.OnCheckForUpdate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCheck_Click(object sender, EventArgs e)
		{
			CheckForUpdates();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the progress bar, label and check button, and wires Click, Load and FormClosing
		/// to start a check and stop the worker thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateForm));
			progressUpdate = new ProgressBar();
			lblInfo = new Label();
			btnCheck = new Button();
			SuspendLayout();
			progressUpdate.Location = new Point(12, 28);
			progressUpdate.Name = EncodedStrings.StringLookup.GetString(21322);
			progressUpdate.Size = new Size(320, 19);
			progressUpdate.Style = ProgressBarStyle.Continuous;
			progressUpdate.TabIndex = 2;
			lblInfo.AutoSize = true;
			lblInfo.Location = new Point(13, 13);
			lblInfo.Name = EncodedStrings.StringLookup.GetString(21354);
			lblInfo.Size = new Size(0, 13);
			lblInfo.TabIndex = 3;
			btnCheck.Location = new Point(89, 63);
			btnCheck.Name = EncodedStrings.StringLookup.GetString(21372);
			btnCheck.Size = new Size(167, 29);
			btnCheck.TabIndex = 4;
			btnCheck.Text = EncodedStrings.StringLookup.GetString(21392);
			btnCheck.UseVisualStyleBackColor = true;
			btnCheck.Click += btnCheck_Click;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(344, 103);
			Controls.Add(btnCheck);
			Controls.Add(lblInfo);
			Controls.Add(progressUpdate);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (Icon)resources.GetObject(EncodedStrings.StringLookup.GetString(6392));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = EncodedStrings.StringLookup.GetString(21426);
			Text = EncodedStrings.StringLookup.GetString(21450);
			FormClosing += FormUpdate_FormClosing;
			Load += FormUpdate_Load;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
