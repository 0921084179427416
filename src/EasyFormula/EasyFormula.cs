using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO.Compression;
using System.Management;
using System.Security.Principal;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EasyFormula
{
    public delegate bool DelegateCheckForUpdateFinished(DownloadedVersionInfo versionInfo);

    public delegate void DelegateDownloadInstallerFinished(DownloadInstallerInfo info);

    public delegate void DelegateDownloadingInstallerFile();

    public struct DownloadInstallerInfo
    {
        public bool error;
        public string path;
    }

    public struct DownloadedVersionInfo
    {
        public bool error;
        public Version latestVersion;
        public string installerUrl;
        public string homeUrl;
        public int size;
        public DateTime date;
    }

    public enum FarsiWeekDays : byte
    {
        شنبه = 0,
        يكشنبه = 1,
        دوشنبه = 2,
        سه_شنبه = 3,
        چهارشنبه = 4,
        پنجشنبه = 5,
        جمعه = 6,
    }

    public enum IBFDialogResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
    }

    public struct IBFOutput
    {
        public string ReturnedText;
        public IBFDialogResult Result;
    }

    public enum InputBoxTextSize
    {
        Short = 80,
        Medium = 160,
        Long = 240,
    }

    public enum InputBoxValidateType
    {
        None = 0,
        Integer = 1,
        Fractional = 2,
        Date = 3,
        Time = 4,
    }
}

namespace EasyFormula.GeneticProgramming
{
    public enum GPGeneType
    {
        Function,
        Argument,
    }
}

namespace EasyFormula.SelectionAlgorithms
{
    public interface ISelectionMethod
    {
        void ApplySelection(ArrayList chromosomes, int size);
    }
}
#pragma warning disable 1591

namespace EasyFormula.ir.valdalor.product
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void AddCommentCompletedEventHandler(object sender, AddCommentCompletedEventArgs e);
}

#pragma warning restore 1591
