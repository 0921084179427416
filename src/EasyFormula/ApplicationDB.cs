using System.IO;

namespace EasyFormula
{
    public static class ApplicationDB
    {
        /// <summary>
        /// The database file beside the executable.
        /// </summary>
        public static string PPath
        {
            get { return Path.Combine(Program.currentDirectory, Program.DBName + ".mdb"); }
        }
    }
}
