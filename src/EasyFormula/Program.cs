/*
 * Starts the application at most once per install folder. Main takes a mutex named from the
 * executable's folder, checks activation over the shared OLE DB connection, then runs the main
 * form. The static fields it reads are initialized in textual order.
 */
using System;
using System.Windows.Forms;
using System.IO;
using EasyLock;
using System.Data.OleDb;
using System.Threading;
using EasyFormula.Properties;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace EasyFormula
{
    static class Program
    {
        /// <summary>
        /// نقطه شروع اصلی برنامه
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Backslashes become underscores because Windows treats a backslash in a mutex name as
            // a namespace separator; a folder C:\Apps\EF gives EasyFormulaC:_Apps_EF.
            using (Mutex mutex = new Mutex(false, "EasyFormula" + currentDirectory.Replace('\\', '_')))
            {
                // A zero timeout returns at once, so a second instance in the same folder exits
                // without showing a window.
                if (!mutex.WaitOne(0, false))
                {
                    return;
                }

                // On failed activation, leaving the using block releases the mutex.
                if (!ESLock.CheckActivation(connection)) return;

                Application.Run(new MainForm());
            }
        }

        // Declared before conStr, which reads both through ApplicationDB.PPath.
        public static string currentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
        public static string DBName = "EFormula";

        public static string conStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ApplicationDB.PPath + "";
        public static OleDbConnection connection = new OleDbConnection(conStr);

        public static string SoftwareName = "EasyFormula.Pro";
        public static string SoftwareNameFa = "فرمول نویس هوشمند";
        public static string ProductID = "1";
        public static string PayID = "1";
        
        public static EasyEncryption ESLock = new EasyEncryption("BrireLor.Pro", "EasyFormula");
        
        public static String PublishDate = "1397/02/12";
        public static String Manager = "علی نمونه";
        public static String VersionType = "Pro";
        public static Bitmap AboutLogo = Resources.EasyFormula_64;

    }
}
