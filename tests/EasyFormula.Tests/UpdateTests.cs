/*
 * Runs the update server on a background thread with a generated installer and tests the update
 * check and the download against it. The lazy Service starts the server once for every test in the
 * class and waits until it answers. The tests cover three things: the version comparison, a check
 * started by hand that downloads the installer while the progress bar advances, and the daily
 * check that opens the update window only when the last check is more than a day old.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EasyFormula.Tests
{
    public class UpdateTests
    {
        private const string Offered = "9.0";

        private static readonly Version Running = typeof(UpdateForm).Assembly.GetName().Version;

        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "EasyFormulaUpdateService");

        /// <summary>
        /// The installer is 20000 bytes of i * 7 truncated to a byte, so i = 37 gives 259, which
        /// becomes 3; the pattern lets the test compare the download byte by byte.
        /// </summary>
        private static readonly byte[] Installer = Enumerable.Range(0, 20000).Select(i => (byte)(i * 7)).ToArray();

        private const string InstallerName = "EasyFormulaSetup.exe";

        /// <summary>
        /// Lazy starts the server only once, even when tests ask for it at the same time. The
        /// server gets the port from the test service address, the offered version and the
        /// installer path.
        /// </summary>
        private static readonly Lazy<bool> Service = new Lazy<bool>(() =>
        {
            TestHost.Use();
            Directory.CreateDirectory(Folder);
            File.WriteAllBytes(Path.Combine(Folder, InstallerName), Installer);
            string port = new Uri(TestHost.UpdateServiceUrl).Port.ToString();
            new Thread(() => UpdateServer.Program.Main(new[] { port, Offered, Path.Combine(Folder, InstallerName) })) { IsBackground = true }.Start();
            Stopwatch waited = Stopwatch.StartNew();
            // The check is polled every 100 ms until the server offers an update to version 0.0,
            // for at most 10 seconds. The Lazy returns true either way.
            while (!CheckForUpdate.CheckNewVersion(new Version(0, 0)) && waited.Elapsed.TotalSeconds < 10)
                Thread.Sleep(100);
            return true;
        });

        [Fact]
        public void OnlyAnOlderRunningVersionIsOfferedTheUpdate()
        {
            Assert.True(Service.Value);
            // Against the offered 9.0, the version 8.9.9 is older and gets the offer, while 9.0
            // itself and 9.0.1 do not.
            Assert.True(CheckForUpdate.CheckNewVersion(new Version(8, 9, 9)));
            Assert.False(CheckForUpdate.CheckNewVersion(new Version(Offered)));
            Assert.False(CheckForUpdate.CheckNewVersion(new Version(9, 0, 1)));
            try
            {
                // With the service setting pointed at another address, the check must report no
                // update. The finally block restores the setting so that later tests reach the
                // local server again.
                Properties.Settings.Default[TestHost.ServiceSetting] = "http://127.0.0.1:9/WebService.asmx";
                Assert.False(CheckForUpdate.CheckNewVersion(new Version(0, 0)));
            }
            finally
            {
                Properties.Settings.Default[TestHost.ServiceSetting] = TestHost.UpdateServiceUrl;
            }
        }

        [Fact]
        public void CheckByHandDownloadsTheInstallerBlockByBlock()
        {
            Assert.True(Service.Value);
            string download = Path.Combine(Path.GetTempPath(), InstallerName);
            List<string> messages = new List<string>();
            byte[] downloaded = null;
            ProgressBar progress = null;
            int progressAtTheEnd = 0;
            UpdateForm updateForm = null;
            Dialogs.Answer(() =>
            {
                using (updateForm = new UpdateForm(false))
                    updateForm.ShowDialog();
            }, form =>
            {
                if (form == updateForm)
                {
                    // The handler keeps the progress bar so it can be read later, then clicks the
                    // button that starts the check.
                    progress = Dialogs.Find<ProgressBar>(form, "21322");
                    Dialogs.Click(form, "21372");
                    return;
                }
                messages.Add(Dialogs.Message(form));
                // The first message is answered yes to accept the offer. At the second message,
                // the file and the bar are read before answering no, and the update window is then
                // closed so that ShowDialog returns.
                if (messages.Count == 1)
                {
                    Dialogs.Click(form, "yesButton");
                    return;
                }
                downloaded = File.ReadAllBytes(download);
                progressAtTheEnd = progress.Value;
                Dialogs.Click(form, "noButton");
                updateForm.Close();
            });
            // The offer, then whether to run the installer.
            Assert.Equal(new[] { "20588", "21082" }, messages);
            Assert.Equal(Installer, downloaded);
            // Two blocks of 8192 bytes do not fill the bar: the third callback does.
            Assert.Equal(Installer.Length, progress.Maximum);
            Assert.Equal(Installer.Length, progressAtTheEnd);
            // After the answer no, the downloaded file must be deleted.
            Assert.False(File.Exists(download));
        }

        [Fact]
        public void DailyCheckRunsOnlyAfterMoreThanADayAndOpensTheUpdateWindow()
        {
            Assert.True(Service.Value);
            // A check made 23 hours ago is too recent. The one-second wait gives any background
            // check time to change the setting before the test asserts that it did not.
            DateTime recent = DateTime.Now.AddHours(-23);
            Properties.Settings.Default.LastCheckUpdate = recent;
            Utils.CheckUpdates();
            Thread.Sleep(1000);
            Assert.Equal(recent, Properties.Settings.Default.LastCheckUpdate);

            Properties.Settings.Default.LastCheckUpdate = DateTime.Now.AddHours(-25);
            List<string> shown = new List<string>();
            Dialogs.Answer(() =>
            {
                Utils.CheckUpdates();
                Stopwatch waited = Stopwatch.StartNew();
                // Messages are pumped for up to 20 seconds so the check, started from the
                // background, can show the update window and then its offer.
                while (shown.Count < 2 && waited.Elapsed.TotalSeconds < 20)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }, form =>
            {
                shown.Add(form is UpdateForm ? "UpdateForm" : Dialogs.Message(form));
                if (!(form is UpdateForm))
                {
                    Dialogs.Click(form, "noButton");
                    Application.OpenForms.OfType<UpdateForm>().Single().Close();
                }
            });
            Assert.Equal(new[] { "UpdateForm", "20588" }, shown);
            // Once the check has run, the time of the last check is set to the present.
            Assert.InRange(Properties.Settings.Default.LastCheckUpdate, DateTime.Now.AddMinutes(-1), DateTime.Now);
        }
    }
}
