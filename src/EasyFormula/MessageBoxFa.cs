/*
 * Shows a modal message box built from WinForms controls, laid out right to left, and returns the
 * button that closed it as an MBFDialogResult. Each public Show overload fills in defaults for the
 * arguments it lacks, builds a private mBox form, runs ShowDialog, disposes the form and then
 * returns its Result. The mBox constructor picks an image and a system sound from the icon choice,
 * sizes the form from the measured label width, and adds only the buttons the button choice needs,
 * giving the default button the lowest tab index. Button clicks and the form's closing both go
 * through one handler, which uses a flag to tell a close by a button from a close by any other
 * means, such as the title bar.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Media;

namespace EasyFormula
{
    // This enum defines all the buttons that can appear on the message box
    public enum MessageBoxFaButtons
    {
        /// <summary>
        /// AbortRetryIgnore and YesNoCancel lay out three buttons in a form at least 324 pixels
        /// wide, OKCancel, RetryCancel and YesNo lay out two buttons in a form at least 234 wide,
        /// and OK lays out one button in a form at least 144 wide.
        /// </summary>
        AbortRetryIgnore,
        OK,
        OKCancel,
        RetryCancel,
        YesNo,
        YesNoCancel,
    }

    // This enum defines all the icons that can appear on the message box
    public enum MessageBoxFaIcon
    {
        /// <summary>
        /// None creates no picture box and drops the 42 pixel text indent, but it still plays the
        /// Question system sound when the form loads.
        /// </summary>
        None,
        Asterisk,
        Error,
        Exclamation,
        Hand,
        Information,
        Question,
        Stop,
        Warning
    }

    // This enum defines all the buttons on the message box
    public enum MessageBoxFaDefaultButton
    {
        /// <summary>
        /// Chooses which button gets tab index 2, the lowest among the buttons, so that button has
        /// focus when the form opens. Button3 differs from Button1 only in the three-button
        /// layouts, and the single OK button ignores this choice.
        /// </summary>
        Button1,
        Button2,
        Button3,
    }

    /// <summary>
    /// None is the result when the form is closed without a button, for example from the title bar.
    /// Abort is the first member, so it is also the value of a Result that was never set.
    /// </summary>
    public enum MBFDialogResult
    {
        Abort,
        Cancel,
        Ignore,
        No,
        None,
        OK,
        Retry,
        Yes
    }


    /// <summary>
    /// Static entry point. Every overload builds, shows and disposes a fresh mBox, so no state
    /// carries over from one call to the next.
    /// </summary>
    public class MessageBoxFa
    {
        /// <summary>
        /// Displays a message box that has a message and that returns a result.
        /// </summary>
        /// <param name="text">A System.String that specifies the text to display.</param>

        public static MBFDialogResult Show(string text)
        {
            // Creates messageboxfa
            mBox box = new mBox(text, "", MessageBoxFaButtons.OK, MessageBoxFaIcon.None, MessageBoxFaDefaultButton.Button1, true);
            // Displays
            box.ShowDialog();
            // Result is read after Dispose. It is a plain auto-property on the mBox object, so the
            // value set while the dialog ran is still there after the controls are released.
            box.Dispose();
            // Returns result
            return box.Result;
        }

        /// <summary>
        /// Displays a message box that has a message and title bar caption; and that returns a result.
        /// </summary>
        /// <param name="text">A System.String that specifies the text to display.</param>
        /// <param name="title">A System.String that specifies the title bar caption to display.</param>

        public static MBFDialogResult Show(string text, string title)
        {
            // Same flow as the text-only overload, with the caller's title as the caption and
            // otherwise OK, no icon, the first default button and a taskbar entry.
            mBox box = new mBox(text, title, MessageBoxFaButtons.OK, MessageBoxFaIcon.None, MessageBoxFaDefaultButton.Button1, true);
            box.ShowDialog();
            box.Dispose();
            return box.Result;
        }

        /// <summary>
        /// Displays a message box that has a message, title bar caption, and buttons; 
        /// and that returns a result.
        /// </summary>
        /// <param name="text">A System.String that specifies the text to display.</param>
        /// <param name="title">A System.String that specifies the title bar caption.</param>
        /// <param name="buttons">One of the MessageBoxFaButtons values 
        /// that specifies which buttons to display.</param>

        public static MBFDialogResult Show(string text, string title, MessageBoxFaButtons buttons)
        {
            // Only the button set comes from the caller. The icon stays None, so no picture box is
            // created and the text gets no indent.
            mBox box = new mBox(text, title, buttons, MessageBoxFaIcon.None, MessageBoxFaDefaultButton.Button1, true);
            box.ShowDialog();
            box.Dispose();
            return box.Result;
        }

        /// <summary>
        /// Displays a message box that has a message, title bar caption, button, and icon; and 
        /// that returns a result.
        /// </summary>
        /// <param name="text">A System.String that specifies the text to display.</param>
        /// <param name="title">A System.String that specifies the title bar caption.</param>
        /// <param name="buttons">One of the MessageBoxFaButtons values that specifies which 
        /// buttons to display.</param>
        /// <param name="icon">One of the MessageBoxFaIcon values that specifies which 
        /// icon to display.</param>

        public static MBFDialogResult Show(string text, string title, MessageBoxFaButtons buttons, MessageBoxFaIcon icon)
        {
            // Adds the icon, which also decides the system sound played on load. The first button
            // is still the default.
            mBox box = new mBox(text, title, buttons, icon, MessageBoxFaDefaultButton.Button1, true);
            box.ShowDialog();
            box.Dispose();
            return box.Result;
        }

        /// <summary>
        /// Displays a message box that has a message, title bar caption, buttons, an icon, and a default button; 
        /// and that returns a result.
        /// </summary>
        /// <param name="text">A System.String that specifies the text to display.</param>
        /// <param name="title">A System.String that specifies the title bar caption.</param>
        /// <param name="buttons">One of the MessageBoxFaButtons values 
        /// that specifies which buttons to display.</param>
        /// <param name="icon">One of the MessageBoxFaIcon values that specifies which 
        /// icon to display.</param>
        /// <param name="defaultButton">One of the MessageBoxFaDefaultButton 
        /// values that specifies the default button for the message box.</param>

        public static MBFDialogResult Show(string text, string title, MessageBoxFaButtons buttons, MessageBoxFaIcon icon
            , MessageBoxFaDefaultButton defaultButton)
        {
            // Everything except the taskbar setting comes from the caller, so the dialog still
            // shows in the taskbar.
            mBox box = new mBox(text, title, buttons, icon, defaultButton, true);
            box.ShowDialog();
            box.Dispose();
            return box.Result;
        }

        /// <summary>
        /// Displays a message box that has a message, title bar caption, buttons, an icon, a default button and  Show In Taskbar ; 
        /// and that returns a result.
        /// </summary>
        /// <param name="text">A System.String that specifies the text to display.</param>
        /// <param name="title">A System.String that specifies the title bar caption.</param>
        /// <param name="buttons">One of the MessageBoxFaButtons values 
        /// that specifies which buttons to display.</param>
        /// <param name="icon">One of the MessageBoxFaIcon values that specifies which 
        /// icon to display.</param>
        /// <param name="defaultButton">One of the MessageBoxFaDefaultButton 
        /// values that specifies the default button for the message box.</param>
        /// <param name="showInTaskbar">ShowInTaskbar property of form</param>

        public static MBFDialogResult Show(string text, string title, MessageBoxFaButtons buttons
            , MessageBoxFaIcon icon, MessageBoxFaDefaultButton defaultButton, bool showInTaskbar)
        {
            // Passes every argument straight through. It is the only overload that can keep the
            // dialog out of the taskbar.
            mBox box = new mBox(text, title, buttons, icon, defaultButton, showInTaskbar);
            box.ShowDialog();
            box.Dispose();
            return box.Result;
        }

        /// <summary>
        /// The form that does the real work. Its constructor builds the whole layout in code, and
        /// AbuttonClicked fills in Result before the form finishes closing.
        /// </summary>
        private class mBox : Form
        {
            // closed event for showing result when form closed
            public event EventHandler FormClose;

            // a flag to specify witch button cicked last time
            private bool aButtonClicked = false;

            /// <summary>
            /// Adds nothing to the base disposal. Every control in use was added to Controls, so
            /// the base Form disposes them along with itself.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
            }

            // Varibals Used
            Button okButton;
            /// <summary>
            /// Holds the message. Its auto-sized width is the only input that can widen the form
            /// beyond the fixed minimums.
            /// </summary>
            Label label1;
            Button cancelButton;
            Button yesButton;
            Button noButton;
            Button retryButton;
            Button abortButton;
            Button ignoreButton;
            /// <summary>
            /// Created only when an icon is chosen, so every use of it sits behind the same icon
            /// check.
            /// </summary>
            PictureBox pictureBox1;

            /// <summary>
            /// Set in the constructor and played once in Form_Load. It stays null only for an icon
            /// value outside the named enum members.
            /// </summary>
            System.Media.SystemSound sound;

            /// <summary>
            /// Written only by AbuttonClicked. Callers read it after ShowDialog returns.
            /// </summary>
            public MBFDialogResult Result
            {
                get;
                private set;
            }

            /// <summary>
            /// Initialize Needed Componnents
            /// </summary>
            /// <param name="text">message box text</param>
            /// <param name="title">message box title</param>
            /// <param name="buttons">message box button(s)</param>
            /// <param name="icon">message box icon</param>
            /// <param name="defaultButton">button that focus first</param>
            /// <param name="showintaskbar">Show in taskbar property</param>
            public mBox(string text, string title, MessageBoxFaButtons buttons, MessageBoxFaIcon icon
                , MessageBoxFaDefaultButton defaultButton, bool showintaskbar)
            {
                // handles Form Width
                int formWidth = 0;
                // hnadles text left subside for when icon visible
                int textPadSet = 42;
                // handels formMaxWidth
                int formMaxWidth = 0;

                // All seven buttons are created whatever the button choice. Only the ones named by
                // the button switch below get text, a position and a click handler and are added
                // to the form.
                okButton = new Button();
                label1 = new Label();
                cancelButton = new Button();
                yesButton = new Button();
                noButton = new Button();
                retryButton = new Button();
                abortButton = new Button();
                ignoreButton = new Button();

                // picturebox controller need not to define if icon is none
                if (icon != MessageBoxFaIcon.None)
                {
                    // This BeginInit is paired with the EndInit at the end of the constructor.
                    // Both sit under the same icon check, because the picture box exists only
                    // then.
                    pictureBox1 = new PictureBox();
                    ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
                }

                // suspend Form layuot
                SuspendLayout();

                // gets icom for message box
                if (icon != MessageBoxFaIcon.None)
                {
                    pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                    // Maps each icon to a resource image and a system sound. Error, Hand and Stop
                    // all play Hand, Asterisk and Information play Asterisk, and Exclamation and
                    // Warning play Exclamation.
                    switch (icon)
                    {
                        case MessageBoxFaIcon.Asterisk:
                            pictureBox1.Image = Properties.Resources.Asterrisk;
                            sound = SystemSounds.Asterisk;
                            break;

                        case MessageBoxFaIcon.Error:
                            pictureBox1.Image = Properties.Resources.Error;
                            sound = SystemSounds.Hand;
                            break;

                        case MessageBoxFaIcon.Exclamation:
                            pictureBox1.Image = Properties.Resources.Exclamation;
                            sound = SystemSounds.Exclamation;
                            break;

                        case MessageBoxFaIcon.Hand:
                            pictureBox1.Image = Properties.Resources.Hand;
                            sound = SystemSounds.Hand;
                            break;

                        case MessageBoxFaIcon.Information:
                            pictureBox1.Image = Properties.Resources.Information;
                            sound = SystemSounds.Asterisk;
                            break;

                        case MessageBoxFaIcon.Question:
                            pictureBox1.Image = Properties.Resources.Question;
                            sound = SystemSounds.Question;
                            break;

                        case MessageBoxFaIcon.Stop:
                            pictureBox1.Image = Properties.Resources.Stop;
                            sound = SystemSounds.Hand;
                            break;

                        case MessageBoxFaIcon.Warning:
                            pictureBox1.Image = Properties.Resources.Warning;
                            sound = SystemSounds.Exclamation;
                            break;

                        // Reached only by a value outside the named members. No image or sound is
                        // set here, so Form_Load plays nothing.
                        default:
                            break;
                    }
                    // The icon spans x 10 to 42, and the label starts at 10 plus textPadSet, which
                    // is 52. That leaves the same 10 pixel gap between icon and text as the outer
                    // margin.
                    pictureBox1.Location = new Point(10, 10);
                    pictureBox1.Name = "pictureBox1";
                    pictureBox1.Size = new Size(32, 32);
                    // AutoSize makes the control take the image's own size, so the 32 by 32 size
                    // set above holds only for 32 pixel images.
                    pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
                    pictureBox1.TabIndex = 0;
                    pictureBox1.TabStop = false;
                    pictureBox1.WaitOnLoad = true;
                    Controls.Add(pictureBox1);
                }
                else
                {
                    // Without an icon the text needs no indent, which also lowers every width
                    // check below by 42 pixels.
                    textPadSet = 0;
                    // Even with icon None, a sound is set, so the dialog still plays Question when
                    // it loads.
                    sound = SystemSounds.Question;
                }

                // sets text label properties
                label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                // With AutoSize on, setting the font and text below makes label1.Width the
                // measured width of the text. The button switch reads that width to size the form.
                label1.AutoSize = true;
                // Example: the label starts at x 52 with an icon and at x 10 without one.
                label1.Location = new Point(10 + textPadSet, 20);
                label1.Name = "label1";
                label1.TabIndex = 1;

                label1.Font = new Font("B Yekan", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
                label1.Text = text;
                label1.TextAlign = ContentAlignment.MiddleCenter;
                Controls.Add(label1);

                // selects correct buton for message box
                switch (buttons)
                {
                    // Every case has the same shape. It takes the larger of the measured need and
                    // a fixed minimum as the form width, computes the offset that centres the
                    // button row, and places 80 by 23 buttons at y 60, 90 pixels apart.
                    case MessageBoxFaButtons.AbortRetryIgnore:
                        // Three buttons span 80 + 10 + 80 + 10 + 80, which is 260 pixels, so the
                        // 324 minimum leaves 32 on each side.
                        if (label1.Size.Width + 20 + textPadSet > 324)
                        {
                            formWidth = label1.Width + 20 + textPadSet;
                            // Despite its name, formMaxWidth holds the x offset of the first
                            // button. Example: a 300 pixel label with an icon needs 300 + 20 + 42
                            // = 362, which is more than 324, so the form is 362 wide, the offset
                            // is (362 - 260) / 2 = 51, and the buttons sit at 51, 141 and 231.
                            formMaxWidth = (formWidth - 260) / 2;
                        }
                        else
                        {
                            formWidth = 324;
                            // 32 is the centring offset for the minimum width: (324 - 260) / 2.
                            formMaxWidth = 32;
                        }
                        abortButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        // With RightToLeftLayout set on the form, x positions count from the right
                        // edge, so the first button of each row appears on the right.
                        abortButton.Location = new Point(formMaxWidth, 60);
                        abortButton.Name = "abortButton";
                        abortButton.Size = new Size(80, 23);
                        abortButton.Text = "قطع";
                        abortButton.UseVisualStyleBackColor = true;
                        abortButton.Visible = true;
                        abortButton.Click += new System.EventHandler(AbuttonClicked);
                        Controls.Add(abortButton);

                        retryButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        retryButton.Location = new Point(formMaxWidth + 80 + 10, 60);
                        retryButton.Name = "retryButton";
                        retryButton.Size = new Size(80, 23);
                        retryButton.Text = "تلاش مجدد";
                        retryButton.UseVisualStyleBackColor = true;
                        retryButton.Visible = true;
                        retryButton.Click += new System.EventHandler(AbuttonClicked);
                        Controls.Add(retryButton);

                        ignoreButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        // formMaxWidth + 180 is the third slot, two 90 pixel steps from the first
                        // button.
                        ignoreButton.Location = new Point(formMaxWidth + 180, 60);
                        ignoreButton.Name = "ignoreButton";
                        ignoreButton.Size = new Size(80, 23);
                        ignoreButton.Text = "نادیده گرفتن";
                        ignoreButton.UseVisualStyleBackColor = true;
                        ignoreButton.Visible = true;
                        ignoreButton.Click += new System.EventHandler(AbuttonClicked);
                        Controls.Add(ignoreButton);

                        // Whichever button gets tab index 2 takes focus when the form opens,
                        // because the picture box has TabStop off and the label cannot take focus.
                        // The other buttons follow in a wrapping order.
                        switch (defaultButton)
                        {
                            case MessageBoxFaDefaultButton.Button1:
                                abortButton.TabIndex = 2;
                                retryButton.TabIndex = 3;
                                ignoreButton.TabIndex = 4;
                                break;

                            // Button2 focuses retry first, then ignore, then wraps around to
                            // abort.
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
                        // One 80 pixel button needs a 144 pixel form for 32 pixel margins: (144 -
                        // 80) / 2 = 32.
                        if (label1.Size.Width + 20 + textPadSet > 144)
                        {
                            formWidth = label1.Width + 20 + textPadSet;
                            formMaxWidth = (formWidth - 80) / 2;
                        }
                        else
                        {
                            formWidth = 144;
                            formMaxWidth = 32;
                        }

                        okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        okButton.Location = new Point(formMaxWidth, 60);
                        okButton.Name = "okButton";
                        okButton.Size = new Size(80, 23);
                        // This is the only button, so defaultButton has no effect in this case.
                        okButton.TabIndex = 2;
                        okButton.Text = "تائید";
                        okButton.UseVisualStyleBackColor = true;
                        okButton.Visible = true;
                        okButton.Click += new System.EventHandler(AbuttonClicked);
                        Controls.Add(okButton);
                        break;
                    case MessageBoxFaButtons.OKCancel:
                        // Two buttons span 80 + 10 + 80, which is 170 pixels, and the 234 minimum
                        // gives the usual 32 pixel offset.
                        if (label1.Size.Width + 20 + textPadSet > 234)
                        {
                            formWidth = label1.Width + 20 + textPadSet;
                            // Example: no icon and a 250 pixel label need 270, which is more than
                            // 234, so the offset is (270 - 170) / 2 = 50.
                            formMaxWidth = (formWidth - 170) / 2;
                        }
                        else
                        {
                            formWidth = 234;
                            formMaxWidth = 32;
                        }
                        okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        okButton.Location = new Point(formMaxWidth, 60);
                        okButton.Name = "okButton";
                        okButton.Size = new Size(80, 23);
                        okButton.Text = "تائید";
                        okButton.UseVisualStyleBackColor = true;
                        okButton.Visible = true;
                        okButton.Click += new System.EventHandler(AbuttonClicked);
                        Controls.Add(okButton);

                        cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        cancelButton.Location = new Point(formMaxWidth + 80 + 10, 60);
                        cancelButton.Name = "cancelButton";
                        cancelButton.Size = new Size(80, 23);
                        cancelButton.Text = "انصراف";
                        cancelButton.UseVisualStyleBackColor = true;
                        cancelButton.Visible = true;
                        cancelButton.Click += new System.EventHandler(AbuttonClicked);
                        Controls.Add(cancelButton);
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

                            // With only two buttons, Button3 falls back to the Button1 order.
                            case MessageBoxFaDefaultButton.Button3:
                                okButton.TabIndex = 2;
                                cancelButton.TabIndex = 3;
                                break;
                        }
                        break;

                    case MessageBoxFaButtons.RetryCancel:
                        // Same widths as OKCancel, with retry in the first slot and cancel in the
                        // second.
                        if (label1.Size.Width + 20 + textPadSet > 234)
                        {
                            formWidth = label1.Width + 20 + textPadSet;
                            formMaxWidth = (formWidth - 170) / 2;
                        }
                        else
                        {
                            formWidth = 234;
                            formMaxWidth = 32;
                        }
                        retryButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        retryButton.Location = new Point(formMaxWidth, 60);
                        retryButton.Name = "retryButton";
                        retryButton.Size = new Size(80, 23);
                        retryButton.Text = "تلاش مجدد";
                        retryButton.UseVisualStyleBackColor = true;
                        retryButton.Visible = true;
                        retryButton.Click += new System.EventHandler(AbuttonClicked);
                        Controls.Add(retryButton);

                        cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        cancelButton.Location = new Point(formMaxWidth + 80 + 10, 60);
                        cancelButton.Name = "cancelButton";
                        cancelButton.Size = new Size(80, 23);
                        cancelButton.Text = "انصراف";
                        cancelButton.UseVisualStyleBackColor = true;
                        cancelButton.Visible = true;
                        Controls.Add(cancelButton);
                        cancelButton.Click += new System.EventHandler(AbuttonClicked);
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
                        // Same two-button sizing as OKCancel, with yes in the first slot.
                        if (label1.Size.Width + 20 + textPadSet > 234)
                        {
                            formWidth = label1.Width + 20 + textPadSet;
                            formMaxWidth = (formWidth - 170) / 2;
                        }
                        else
                        {
                            formWidth = 234;
                            formMaxWidth = 32;
                        }
                        yesButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        yesButton.Location = new Point(formMaxWidth, 60);
                        yesButton.Name = "yesButton";
                        yesButton.Size = new Size(80, 23);
                        yesButton.Text = "بله";
                        yesButton.UseVisualStyleBackColor = true;
                        yesButton.Visible = true;
                        yesButton.Click += new System.EventHandler(AbuttonClicked);
                        Controls.Add(yesButton);

                        noButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        // Written as 10 + 80, but it is the same 90 pixel step as the other second
                        // buttons.
                        noButton.Location = new Point(formMaxWidth + 10 + 80, 60);
                        noButton.Name = "noButton";
                        noButton.Size = new Size(80, 23);
                        noButton.Text = "خیر";
                        noButton.UseVisualStyleBackColor = true;
                        noButton.Visible = true;
                        noButton.Click += new System.EventHandler(AbuttonClicked);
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

                    // Same sizing as AbortRetryIgnore. Cancel takes the third slot at offset +
                    // 180.
                    case MessageBoxFaButtons.YesNoCancel:
                        if (label1.Size.Width + 20 + textPadSet > 324)
                        {
                            formWidth = label1.Width + 20 + textPadSet;
                            formMaxWidth = (formWidth - 260) / 2;
                        }
                        else
                        {
                            formWidth = 324;
                            formMaxWidth = 32;
                        }
                        yesButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        yesButton.Location = new Point(formMaxWidth, 60);
                        yesButton.Name = "yesButton";
                        yesButton.Size = new Size(80, 23);
                        yesButton.Text = "بله";
                        yesButton.UseVisualStyleBackColor = true;
                        yesButton.Visible = true;
                        yesButton.Click += new System.EventHandler(AbuttonClicked);
                        Controls.Add(yesButton);

                        noButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        noButton.Location = new Point(formMaxWidth + 10 + 80, 60);
                        noButton.Name = "noButton";
                        noButton.Size = new Size(80, 23);
                        noButton.Text = "خیر";
                        noButton.UseVisualStyleBackColor = true;
                        noButton.Visible = true;
                        noButton.Click += new System.EventHandler(AbuttonClicked);
                        Controls.Add(noButton);

                        cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        cancelButton.Location = new Point(formMaxWidth + 180, 60);
                        cancelButton.Name = "cancelButton";
                        cancelButton.Size = new Size(80, 23);
                        cancelButton.Text = "انصراف";
                        cancelButton.UseVisualStyleBackColor = true;
                        cancelButton.Visible = true;
                        cancelButton.Click += new System.EventHandler(AbuttonClicked);
                        Controls.Add(cancelButton);
                        // Button2 focuses no, then cancel, then yes. Button3 focuses cancel first,
                        // then yes, then no.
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

                //
                // Form1
                //
                AutoScaleDimensions = new SizeF(6F, 13F);
                AutoScaleMode = AutoScaleMode.Font;
                Font = new Font("B Yekan", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
                FormBorderStyle = FormBorderStyle.FixedSingle;
                // The caption icon is a fixed resource, independent of the icon argument.
                Icon = Properties.Resources.Message3;
                MaximizeBox = false;
                MinimizeBox = false;
                // Only the six-argument overload can pass false here.
                ShowInTaskbar = showintaskbar;
                Name = "Form1";
                // Together with RightToLeftLayout, this mirrors the form so the caption and the
                // controls run from the right.
                RightToLeft = RightToLeft.Yes;
                RightToLeftLayout = true;
                StartPosition = FormStartPosition.CenterParent;
                Text = title;
                // The height is fixed at 100, which holds the text at y 20 and the 23 pixel
                // buttons at y 60. Only the width follows the content.
                ClientSize = new Size(formWidth, 100);
                // AbuttonClicked handles both button clicks and this custom event. For this event
                // the sender is the form itself, which is how the handler tells a close apart from
                // a click.
                FormClose += new EventHandler(AbuttonClicked);
                // FormClosed is relayed through Form_Close to FormClose, so AbuttonClicked runs
                // after every close, including the close started by its own Close call.
                FormClosed += new FormClosedEventHandler(Form_Close);
                // The sound plays when the form loads, not while it is being built.
                Load += new EventHandler(Form_Load);

                if (icon != MessageBoxFaIcon.None)
                    ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
                // ResumeLayout(false) skips the pending layout. The explicit PerformLayout right
                // after it applies the layout once, after all controls are in place.
                ResumeLayout(false);
                PerformLayout();
            }

            /// <summary>
            /// Raises FormClose with the form as sender. The constructor attaches AbuttonClicked to
            /// FormClose unconditionally, so the event has a handler whenever the form can close.
            /// </summary>
            private void Form_Close(object sender, FormClosedEventArgs e)
            {
                FormClose(this, new EventArgs());
            }

            // scounds of icon for message box
            private void Form_Load(object sender, EventArgs e)
            {
                // Plays once per dialog on Load, before the user can click anything.
                if (sound != null)
                {
                    sound.Play();
                }
            }

            // finds the button that clicked
            private void AbuttonClicked(object sender, EventArgs e)
            {
                // Compares the exact runtime type name, so only a plain Button sender counts as a
                // click. The form itself, sent from Form_Close, takes the else branch.
                if (sender.GetType().ToString() == "System.Windows.Forms.Button")
                {
                    // sets flag for closed event
                    aButtonClicked = true;

                    // The result comes from the control's Name, so each Name set in the
                    // constructor must match a case here. A button with any other Name would
                    // return None.
                    var SenderGotClicked = ((Button)sender).Name;
                    switch (SenderGotClicked)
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
                        // Reached by a Button whose Name matches no case.
                        default:
                            Result = MBFDialogResult.None;
                            break;
                    }
                    // Close raises FormClosed, which calls this handler again with the form as
                    // sender. The flag set above tells that second pass to keep Result.
                    Close();
                }
                else
                {
                    // If no button set the flag, the form was closed some other way, such as the
                    // title bar close box, and Result becomes None instead of staying at its
                    // default, Abort. After a button close, the flag is only reset.
                    if (aButtonClicked == false)
                        Result = MBFDialogResult.None;
                    else
                        aButtonClicked = false;
                }
            }
        }
    }
}
