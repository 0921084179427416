/*
 * Shows a fixed-size window with a browser control that, when the form loads, displays a
 * right-to-left HTML page listing the program's changes. InitializeComponent builds the layout: a
 * group box anchored to all four sides, so it grows with the window, and the browser docked to
 * fill that box. The Load handler puts the change entries into paragraphs, wraps them in a full
 * document and hands the finished string to the browser.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EasyFormula.About
{
    public class HistoryForm : LocalForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.WebBrowser webBrowser1;

        public HistoryForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, when disposing is true,
            // and not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.webBrowser1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(515, 364);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Changes";
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(3, 17);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(509, 344);
            this.webBrowser1.TabIndex = 0;
            // 
            // HistoryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 388);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HistoryForm";
            this.Text = "History";
            this.Load += new System.EventHandler(this.HistoryForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void HistoryForm_Load(object sender, EventArgs e)
        {
            string fixTipsContent = "";
            // Each entry is its own paragraph with right-to-left direction, so entries stack
            // vertically in the same reading direction as the page.
            fixTipsContent += "<p dir='rtl'>1394/11/08 parameters memory</p>";
            fixTipsContent += "<p dir='rtl'>1394/12/08 recent files added</p>";
            fixTipsContent += "<p dir='rtl'>1394/12/10 programm help added</p>";
            fixTipsContent += "<p dir='rtl'>1394/12/13 new themes added, some bug with backup</p>";
            fixTipsContent += "<p dir='rtl'>1394/12/14 Formula editor added</p>";
            fixTipsContent += "<p dir='rtl'>1394/12/15 Button for staight to problem view</p>";
            fixTipsContent += "<p dir='rtl'>1394/12/20 Conection to internet for chechk new version and backup</p>";
            fixTipsContent += "<p dir='rtl'>1394/12/26 new tips and examples</p>";


            string content = @"";
            content += "<!DOCTYPE html>";
            content += "<html xmlns='http://www.w3.org/1999/xhtml' dir=\"rtl\" lang=\"fa\">";
            content += "<head >";
            content += "</head>";
            content += "<body>";
            content += fixTipsContent;
            content += "</body>";
            content += "</html>";
            // Assigning DocumentText makes the browser render this string directly, so no file or
            // URL is involved.
            webBrowser1.DocumentText = content;
        }


    }
}
