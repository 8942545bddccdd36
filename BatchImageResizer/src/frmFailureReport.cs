/*
 * Builds a read-only text report of the images that a batch resize could not process and shows it
 * in a fixed dialog with a single Ok button. The constructor keeps the caller's list, creates the
 * controls, then writes a header line and one paragraph for each failed attempt, turning each
 * failure reason into a sentence. Clicking Ok sets DialogResult, so a modal caller gets OK back.
 * The text is built only once, so later changes to the list do not show in the report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BatchImageResizer.Business;
using BatchImageResizer.Business.Enumerables;

namespace BatchImageResizer
{
    public class frmFailureReport : Form
    {
        #region Private Members

        /// <summary>
        /// Holds the caller's list reference, which only the constructor reads.
        /// </summary>
        private List<FailedAttempt> _FailedAttemptList;

        private IContainer components;
        private Button btnOk;
        private TextBox tbFailureList;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// aFailedAttemptList must not be null, because the constructor reads it at once.
        /// </summary>
        public frmFailureReport(List<FailedAttempt> aFailedAttemptList)
        {
            _FailedAttemptList = aFailedAttemptList;

            // Must run before the text box is used, since it creates tbFailureList.
            InitializeComponent();

            // Starts from an empty string so that the appends below build the whole report.
            tbFailureList.Text = "";

            // Any disk-full entry means the job stopped early, so this header replaces the failure
            // count. An empty list gives "0 images are not resized."
            if (_FailedAttemptList.Count(i => i.FailedReason == FailedReason.HardDiskFull) == 0)
            {
                if (_FailedAttemptList.Count == 1)
                {
                    tbFailureList.Text += "One image is not resized.";
                }
                else
                {
                    tbFailureList.Text += string.Format("{0} images are not resized.", _FailedAttemptList.Count) + Environment.NewLine;
                }
            }
            else // Process stopped because DiscFull
            {
                tbFailureList.Text += "The process was stopped because there is no more free space on the hard disk.";
            }

            // These line breaks separate the header from the first entry.
            tbFailureList.Text += Environment.NewLine;
            tbFailureList.Text += Environment.NewLine;

            // Each entry ends with a blank line. Any reason not matched below is reported as
            // unknown.
            foreach (FailedAttempt failedAttemp in _FailedAttemptList)
            {
                // Each entry is one sentence made of this fixed prefix and one reason clause
                // below, for example "Image X resizing process failed because the target disk is
                // not available." followed by the blank line.
                tbFailureList.Text += "Image " + failedAttemp.FilePath + " resizing process failed ";

                // The reasons are checked in order, and the first one that matches supplies the
                // clause.
                if (failedAttemp.FailedReason == FailedReason.NewImageToLarge)
                {
                    tbFailureList.Text += "because the new image size is larger than this computer can process.";
                }
                else if (failedAttemp.FailedReason == FailedReason.HardDiskFull)
                {
                    tbFailureList.Text += "because there is no more free space on the hard disk.";
                }
                else if (failedAttemp.FailedReason == FailedReason.DeviceNotAvailable)
                {
                    tbFailureList.Text += "because the target disk is not available.";
                }
                else
                {
                    tbFailureList.Text += "for an unknown reason.";
                }

                tbFailureList.Text += Environment.NewLine;
                tbFailureList.Text += Environment.NewLine;
            }

            // Keeps the report from opening with its text selected.
            tbFailureList.DeselectAll();
        }

        #endregion Constructor

        #region Form events

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }

        #endregion Form events

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it can be null here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls. The anchors keep the Ok button at the bottom right and stretch
        /// the text box with the form, while ReadOnly and both scroll bars let long paths be read
        /// but not edited.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFailureReport));
            btnOk = new Button();
            tbFailureList = new TextBox();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Image = Properties.Resources.tick;
            btnOk.ImageAlign = ContentAlignment.MiddleLeft;
            btnOk.Location = new Point(223, 307);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(118, 42);
            btnOk.TabIndex = 1;
            btnOk.Text = "Ok";
            btnOk.TextAlign = ContentAlignment.MiddleRight;
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // tbFailureList
            // 
            tbFailureList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbFailureList.Location = new Point(12, 12);
            tbFailureList.Multiline = true;
            tbFailureList.Name = "tbFailureList";
            tbFailureList.ReadOnly = true;
            tbFailureList.ScrollBars = ScrollBars.Both;
            tbFailureList.Size = new Size(540, 289);
            tbFailureList.TabIndex = 0;
            // 
            // frmFailureReport
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(564, 361);
            Controls.Add(tbFailureList);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmFailureReport";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Batch Image Resizer";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Designer
    }
}
