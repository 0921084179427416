/*
 * Looks up the product's latest version on the update web service from a background thread. If the
 * form agrees through OnCheckForUpdateFinished, it then streams the installer into the temp folder
 * in 8192-byte blocks. Every call back into UpdateForm goes through form.Invoke, so the handlers
 * run on the form's thread and the worker waits for each one to return. GetVersionInfo turns any
 * exception, including an unparsable version string, into the error flag instead of throwing, so
 * both the thread and CheckNewVersion receive failures as data.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using EasyFormula.ir.valdalor.product;

namespace EasyFormula
{
    /// <summary>
    /// Asks the update web service for the latest version and downloads its installer on a worker
    /// thread, reporting to the UpdateForm through its Invoke.
    /// </summary>
    public class CheckForUpdate
    {
        private readonly UpdateForm form;

        private Thread thread;

        public CheckForUpdate(UpdateForm form)
        {
            this.form = form;
        }

        public void OnCheckForUpdate()
        {
            // Each call makes a new thread and overwrites the field, so StopThread reaches only
            // the latest one.
            thread = new Thread(Run);
            // A background thread does not keep the process alive once the foreground threads end.
            thread.IsBackground = true;
            thread.Start();
        }

        public void StopThread()
        {
            // The field stays null until OnCheckForUpdate has run.
            if (thread != null && thread.IsAlive)
            {
                thread.Abort();
            }
        }

        /// <summary>
        /// True when the service offers a version newer than current; false when not or when the
        /// call fails.
        /// </summary>
        public static bool CheckNewVersion(Version current)
        {
            DownloadedVersionInfo versionInfo = GetVersionInfo();
            // error is tested first because on failure latestVersion is never set. For example, if
            // the service returns 1.2.0 and current is 1.1.5, CompareTo is positive and the result
            // is true.
            return !versionInfo.error && versionInfo.latestVersion.CompareTo(current) > 0;
        }

        private static DownloadedVersionInfo GetVersionInfo()
        {
            DownloadedVersionInfo versionInfo = new DownloadedVersionInfo();
            try
            {
                using (WebService service = new WebService())
                {
                    versionInfo.latestVersion = new Version(service.GetVersionInfo(Program.ProductID, out versionInfo.installerUrl,
                        out versionInfo.homeUrl, out versionInfo.size, out versionInfo.date));
                }
            }
            catch (Exception)
            {
                versionInfo.error = true;
            }
            return versionInfo;
        }

        private void Run()
        {
            DownloadedVersionInfo versionInfo = GetVersionInfo();
            // The handler's bool result decides whether to go on, and it receives versionInfo even
            // when error is set.
            if (!(bool)form.Invoke(new DelegateCheckForUpdateFinished(form.OnCheckForUpdateFinished), versionInfo))
            {
                return;
            }
            DownloadInstallerInfo info = new DownloadInstallerInfo();
            // The file keeps its name from the URL path, so a path of /files/setup.exe becomes
            // setup.exe in the temp folder.
            info.path = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(versionInfo.installerUrl).LocalPath));
            try
            {
                using (WebClient client = new WebClient())
                using (BinaryReader reader = new BinaryReader(client.OpenRead(versionInfo.installerUrl)))
                using (FileStream file = File.Create(info.path))
                {
                    byte[] block;
                    // ReadBytes returns an empty array at the end of the stream, which ends the
                    // loop.
                    while ((block = reader.ReadBytes(8192)).Length > 0)
                    {
                        file.Write(block, 0, block.Length);
                        form.Invoke(new DelegateDownloadingInstallerFile(form.OnDownloadingInstallerFile));
                    }
                }
            }
            catch (Exception)
            {
                info.error = true;
            }
            // This is sent on success and on failure alike, and info.error tells the form which
            // one happened.
            form.Invoke(new DelegateDownloadInstallerFinished(form.OnDownloadInstallerFinished), info);
        }
    }
}
