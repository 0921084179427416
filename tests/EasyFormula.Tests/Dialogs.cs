using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace EasyFormula.Tests
{
    /// <summary>
    /// Answers the windows that open while an action runs, as a user would: each newly shown
    /// form is handed once to answer, on its own thread.
    /// </summary>
    internal static class Dialogs
    {
        /// <summary>
        /// Every box plays a system sound. Where ALSA has no sound card, Mono's player spins a
        /// processor for the rest of the process, so the tests play to ALSA's null device.
        /// </summary>
        static Dialogs()
        {
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "asound.conf"));
        }

        public static void Answer(Action action, Action<Form> answer)
        {
            HashSet<Form> seen = new HashSet<Form>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.Visible && seen.Add(form))
                            form.BeginInvoke(answer, form);
                    }
                };
                timer.Start();
                action();
            }
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        /// <summary>
        /// The message of a MessageBoxFa box.
        /// </summary>
        public static string Message(Form box)
        {
            return Find<Label>(box, "label1").Text;
        }
    }

    internal static class TestHost
    {
        /// <summary>
        /// Puts the program in the test's folder, where its EFormula.sql is, in place of the
        /// test host's, and points the update service where App.config says: under Mono the
        /// settings do not read the test's configuration file.
        /// </summary>
        static TestHost()
        {
            Program.currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Program.connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ApplicationDB.PPath);
            ClientSettingsSection settings = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/EasyFormula.Properties.Settings");
            UpdateServiceUrl = settings.Settings.Get(ServiceSetting).Value.ValueXml.InnerText;
            Properties.Settings.Default[ServiceSetting] = UpdateServiceUrl;
        }

        public const string ServiceSetting = "EasyFormula_ir_valdalor_product_WebService";

        public static readonly string UpdateServiceUrl;

        /// <summary>
        /// Makes sure the static constructor has run.
        /// </summary>
        public static void Use()
        {
        }
    }
}
