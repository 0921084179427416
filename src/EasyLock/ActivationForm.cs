/*
 * Shows an activation dialog. It displays this machine's system code and takes a user code and an
 * activation code, which the supplied EasyEncryption object checks. The constructor points all
 * three link labels at a mail address; in Extension mode it locks the user code to the stored
 * customer code and puts an AES-encrypted request string in the mail body. When the code is
 * accepted, Send writes both codes to adm_payment over the given OleDb connection, writes a WMI
 * hardware inventory file, uploads it by FTP, deletes it, and restarts the application.
 */
using EasyFormula;
using EasyFormula.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Net;
using System.Windows.Forms;

namespace EasyLock
{
	internal class ActivationForm : LocalForm
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasyLock.ActivationForm));
			this.btnSend = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.linkES3 = new System.Windows.Forms.LinkLabel();
			this.label5 = new System.Windows.Forms.Label();
			this.linkES2 = new System.Windows.Forms.LinkLabel();
			this.linkES1 = new System.Windows.Forms.LinkLabel();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtUserCode = new System.Windows.Forms.TextBox();
			this.txtActiveCode = new System.Windows.Forms.TextBox();
			this.txtSystemCode = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			this.btnSend.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnSend.Location = new System.Drawing.Point(367, 308);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(75, 23);
			this.btnSend.TabIndex = 1;
			this.btnSend.Text = "Send";
			this.btnSend.UseVisualStyleBackColor = true;
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.Location = new System.Drawing.Point(448, 308);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.groupBox1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.groupBox1.Controls.Add(this.linkES3);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.linkES2);
			this.groupBox1.Controls.Add(this.linkES1);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtUserCode);
			this.groupBox1.Controls.Add(this.txtActiveCode);
			this.groupBox1.Controls.Add(this.txtSystemCode);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(511, 289);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Activation";
			this.linkES3.Font = new System.Drawing.Font("Tahoma", 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.linkES3.Location = new System.Drawing.Point(12, 27);
			this.linkES3.Name = "linkES3";
			this.linkES3.Size = new System.Drawing.Size(489, 25);
			this.linkES3.TabIndex = 0;
			this.linkES3.TabStop = true;
			this.linkES3.Text = "â";
			this.linkES3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkES3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkES_LinkClicked);
			this.label5.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label5.ForeColor = System.Drawing.Color.Red;
			this.label5.Location = new System.Drawing.Point(12, 230);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(489, 48);
			this.label5.TabIndex = 8;
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkES2.AutoSize = true;
			this.linkES2.Location = new System.Drawing.Point(326, 196);
			this.linkES2.Name = "linkES2";
			this.linkES2.Size = new System.Drawing.Size(100, 13);
			this.linkES2.TabIndex = 4;
			this.linkES2.TabStop = true;
			this.linkES2.Text = "linkES2";
			this.linkES2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkES_LinkClicked);
			this.linkES1.AutoSize = true;
			this.linkES1.Location = new System.Drawing.Point(12, 196);
			this.linkES1.Name = "linkES1";
			this.linkES1.Size = new System.Drawing.Size(133, 13);
			this.linkES1.TabIndex = 5;
			this.linkES1.TabStop = true;
			this.linkES1.Text = "mailto:activation@vendor.example";
			this.linkES1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkES_LinkClicked);
			this.label4.Location = new System.Drawing.Point(12, 159);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(414, 37);
			this.label4.TabIndex = 4;
			this.label4.Text = "Email for New Code Request";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.pictureBox1.Image = EasyFormula.Properties.Resources.ValdaLor;
			this.pictureBox1.Location = new System.Drawing.Point(437, 153);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 64);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(432, 102);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(62, 13);
			this.label3.TabIndex = 1;
			this.label3.Text = "User code";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(432, 129);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(71, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Active code";
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(432, 75);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "READ CODE";
			this.txtUserCode.Location = new System.Drawing.Point(12, 99);
			this.txtUserCode.Name = "txtUserCode";
			this.txtUserCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtUserCode.Size = new System.Drawing.Size(414, 21);
			this.txtUserCode.TabIndex = 2;
			this.txtActiveCode.Location = new System.Drawing.Point(12, 126);
			this.txtActiveCode.Name = "txtActiveCode";
			this.txtActiveCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtActiveCode.Size = new System.Drawing.Size(414, 21);
			this.txtActiveCode.TabIndex = 3;
			this.txtSystemCode.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.txtSystemCode.Location = new System.Drawing.Point(12, 72);
			this.txtSystemCode.Name = "txtSystemCode";
			this.txtSystemCode.ReadOnly = true;
			this.txtSystemCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtSystemCode.Size = new System.Drawing.Size(414, 21);
			this.txtSystemCode.TabIndex = 1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(535, 343);
			base.Controls.Add(this.btnSend);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.groupBox1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ActivationForm";
			base.ShowInTaskbar = true;
			this.Text = "Activate  --  ";
			base.Load += new System.EventHandler(this.CodeForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// InitializeComponent must run first, because every control touched below is created
		/// there.
		/// </summary>
		public ActivationForm(ActivationType type, EasyEncryption progLock, OleDbConnection connect, string name)
		{
			this.InitializeComponent();
			this.txtSystemCode.Text = EasyEncryption.GetSystemCode();
			this.Text = "Activate  --  " + name;
			this.linkES3.Text = "Activate  --  " + name;
			this.actType = type;
			this.pLock = progLock;
			this.connection = connect;
			if (this.actType == ActivationType.Extension)
			{
				this.label4.Text = "Email for Extension Code Request";
				this.txtUserCode.BackColor = Color.FromArgb(255, 255, 192);
				this.txtUserCode.ReadOnly = true;
				this.txtUserCode.Text = this.pLock.CustomerCode;
				this.linkES3.Text = "Extend  --  " + name;
				// The plain request has the form "system_user_PayID", with parts joined by
				// underscores, before it is encrypted into the mail body.
				string code = this.txtSystemCode.Text + "_" + this.txtUserCode.Text + "_" + Program.PayID;
				string encCode = EasyEncryption.EncryptStringAES(code, "ENCRYPTION_KEY_PLACEHOLDER");
				string sss = "mailto:activation@vendor.example?subject=Request new code&body=" + encCode;
				// Each LinkLabel starts with one link over its text; replacing Links[0] with a
				// link spanning Text.Length sets the LinkData that linkES_LinkClicked later opens.
				// linkES3's text was changed just above, so the new range covers the new caption.
				this.linkES1.Links.Remove(this.linkES1.Links[0]);
				this.linkES1.Links.Add(0, this.linkES1.Text.Length, sss);
				this.linkES2.Links.Remove(this.linkES2.Links[0]);
				this.linkES2.Links.Add(0, this.linkES2.Text.Length, sss);
				this.linkES3.Links.Remove(this.linkES3.Links[0]);
				this.linkES3.Links.Add(0, this.linkES3.Text.Length, sss);
			}
			else
			{
				// In activation mode the links carry only the bare mail address, with no request
				// body.
				this.linkES1.Links.Remove(this.linkES1.Links[0]);
				this.linkES1.Links.Add(0, this.linkES1.Text.Length, "mailto:activation@vendor.example");
				this.linkES2.Links.Remove(this.linkES2.Links[0]);
				this.linkES2.Links.Add(0, this.linkES2.Text.Length, "mailto:activation@vendor.example");
				this.linkES3.Links.Remove(this.linkES3.Links[0]);
				this.linkES3.Links.Add(0, this.linkES3.Text.Length, "mailto:activation@vendor.example");
			}
		}

		private void CodeForm_Load(object sender, EventArgs e)
		{
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Cancel tells the caller that activation did not happen.
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			DateTime dateNow = DateTime.Now;
			string codeError = "Please call (ValdaLor)";
			string dateTimeNow;
			string endDateTime = dateTimeNow = "Please call (ValdaLor)";
			// CheckCode judges the typed activation code against the user code; any result not
			// listed below falls to default and leaves the dialog open without a message.
			CodeValidator errorCode = this.pLock.CheckCode(this.txtActiveCode.Text, this.txtUserCode.Text);
			switch (errorCode)
			{
			default:
				return;
			case CodeValidator.ActiveError:
				MessageBoxFa.Show(codeError, "Error", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
				return;
			case CodeValidator.SystemError:
				MessageBoxFa.Show(codeError, "Error", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
				return;
			case CodeValidator.CustomerError:
				MessageBoxFa.Show(codeError, "Error", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
				return;
			case CodeValidator.DateError:
				// dateTimeNow and endDateTime were both set to the same text as codeError, so
				// every error case shows the same message.
				MessageBoxFa.Show(dateTimeNow, "Error", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
				return;
			case CodeValidator.EndDateError:
				MessageBoxFa.Show(endDateTime, "Error", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
				return;
			case CodeValidator.OK:
				// The database is written before the upload; if UpdateActTable rethrows, the
				// upload, message and restart are skipped.
				this.UpdateActTable();
				this.UploadData();
				MessageBoxFa.Show("Obtafih Kod JadiD Va NarmafzareshD ba Movafaqiyat Nasb Shod. Narmafzar Dobare Boot Mishavad", "Sokat", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
				// Application.Restart relaunches the program, but the DialogResult and Close lines
				// after it still run on this form.
				Application.Restart();
				base.DialogResult = DialogResult.OK;
				base.Close();
				return;
			}
		}

		/// <summary>
		/// Opens the shared connection, so it must be closed on entry; Open on an already open
		/// connection throws and lands in the catch. Neither UPDATE has a WHERE clause, so every
		/// row of adm_payment gets the values.
		/// </summary>
		private void UpdateActTable()
		{
			try
			{
				connection.Open();
				string sql = "UPDATE adm_payment SET NewCodeEmailSendStatus = @newCode , newCodeEmailSendDate = getdate()";
				OleDbCommand myCommand = new OleDbCommand(sql, connection);
				// OleDb binds parameters by position, not by name; each command has exactly one
				// parameter, so the name does not affect binding.
				myCommand.Parameters.AddWithValue("@newCode", txtUserCode.Text);
				myCommand.ExecuteNonQuery();
				sql = "UPDATE adm_payment SET ConfirmCode_Status = @activeCode , ConfirmCode_DateTime = getdate()";
				myCommand = new OleDbCommand(sql, connection);
				myCommand.Parameters.AddWithValue("@activeCode", txtActiveCode.Text);
				myCommand.ExecuteNonQuery();
				connection.Close();
			}
			catch (Exception)
			{
				// On any failure it shows a message, closes the connection, requests exit and
				// rethrows, so btnSend_Click stops here.
				MessageBoxFa.Show("An Error Has Occurred While Activating Software.!!", "Error", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
				connection.Close();
				Application.Exit();
				throw;
			}
		}

		private void linkES_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The shell opens the link's mailto data, normally in the default mail client.
			ProcessStartInfo sInfo = new ProcessStartInfo(e.Link.LinkData.ToString());
			Process.Start(sInfo);
		}

		private void UploadData()
		{
			// The file name is "user_system.easy" in Program.currentDirectory; for example, user
			// code "U1" gives "U1_<system code>.easy".
			string dir = System.IO.Path.Combine(Program.currentDirectory, this.txtUserCode.Text + "_" + EasyEncryption.GetSystemCode() + ".easy");
			this.GetEssentialData(dir);
			try
			{
				// The file goes to an FTP folder named after Program.SoftwareName; upload errors
				// are swallowed, so activation still completes.
				using (WebClient client = new WebClient())
				{
					client.Credentials = new NetworkCredential("FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER");
					client.UploadFile("ftp://ftp.vendor.example/" + Program.SoftwareName + "/" + System.IO.Path.GetFileName(dir), "STOR", dir);
				}
			}
			catch (Exception ex)
			{
			}
			// The local file is deleted whether or not the upload succeeded.
			try
			{
				File.Delete(dir);
			}
			catch (Exception ex2)
			{
			}
		}

		private void GetEssentialData(string fname)
		{
			StreamWriter writer = new StreamWriter(fname);
			// Writes the user code, the system code, then the activation code's first four
			// characters and everything from index 60. A 64-character code yields 4 + 4
			// characters; a code shorter than 60 characters makes Substring throw.
			writer.WriteLine(this.txtUserCode.Text + "-" + this.txtSystemCode.Text + "-" + this.txtActiveCode.Text.Substring(0, 4) + this.txtActiveCode.Text.Substring(60));
			writer.WriteLine();
			// wnames and props are parallel arrays: props[i] lists the properties written for the
			// WMI class wnames[i], so their order and length must match.
			string[] wnames = new string[]
			{
				"Win32_Processor",
				"Win32_DiskDrive",
				"Win32_Diskpartition",
				"Win32_Keyboard",
				"Win32_NetworkAdapter",
				"Win32_NetworkAdapterConfiguration"
			};
			string[] wProcessor = new string[]
			{
				"ProcessorId",
				"Availability",
				"Caption",
				"Manufacturer",
				"Description",
				"NumberOfCores",
				"Status"
			};
			string[] wDiskDrive = new string[]
			{
				"DeviceID",
				"Name",
				"Caption",
				"SerialNumber",
				"Description"
			};
			string[] wDiskPartition = new string[]
			{
				"Name",
				"Caption",
				"Description",
				"Size"
			};
			string[] wKeyboard = new string[]
			{
				"Availability",
				"Layout",
				"Name",
				"NumberOfFunctionKeys",
				"Caption",
				"Description",
				"PNPDeviceID"
			};
			string[] wNetworkAdapter = new string[]
			{
				"Name",
				"MACAddress",
				"AdapterType",
				"Description",
				"Status"
			};
			string[] wNetworkAdapterConfiguration = new string[]
			{
				"Availability",
				"IPAddress",
				"DefaultIPGateway",
				"Caption",
				"DNSHostName",
				"IPSubnet",
				"Status",
				"ServiceName"
			};
			string[][] props = new string[][]
			{
				wProcessor,
				wDiskDrive,
				wDiskPartition,
				wKeyboard,
				wNetworkAdapter,
				wNetworkAdapterConfiguration
			};
			for (int i = 0; i < wnames.Length; i++)
			{
				string wname = wnames[i];
				ManagementClass wclass = new ManagementClass(wname);
				wclass.GetInstances();
				writer.WriteLine(wname);
				// For each instance it writes one "class: property: value" line per property. A
				// missing or null property throws in ToString and is skipped, and a blank line
				// separates instances.
				foreach (ManagementObject wObj in new ManagementObjectSearcher("SELECT * FROM " + wname).Get())
				{
					for (int j = 0; j < props[i].Length; j++)
					{
						try
						{
							writer.WriteLine(wname + ": " + props[i][j] + ": " + wObj[props[i][j]].ToString());
						}
						catch (Exception ex)
						{
						}
					}
					writer.WriteLine();
				}
			}

			writer.WriteLine("SELECT * FROM Win32_DiskDrive_INTERFACE_USB");
			// Writes the properties listed in props[3] from the drive GetWindowsDisk returns, if
			// it returns one.
			ManagementObject drive = GetWindowsDisk();
			if (drive != null)
			{
				for (int j = 0; j < props[3].Length; j++)
				{
					try
					{
						writer.WriteLine("wDiskPartition." + props[3][j] + ": " + drive[props[3][j]].ToString());
					}
					catch (Exception ex)
					{
					}
				}
			}
			writer.WriteLine();
			writer.WriteLine("Agaahi Nasb Windows :");
			string wopera = "32";
			// IntPtr.Size is 8 in a 64-bit process, so this records the bitness of the running
			// process.
			if (IntPtr.Size == 8)
			{
				wopera = "64";
			}
			writer.WriteLine("InstledWindows : " + wopera);
			writer.Close();
		}

		/// <summary>
		/// Walks USB disk drives to their partitions and then to logical disks using ASSOCIATORS OF
		/// queries. It returns the first USB drive holding the system directory's drive (for
		/// example "C:" from "C:\Windows\system32"), or null if none matches or WMI throws.
		/// </summary>
		private static ManagementObject GetWindowsDisk()
		{
			string windowsDir = "";
			try
			{
				windowsDir = Environment.SystemDirectory.Substring(0, 2);
				using (ManagementObjectSearcher search1 = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE InterfaceType='USB'"))
				{
					foreach (ManagementObject wDiskDrive in search1.Get())
					{
						string WMIPath = wDiskDrive["DeviceID"].ToString();
						// Backslashes in DeviceID are doubled because WQL string literals treat a
						// backslash as an escape.
						WMIPath = WMIPath.Replace("\\", "\\\\");
						string query = "ASSOCIATORS OF {Win32_DiskDrive.DeviceID=\"" + WMIPath + "\"} WHERE AssocClass = Win32_DiskDriveToDiskPartition";
						using (ManagementObjectSearcher search2 = new ManagementObjectSearcher(query))
						{
							foreach (ManagementObject wDiskPartition in search2.Get())
							{
								string PartId = wDiskPartition["DeviceID"].ToString();
								PartId = PartId.Replace("\\", "\\\\");
								string query2 = "ASSOCIATORS OF {Win32_DiskPartition.DeviceID=\"" + PartId + "\"} WHERE AssocClass = Win32_LogicalDiskToPartition";
								using (ManagementObjectSearcher search3 = new ManagementObjectSearcher(query2))
								{
									foreach (ManagementObject wLogDisk in search3.Get())
									{
										// Both sides are upper-cased, so "c:" matches "C:".
										if (wLogDisk["DeviceID"].ToString().ToUpper() == windowsDir.ToUpper())
										{
											return wDiskDrive;
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
			}
			return null;
		}

		private IContainer components;

		private Button btnSend;

		private Button btnCancel;

		private GroupBox groupBox1;

		private Label label2;

		private Label label1;

		private TextBox txtActiveCode;

		private TextBox txtSystemCode;

		private PictureBox pictureBox1;

		private Label label3;

		private TextBox txtUserCode;

		private LinkLabel linkES2;

		private LinkLabel linkES1;

		private Label label4;

		private Label label5;

		private LinkLabel linkES3;

		/// <summary>
		/// Set once in the constructor; it decides between extension and activation layout.
		/// </summary>
		private ActivationType actType;

		/// <summary>
		/// Validates codes and supplies CustomerCode in extension mode.
		/// </summary>
		private EasyEncryption pLock;

		/// <summary>
		/// Owned by the caller; UpdateActTable opens and closes it around its two updates.
		/// </summary>
		private OleDbConnection connection;
	}
}
