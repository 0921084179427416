/*
 * Runs the application's entry point through reflection and records the windows it shows. With no
 * stored data, the activation window appears first and then a message. When another thread already
 * holds the mutex for the folder, nothing appears.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EasyFormula.Tests
{
    public class ProgramTests
    {
        private static void Main()
        {
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Fact]
        public void StartWithNothingStoredShowsTheActivationWindowAndNoMainWindow()
        {
            TestHost.Use();
            // Removing the stored file makes the start behave as a first run.
            File.Delete(ApplicationDB.PPath);
            List<string> shown = new List<string>();
            Dialogs.Answer(Main, form =>
            {
                shown.Add(form.Name == "mBox" ? Dialogs.Message(form) : form.Name);
                if (form.Name == "ActivationForm")
                {
                    Dialogs.Click(form, "btnSend");
                    Dialogs.Click(form, "btnCancel");
                }
                else
                    form.Close();
            });
            Assert.Equal(new[] { "ActivationForm", "Please call (ValdaLor)" }, shown);
        }

        [Fact]
        public void SecondStartInTheSameFolderShowsNothing()
        {
            TestHost.Use();
            // Backslashes in the folder path become underscores because a backslash in a mutex
            // name is read as a namespace separator.
            using (Mutex mutex = new Mutex(false, "EasyFormula" + Program.currentDirectory.Replace('\\', '_')))
            using (ManualResetEvent release = new ManualResetEvent(false))
            using (ManualResetEvent held = new ManualResetEvent(false))
            {
                // A mutex is reentrant for its owner, so the start on this thread would acquire it
                // as well; the mutex is therefore held on another thread. That thread also
                // releases it after release is set, because only the owner may release a mutex.
                Thread first = new Thread(() => { mutex.WaitOne(); held.Set(); release.WaitOne(); mutex.ReleaseMutex(); });
                first.Start();
                held.WaitOne();
                List<Form> shown = new List<Form>();
                Dialogs.Answer(Main, form => { shown.Add(form); form.Close(); });
                release.Set();
                first.Join();
                Assert.Empty(shown);
            }
        }
    }
}
