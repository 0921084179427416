/*
 * Shows a modal right-to-left message dialog with an optional icon and a matching system sound,
 * and reports which button closed it. Each static Show overload fills in defaults, builds a
 * private mBox form, runs it with ShowDialog, disposes it and returns its Result. The mBox
 * constructor sets the window width from the measured label width and the chosen button set. It
 * sets the tab order so the chosen default button takes first focus. Button clicks and the closing
 * of the window both pass through one handler, and a flag shared between those two calls tells a
 * button close apart from a plain window close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using EasyFormula;
using EasyFormula.Properties;

namespace EasyLock
{
    /// <summary>
    /// Static entry point; all dialog work happens in the nested form and the static Show
    /// overloads.
    /// </summary>
    public class MessageBoxFa
    {
        /// <summary>
        /// Form built entirely in its constructor. The expected lifecycle is: construct, show
        /// modally once, dispose, then read Result.
        /// </summary>
        private class mBox : Form
        {
            /// <summary>
            /// Set when a button click is handled and cleared when the close notification that
            /// follows arrives. This lets the close path keep the button's result instead of
            /// overwriting it with None.
            /// </summary>
            private bool aButtonClicked;

            /// <summary>
            /// Backing delegate for FormClose. The constructor subscribes AbuttonClicked, so it
            /// holds at least that handler by the time Form_Close invokes it.
            /// </summary>
            private EventHandler q;

            private Button okButton;

            private Label label1;

            private Button cancelButton;

            private Button yesButton;

            private Button noButton;

            private Button retryButton;

            private Button abortButton;

            private Button ignoreButton;

            private PictureBox pictureBox1;

            private SystemSound sound;

            /// <summary>
            /// Written only by AbuttonClicked. It is a plain property on the object, so callers can
            /// still read it after Dispose.
            /// </summary>
            public MBFDialogResult Result { get; private set; }

            /// <summary>
            /// Raised from Form_Close once the window has closed. This gives AbuttonClicked a
            /// second call with the form itself as sender.
            /// </summary>
            public event EventHandler FormClose
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                add
                {
                    // Lock-free update: read the current list, build the combined list, and swap
                    // it in only if q still holds the list that was read.
                    EventHandler eventHandler = q;
                    EventHandler eventHandler2;
                    do
                    {
                        eventHandler2 = eventHandler;
                        EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                        // If another thread changed q in between, CompareExchange returns that
                        // newer list, the comparison below fails and the loop retries with it.
                        eventHandler = Interlocked.CompareExchange(ref q, value2, eventHandler2);
                    }
                    while (eventHandler != eventHandler2);
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                remove
                {
                    // Same retry pattern as add, using Delegate.Remove; removing a handler that is
                    // not in the list leaves the list as it was.
                    EventHandler eventHandler = q;
                    EventHandler eventHandler2;
                    do
                    {
                        eventHandler2 = eventHandler;
                        EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                        eventHandler = Interlocked.CompareExchange(ref q, value2, eventHandler2);
                    }
                    while (eventHandler != eventHandler2);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
            }

            /// <summary>
            /// Builds the layout in stages: the optional icon and its sound, then the label, then
            /// the button set. The button positions and the window width depend on the label's
            /// measured width. Window properties and event wiring come last.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public mBox(string text, string title, MessageBoxFaButtons buttons, MessageBoxFaIcon icon, MessageBoxFaDefaultButton defaultButton, bool showintaskbar)
            {
                // num is the left X of the first button and num2 is the client width; both are set
                // by the button switch. If buttons matches no case, both stay 0, giving a
                // zero-width window with no buttons.
                int num = 0;
                int num2 = 0;
                // Horizontal space reserved for the icon: the 32 px image plus a 10 px gap. It is
                // reset to 0 without an icon, so the label then starts at x 10.
                int num3 = 42;
                okButton = new Button();
                label1 = new Label();
                cancelButton = new Button();
                yesButton = new Button();
                noButton = new Button();
                retryButton = new Button();
                abortButton = new Button();
                ignoreButton = new Button();
                // The picture box exists only when an icon is requested, so every later use,
                // including EndInit, is guarded by this same test.
                if (icon != MessageBoxFaIcon.None)
                {
                    pictureBox1 = new PictureBox();
                    ((ISupportInitialize)pictureBox1).BeginInit();
                }
                // Holds layout until ResumeLayout and PerformLayout at the end, so the controls
                // are not laid out again as each one is added.
                SuspendLayout();
                if (icon != MessageBoxFaIcon.None)
                {
                    // RightToLeftLayout is set on the form later, which mirrors X coordinates. The
                    // left-based positions computed here therefore count from the right edge, for
                    // example the icon at x 10 ends up at the top right.
                    pictureBox1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                    // Each icon picks an image and a system sound. Error, Hand and Stop share the
                    // Hand sound, Information uses Asterisk, and Warning uses Exclamation. A value
                    // not listed leaves both unset, and the null check in Form_Load then skips the
                    // sound.
                    switch (icon)
                    {
                        case MessageBoxFaIcon.Asterisk:
                            pictureBox1.Image = Resources.Asterrisk;
                             sound = SystemSounds.Asterisk;
                            break;
                        case MessageBoxFaIcon.Error:
                            pictureBox1.Image = Resources.Error;
                             sound = SystemSounds.Hand;
                            break;
                        case MessageBoxFaIcon.Exclamation:
                            pictureBox1.Image = Resources.Exclamation;
                             sound = SystemSounds.Exclamation;
                            break;
                        case MessageBoxFaIcon.Hand:
                            pictureBox1.Image = Resources.Hand;
                             sound = SystemSounds.Hand;
                            break;
                        case MessageBoxFaIcon.Information:
                            pictureBox1.Image = Resources.Information;
                             sound = SystemSounds.Asterisk;
                            break;
                        case MessageBoxFaIcon.Question:
                            pictureBox1.Image = Resources.Question;
                             sound = SystemSounds.Question;
                            break;
                        case MessageBoxFaIcon.Stop:
                            pictureBox1.Image = Resources.Stop;
                             sound = SystemSounds.Hand;
                            break;
                        case MessageBoxFaIcon.Warning:
                            pictureBox1.Image = Resources.Warning;
                             sound = SystemSounds.Exclamation;
                            break;
                    }
                    pictureBox1.Location = new Point(10, 10);
                    pictureBox1.Name = "pictureBox1";
                    pictureBox1.Size = new Size(32, 32);
                    // AutoSize makes the picture box take the image's own size, so the 32 by 32
                    // set above is only a starting value.
                    pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
                    pictureBox1.TabIndex = 0;
                    pictureBox1.TabStop = false;
                    pictureBox1.WaitOnLoad = true;
                    Controls.Add(pictureBox1);
                }
                else
                {
                    num3 = 0;
                    // Even with no icon, the dialog still plays a sound when it loads.
                    sound = SystemSounds.Question;
                }
                label1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                label1.AutoSize = true;
                // The label starts after the icon space; y 20 keeps it above the button row at y
                // 60.
                label1.Location = new Point(10 + num3, 20);
                label1.Name = "label1";
                label1.TabIndex = 1;
                label1.Font = new Font("Vusra", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
                // Text is set after AutoSize, so the label's width follows the text, and the
                // button switch below reads that width to size the window.
                label1.Text = text;
                label1.TextAlign = ContentAlignment.MiddleCenter;
                Controls.Add(label1);
                // Window width is the larger of two values: the width the label needs (label width
                // + 20 + num3), and a minimum that fits the buttons with 32 px on each side. The
                // minimum is 144 = 80 + 64 for one button, 234 = 2×80 + 10 + 64 for two, and 324 =
                // 3×80 + 2×10 + 64 for three. When the label is wider, the buttons are centred:
                // num = (width − span) / 2, where span is 80, 170 or 260.
                switch (buttons)
                {
                    case MessageBoxFaButtons.AbortRetryIgnore:
                        // Example: a 300 px label with an icon needs 300 + 20 + 42 = 362 > 324.
                        // The width becomes 362 and num = (362 − 260) / 2 = 51, so the buttons sit
                        // at 51, 141 and 231 before mirroring. Integer division drops the half
                        // pixel when the difference is odd.
                        if (label1.Size.Width + 20 + num3 > 324)
                        {
                            num2 = label1.Width + 20 + num3;
                            num = (num2 - 260) / 2;
                        }
                        else
                        {
                            num2 = 324;
                            num = 32;
                        }
                        abortButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                        abortButton.Location = new Point(num, 60);
                        abortButton.Name = "abortButton";
                        abortButton.Size = new Size(80, 23);
                        abortButton.Text = "انصراف";
                        abortButton.UseVisualStyleBackColor = true;
                        abortButton.Visible = true;
                        abortButton.Click += AbuttonClicked;
                        Controls.Add(abortButton);
                        retryButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                        // Each following button sits one button width plus a 10 px gap after the
                        // previous one, so the third lands at num + 180 = num + 2 × 90.
                        retryButton.Location = new Point(num + 80 + 10, 60);
                        retryButton.Name = "retryButton";
                        retryButton.Size = new Size(80, 23);
                        retryButton.Text = "تلاش مجدد";
                        retryButton.UseVisualStyleBackColor = true;
                        retryButton.Visible = true;
                        retryButton.Click += AbuttonClicked;
                        Controls.Add(retryButton);
                        ignoreButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                        ignoreButton.Location = new Point(num + 180, 60);
                        ignoreButton.Name = "ignoreButton";
                        ignoreButton.Size = new Size(80, 23);
                        ignoreButton.Text = "نادیده";
                        ignoreButton.UseVisualStyleBackColor = true;
                        ignoreButton.Visible = true;
                        ignoreButton.Click += AbuttonClicked;
                        Controls.Add(ignoreButton);
                        // The button given TabIndex 2 comes first in tab order, after the picture
                        // box (TabStop off) and the label (which cannot take focus). It therefore
                        // holds focus when the dialog opens and responds to Enter. The other two
                        // indices rotate, so Tab then walks through the rest in order.
                        switch (defaultButton)
                        {
                            case MessageBoxFaDefaultButton.Button1:
                                abortButton.TabIndex = 2;
                                retryButton.TabIndex = 3;
                                ignoreButton.TabIndex = 4;
                                break;
                            case MessageBoxFaDefaultButton.Button2:
                                abortButton.TabIndex = 4;
                                retryButton.TabIndex = 2;
                                ignoreButton.TabIndex = 3;
                                break;
                            case MessageBoxFaDefaultButton.Button3:
                                abortButton.TabIndex = 3;
                                retryButton.TabIndex = 4;
                                ignoreButton.TabIndex = 2;
                                break;
                        }
                        break;
                    case MessageBoxFaButtons.OK:
                        // Single-button case: the minimum is 144 and a wider label centres the
                        // button at (width − 80) / 2. Its TabIndex is fixed at 2, so defaultButton
                        // has no effect here.
                        if (label1.Size.Width + 20 + num3 > 144)
                        {
                            num2 = label1.Width + 20 + num3;
                            num = (num2 - 80) / 2;
                        }
                        else
                        {
                            num2 = 144;
                            num = 32;
                        }
                        okButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                        okButton.Location = new Point(num, 60);
                        okButton.Name = "okButton";
                        okButton.Size = new Size(80, 23);
                        okButton.TabIndex = 2;
                        okButton.Text = "تایید";
                        okButton.UseVisualStyleBackColor = true;
                        okButton.Visible = true;
                        okButton.Click += AbuttonClicked;
                        Controls.Add(okButton);
                        break;
                    case MessageBoxFaButtons.OKCancel:
                        if (label1.Size.Width + 20 + num3 > 234)
                        {
                            num2 = label1.Width + 20 + num3;
                            num = (num2 - 170) / 2;
                        }
                        else
                        {
                            num2 = 234;
                            num = 32;
                        }
                        okButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                        okButton.Location = new Point(num, 60);
                        okButton.Name = "okButton";
                        okButton.Size = new Size(80, 23);
                        okButton.Text = "تایید";
                        okButton.UseVisualStyleBackColor = true;
                        okButton.Visible = true;
                        okButton.Click += AbuttonClicked;
                        Controls.Add(okButton);
                        cancelButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                        cancelButton.Location = new Point(num + 80 + 10, 60);
                        cancelButton.Name = "cancelButton";
                        cancelButton.Size = new Size(80, 23);
                        cancelButton.Text = "انصراف";
                        cancelButton.UseVisualStyleBackColor = true;
                        cancelButton.Visible = true;
                        cancelButton.Click += AbuttonClicked;
                        Controls.Add(cancelButton);
                        // Two-button sets have no third button, so Button3 falls back to the same
                        // order as Button1.
                        switch (defaultButton)
                        {
                            case MessageBoxFaDefaultButton.Button1:
                                okButton.TabIndex = 2;
                                cancelButton.TabIndex = 3;
                                break;
                            case MessageBoxFaDefaultButton.Button2:
                                okButton.TabIndex = 3;
                                cancelButton.TabIndex = 2;
                                break;
                            case MessageBoxFaDefaultButton.Button3:
                                okButton.TabIndex = 2;
                                cancelButton.TabIndex = 3;
                                break;
                        }
                        break;
                    case MessageBoxFaButtons.RetryCancel:
                        if (label1.Size.Width + 20 + num3 > 234)
                        {
                            num2 = label1.Width + 20 + num3;
                            num = (num2 - 170) / 2;
                        }
                        else
                        {
                            num2 = 234;
                            num = 32;
                        }
                        retryButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                        retryButton.Location = new Point(num, 60);
                        retryButton.Name = "retryButton";
                        retryButton.Size = new Size(80, 23);
                        retryButton.Text = "تلاش مجدد";
                        retryButton.UseVisualStyleBackColor = true;
                        retryButton.Visible = true;
                        retryButton.Click += AbuttonClicked;
                        Controls.Add(retryButton);
                        cancelButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                        cancelButton.Location = new Point(num + 80 + 10, 60);
                        cancelButton.Name = "cancelButton";
                        cancelButton.Size = new Size(80, 23);
                        cancelButton.Text = "انصراف";
                        cancelButton.UseVisualStyleBackColor = true;
                        cancelButton.Visible = true;
                        Controls.Add(cancelButton);
                        cancelButton.Click += AbuttonClicked;
                        switch (defaultButton)
                        {
                            case MessageBoxFaDefaultButton.Button1:
                                retryButton.TabIndex = 2;
                                cancelButton.TabIndex = 3;
                                break;
                            case MessageBoxFaDefaultButton.Button2:
                                retryButton.TabIndex = 3;
                                cancelButton.TabIndex = 2;
                                break;
                            case MessageBoxFaDefaultButton.Button3:
                                retryButton.TabIndex = 2;
                                cancelButton.TabIndex = 3;
                                break;
                        }
                        break;
                    case MessageBoxFaButtons.YesNo:
                        if (label1.Size.Width + 20 + num3 > 234)
                        {
                            num2 = label1.Width + 20 + num3;
                            num = (num2 - 170) / 2;
                        }
                        else
                        {
                            num2 = 234;
                            num = 32;
                        }
                        yesButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                        yesButton.Location = new Point(num, 60);
                        yesButton.Name = "yesButton";
                        yesButton.Size = new Size(80, 23);
                        yesButton.Text = "بله";
                        yesButton.UseVisualStyleBackColor = true;
                        yesButton.Visible = true;
                        yesButton.Click += AbuttonClicked;
                        Controls.Add(yesButton);
                        noButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                        noButton.Location = new Point(num + 10 + 80, 60);
                        noButton.Name = "noButton";
                        noButton.Size = new Size(80, 23);
                        noButton.Text = "خیر";
                        noButton.UseVisualStyleBackColor = true;
                        noButton.Visible = true;
                        noButton.Click += AbuttonClicked;
                        Controls.Add(noButton);
                        switch (defaultButton)
                        {
                            case MessageBoxFaDefaultButton.Button1:
                                yesButton.TabIndex = 2;
                                noButton.TabIndex = 3;
                                break;
                            case MessageBoxFaDefaultButton.Button2:
                                yesButton.TabIndex = 3;
                                noButton.TabIndex = 2;
                                break;
                            case MessageBoxFaDefaultButton.Button3:
                                yesButton.TabIndex = 2;
                                noButton.TabIndex = 3;
                                break;
                        }
                        break;
                    case MessageBoxFaButtons.YesNoCancel:
                        if (label1.Size.Width + 20 + num3 > 324)
                        {
                            num2 = label1.Width + 20 + num3;
                            num = (num2 - 260) / 2;
                        }
                        else
                        {
                            num2 = 324;
                            num = 32;
                        }
                        yesButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                        yesButton.Location = new Point(num, 60);
                        yesButton.Name = "yesButton";
                        yesButton.Size = new Size(80, 23);
                        yesButton.Text = "بله";
                        yesButton.UseVisualStyleBackColor = true;
                        yesButton.Visible = true;
                        yesButton.Click += AbuttonClicked;
                        Controls.Add(yesButton);
                        noButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                        noButton.Location = new Point(num + 10 + 80, 60);
                        noButton.Name = "noButton";
                        noButton.Size = new Size(80, 23);
                        noButton.Text = "خیر";
                        noButton.UseVisualStyleBackColor = true;
                        noButton.Visible = true;
                        noButton.Click += AbuttonClicked;
                        Controls.Add(noButton);
                        cancelButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                        cancelButton.Location = new Point(num + 180, 60);
                        cancelButton.Name = "cancelButton";
                        cancelButton.Size = new Size(80, 23);
                        cancelButton.Text = "انصراف";
                        cancelButton.UseVisualStyleBackColor = true;
                        cancelButton.Visible = true;
                        cancelButton.Click += AbuttonClicked;
                        Controls.Add(cancelButton);
                        switch (defaultButton)
                        {
                            case MessageBoxFaDefaultButton.Button1:
                                yesButton.TabIndex = 2;
                                noButton.TabIndex = 3;
                                cancelButton.TabIndex = 4;
                                break;
                            case MessageBoxFaDefaultButton.Button2:
                                yesButton.TabIndex = 4;
                                noButton.TabIndex = 2;
                                cancelButton.TabIndex = 3;
                                break;
                            case MessageBoxFaDefaultButton.Button3:
                                yesButton.TabIndex = 3;
                                noButton.TabIndex = 4;
                                cancelButton.TabIndex = 2;
                                break;
                        }
                        break;
                }
                // Font-based autoscaling can rescale the form and the sizes computed above when
                // the system font metrics differ from the 6 by 13 base.
                AutoScaleDimensions = new SizeF(6f, 13f);
                AutoScaleMode = AutoScaleMode.Font;
                Font = new Font("Vusra", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
                FormBorderStyle = FormBorderStyle.FixedSingle;
                Icon = Resources.Message3;
                MaximizeBox = false;
                MinimizeBox = false;
                ShowInTaskbar = showintaskbar;
                Name = "mBox";
                // RightToLeft together with RightToLeftLayout mirrors the whole form, so the text
                // reads right to left and every position above counts from the right edge.
                RightToLeft = RightToLeft.Yes;
                RightToLeftLayout = true;
                // Centres over the owner window; the Show overloads pass none, so ShowDialog uses
                // the currently active window as owner.
                StartPosition = FormStartPosition.CenterParent;
                Text = title;
                // Only the width adapts to the text; the height stays 100 whatever the text's line
                // count, with the buttons at y 60 and 23 px tall.
                ClientSize = new Size(num2, 100);
                // The form subscribes its own handler to its own FormClose event. Closing the
                // window therefore re-enters AbuttonClicked with the form as sender; Form_Close is
                // what raises this event.
                FormClose += AbuttonClicked;
                FormClosed += Form_Close;
                Load += Form_Load;
                // Matches the BeginInit call, under the same icon guard because pictureBox1 is
                // null otherwise.
                if (icon != MessageBoxFaIcon.None)
                {
                    ((ISupportInitialize)pictureBox1).EndInit();
                }
                // Releases the suspended layout without an immediate pass, then runs one full
                // layout pass over all added controls.
                ResumeLayout(false);
                PerformLayout();
            }

            /// <summary>
            /// Runs after the window closes, whether through a button's Close call or through the
            /// caption close box or a keyboard close. It invokes q directly, and q is never empty
            /// here because the constructor subscribed AbuttonClicked.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void Form_Close(object sender, FormClosedEventArgs e)
            {
                q(this, new EventArgs());
            }

            /// <summary>
            /// Plays the chosen sound once, when the form first loads before it is shown. sound is
            /// null only when the icon switch matched no case.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void Form_Load(object sender, EventArgs e)
            {
                if (sound != null)
                {
                    sound.Play();
                }
            }

            /// <summary>
            /// Has two callers: a button's Click, where sender is a Button, and FormClose, where
            /// sender is this form. For example, clicking Yes sets the flag and Result to Yes and
            /// calls Close; the close then comes back here with the form as sender and clears the
            /// flag, leaving Yes. Closing through the caption box skips the first call, so the flag
            /// is false and Result becomes None.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void AbuttonClicked(object sender, EventArgs e)
            {
                // Compares the exact runtime type name, so only plain Button instances take this
                // branch; any other sender type takes the close path.
                if (sender.GetType().ToString() == "System.Windows.Forms.Button")
                {
                    aButtonClicked = true;
                    string name;
                    // Maps the control's Name to a result. The Name strings set in the constructor
                    // must stay in step with these case labels; an unmatched name yields None but
                    // still closes the dialog.
                    switch (name = ((Button)sender).Name)
                    {
                        case "okButton":
                            Result = MBFDialogResult.OK;
                            break;
                        case "cancelButton":
                            Result = MBFDialogResult.Cancel;
                            break;
                        case "yesButton":
                            Result = MBFDialogResult.Yes;
                            break;
                        case "noButton":
                            Result = MBFDialogResult.No;
                            break;
                        case "abortButton":
                            Result = MBFDialogResult.Abort;
                            break;
                        case "retryButton":
                            Result = MBFDialogResult.Retry;
                            break;
                        case "ignoreButton":
                            Result = MBFDialogResult.Ignore;
                            break;
                        default:
                            Result = MBFDialogResult.None;
                            break;
                    }
                    // Ends the modal dialog. The resulting FormClosed leads back into this handler
                    // through FormClose while the flag is still set.
                    Close();
                }
                else if (!aButtonClicked)
                {
                    // The window closed without any button being clicked, so the dialog reports
                    // None.
                    Result = MBFDialogResult.None;
                }
                else
                {
                    // Clears the flag after the close that followed a click, so the flag only ever
                    // reflects the latest click.
                    aButtonClicked = false;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MessageBoxFa()
        {
        }

        /// <summary>
        /// One-argument form: empty title, OK button only, no icon, first button as default, shown
        /// in the taskbar. Every overload follows the same sequence: construct, block in ShowDialog
        /// until closed, Dispose to free the window, then return Result from the disposed object.
        /// The value ShowDialog itself returns is discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MBFDialogResult Show(string text)
        {
            mBox mBox = new mBox(text, "", MessageBoxFaButtons.OK, MessageBoxFaIcon.None, MessageBoxFaDefaultButton.Button1, showintaskbar: true);
            mBox.ShowDialog();
            mBox.Dispose();
            return mBox.Result;
        }

        /// <summary>
        /// Same defaults as the one-argument form, with the caller's title.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MBFDialogResult Show(string text, string title)
        {
            mBox mBox = new mBox(text, title, MessageBoxFaButtons.OK, MessageBoxFaIcon.None, MessageBoxFaDefaultButton.Button1, showintaskbar: true);
            mBox.ShowDialog();
            mBox.Dispose();
            return mBox.Result;
        }

        /// <summary>
        /// Caller picks the button set; there is still no icon and the first button is the default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MBFDialogResult Show(string text, string title, MessageBoxFaButtons buttons)
        {
            mBox mBox = new mBox(text, title, buttons, MessageBoxFaIcon.None, MessageBoxFaDefaultButton.Button1, showintaskbar: true);
            mBox.ShowDialog();
            mBox.Dispose();
            return mBox.Result;
        }

        /// <summary>
        /// Adds the icon, which also chooses the sound played on load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MBFDialogResult Show(string text, string title, MessageBoxFaButtons buttons, MessageBoxFaIcon icon)
        {
            mBox mBox = new mBox(text, title, buttons, icon, MessageBoxFaDefaultButton.Button1, showintaskbar: true);
            mBox.ShowDialog();
            mBox.Dispose();
            return mBox.Result;
        }

        /// <summary>
        /// Adds the choice of which button takes initial focus; the dialog still shows in the
        /// taskbar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MBFDialogResult Show(string text, string title, MessageBoxFaButtons buttons, MessageBoxFaIcon icon, MessageBoxFaDefaultButton defaultButton)
        {
            mBox mBox = new mBox(text, title, buttons, icon, defaultButton, showintaskbar: true);
            mBox.ShowDialog();
            mBox.Dispose();
            return mBox.Result;
        }

        /// <summary>
        /// The only overload that passes the taskbar flag through; false keeps the dialog off the
        /// taskbar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MBFDialogResult Show(string text, string title, MessageBoxFaButtons buttons, MessageBoxFaIcon icon, MessageBoxFaDefaultButton defaultButton, bool showInTaskbar)
        {
            mBox mBox = new mBox(text, title, buttons, icon, defaultButton, showInTaskbar);
            mBox.ShowDialog();
            mBox.Dispose();
            return mBox.Result;
        }

        /// <summary>
        /// Instances hold no state; every dialog is shown through the static Show overloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MessageBoxFa()
        {
        }
    }
}
