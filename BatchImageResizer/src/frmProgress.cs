/*
 * Shows a small dialog that follows a running batch by listening to the business layer's progress
 * event, updating a bar and a label, and turns a Cancel click into a cancel request to the layer.
 * It subscribes in the constructor and unsubscribes on dispose, so it must be created before the
 * batch starts and disposed after it ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BatchImageResizer.Business;
using BatchImageResizer.Business.EventArguments;

namespace BatchImageResizer
{
    /// <summary>
    /// Follows the batch of the given business layer file by file and lets the user cancel it.
    /// </summary>
    public class frmProgress : Form
    {
        #region Private Members

        private BusinessLayer _BusinessLayer;

        private ProgressBar pbProgress;
        private Label lblProgress;
        private Button btnCancel;

        #endregion Private Members

        #region Constructor

        public frmProgress(BusinessLayer aBusinessLayer)
        {
            _BusinessLayer = aBusinessLayer;

            InitializeComponent();

            _BusinessLayer.OnResizeProcessStateUpdate += BusinessLayer_OnResizeProcessStateUpdate;
        }

        #endregion Constructor

        #region Form events

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The business layer stops before the next file.
            _BusinessLayer.Cancel();
        }

        #endregion Form events

        #region Event handlers

        private void BusinessLayer_OnResizeProcessStateUpdate(object sender, ResizeProcessStateUpdateEventArgument e)
        {
            // Maximum is set before Value, so a current item above the previous maximum does not
            // make the Value setter throw.
            pbProgress.Maximum = e.WorklistNumItems;
            pbProgress.Value = e.WorklistCurrentItem;
            // The current item is shown as sent, e.g. Image 1 of 2 for the first of two files.
            lblProgress.Text = string.Format("Image {0} of {1}", e.WorklistCurrentItem, e.WorklistNumItems);

            // The batch runs on the UI thread: without this the form never paints and the Cancel
            // click is never seen.
            Application.DoEvents();
        }

        #endregion Event handlers

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The business layer outlives this form.
                _BusinessLayer.OnResizeProcessStateUpdate -= BusinessLayer_OnResizeProcessStateUpdate;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            pbProgress = new ProgressBar();
            lblProgress = new Label();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // pbProgress
            // 
            pbProgress.Location = new Point(12, 32);
            pbProgress.Name = "pbProgress";
            pbProgress.Size = new Size(320, 23);
            pbProgress.TabIndex = 1;
            // 
            // lblProgress
            // 
            lblProgress.AutoSize = true;
            lblProgress.Location = new Point(12, 12);
            lblProgress.Name = "lblProgress";
            lblProgress.Size = new Size(0, 13);
            lblProgress.TabIndex = 0;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(257, 65);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // frmProgress
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(344, 100);
            Controls.Add(btnCancel);
            Controls.Add(lblProgress);
            Controls.Add(pbProgress);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "frmProgress";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Batch Image Resizer";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Designer
    }
}
