namespace EasyLock
{
    using System.CodeDom.Compiler;
    using System.Management;
    using System.Security.Principal;
    using System.Web;
    using System.Windows.Forms;

    public enum ActivationType
    {
        Activation,
        Extension
    }

    internal enum CodeValidator
    {
        ActiveError,
        SystemError,
        CustomerError,
        DateError,
        EndDateError,
        OK
    }

    public enum DateFormats
    {
        ShortDate,
        LongDate
    }

    public enum FarsiWeekDays : byte
    {
        شنبه,
        يكشنبه,
        دوشنبه,
        سه_شنبه,
        چهارشنبه,
        پنجشنبه,
        جمعه
    }

    public enum IBFDialogResult
    {
        None,
        OK,
        Cancel
    }

    public struct IBFOutput
    {
        public string ReturnedText;
        public IBFDialogResult Result;
    }

    public enum InputBoxTextSize
    {
        Short = 80,
        Long = 240,
        Medium = 160
    }

    public enum InputBoxValidateType
    {
        None,
        Integer,
        Fractional,
        Date,
        Time
    }

    public enum MessageBoxFaButtons
    {
        AbortRetryIgnore,
        OK,
        OKCancel,
        RetryCancel,
        YesNo,
        YesNoCancel
    }

    public enum MessageBoxFaDefaultButton
    {
        Button1,
        Button2,
        Button3
    }
}
