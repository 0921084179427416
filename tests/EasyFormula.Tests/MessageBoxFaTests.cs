/*
 * Checks that both message box variants, this one and the EasyLock one, return the button the user
 * pressed, and None when the window is closed without pressing a button. Dialogs.Answer runs the
 * call that shows the box, and its handler inspects the open box and then clicks a named button or
 * closes it. The result variable is read only after the showing call has returned.
 */
using System.Windows.Forms;
using Xunit;

namespace EasyFormula.Tests
{
    public class MessageBoxFaTests
    {
        [Fact]
        public void ReturnsTheButtonPressedAndNoneWhenClosedOtherwise()
        {
            // The result starts at Abort, a value that neither case expects, so a box that never
            // sets the result cannot pass by accident.
            MBFDialogResult result = MBFDialogResult.Abort;
            RightToLeft rightToLeft = RightToLeft.No;
            string message = null;
            Dialogs.Answer(() => result = MessageBoxFa.Show("Text", "Title", MessageBoxFaButtons.YesNoCancel, MessageBoxFaIcon.Question),
                box => { rightToLeft = box.RightToLeft; message = Dialogs.Message(box); Dialogs.Click(box, "noButton"); });
            Assert.Equal(MBFDialogResult.No, result);
            Assert.Equal(RightToLeft.Yes, rightToLeft);
            Assert.Equal("Text", message);

            Dialogs.Answer(() => result = MessageBoxFa.Show("Text", "Title", MessageBoxFaButtons.RetryCancel, MessageBoxFaIcon.Warning),
                box => box.Close());
            Assert.Equal(MBFDialogResult.None, result);
        }

        [Fact]
        public void EasyLockBoxReturnsTheButtonPressedAndNoneWhenClosedOtherwise()
        {
            MBFDialogResult result = MBFDialogResult.Abort;
            Dialogs.Answer(() => result = EasyLock.MessageBoxFa.Show("Text", "Title", EasyLock.MessageBoxFaButtons.AbortRetryIgnore, MessageBoxFaIcon.Error),
                box => Dialogs.Click(box, "ignoreButton"));
            Assert.Equal(MBFDialogResult.Ignore, result);

            Dialogs.Answer(() => result = EasyLock.MessageBoxFa.Show("Text", "Title", EasyLock.MessageBoxFaButtons.OK, MessageBoxFaIcon.Information),
                box => box.Close());
            Assert.Equal(MBFDialogResult.None, result);
        }
    }
}
