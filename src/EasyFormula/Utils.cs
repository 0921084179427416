using System;
using System.Threading;

namespace EasyFormula
{
    public class Utils
    {
        static ThreadStart CheckUpdate;
        public static void CheckUpdates()
        {
            // Runs the check only when more than a full day has passed since the stored
            // LastCheckUpdate; exactly 24 hours is not enough.
            TimeSpan thisTime = new TimeSpan(DateTime.Now.Ticks);//By timeSpan you can calculate time range between tow date time                  
            TimeSpan lastTime = new TimeSpan(Properties.Settings.Default.LastCheckUpdate.Ticks);
            if (thisTime.Subtract(lastTime).TotalDays > 1)
            {
                if (CheckUpdate == null)
                {
                    CheckUpdate = new ThreadStart(Action);
                }
                // A fresh thread per call keeps the caller from waiting on the web request. It is
                // STA for the window it may open, and a background thread so it never keeps the
                // program from closing.
                var recommendationThread = new Thread(CheckUpdate);
                recommendationThread.SetApartmentState(ApartmentState.STA);
                recommendationThread.IsBackground = true;
                recommendationThread.Start();
            }

        }

        private static void Action()
        {
            // The timestamp is saved before the check, so a failed or slow check still postpones
            // the next one by a day.
            Properties.Settings.Default.LastCheckUpdate = DateTime.Now;
            Properties.Settings.Default.Save();

            Version newVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            bool result = CheckForUpdate.CheckNewVersion(newVersion);

            if (result)
            {
                UpdateForm frm = new UpdateForm(true);
                frm.ShowDialog();
            }
        }
    }
}
