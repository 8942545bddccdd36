/*
 * Main window of a batch image resizer: it collects a file selection and resize settings, checks
 * them, and hands the job to a BusinessLayer object. The constructor reads the product name and
 * version from the running assembly's file version info. It builds the BusinessLayer from those
 * values plus the temp prefix, update-check address and extension list, and subscribes to its two
 * events before the controls exist. Every shown input handler funnels into UpdateGui, which
 * toggles enabled fields, sets ErrorProvider messages and enables Start only while the inputs
 * pass. btnStart_Click turns the controls into a ByPercentage or BySize option, asks for
 * confirmation, runs ExecuteForFileList while a progress window is shown, and reports any
 * failures.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BatchImageResizer.Business;
using BatchImageResizer.Business.EventArguments;
using BatchImageResizer.Helpers;

namespace BatchImageResizer
{
    /// <summary>
    /// Holds no resize logic itself; it translates control state into BusinessLayer calls and shows
    /// their results.
    /// </summary>
    public class frmMain : Form
    {
        #region Members
        
        /// <summary>
        /// The prefix where temporary filenames get started with
        /// </summary>
        private string _TempFilePrefix = "Temp_";

        /// <summary>
        /// Url of the online update.xml file
        /// </summary>
        private string _CheckNewVersionUrl = "http://torlelix.net/updateinfo/batchimageresizer.xml";

        /// <summary>
        /// The application name the <see cref="BatchImageResizer.Business.NewVersionChecker"/> in the <see cref="BatchImageResizer.Business.BusinessLayer"/> will check to
        /// </summary>
        private string _CheckNewVersionApplicationName;

        /// <summary>
        /// Version of the currently running program
        /// </summary>
        private Version _ProgramVersion;    //Must not be Nullable

        /// <summary>
        /// The businesslayer available in this form
        /// </summary>
        private BusinessLayer _BusinessLayer;

        /// <summary>
        /// Determines which extensions are identified as supported files for this program
        /// </summary>
        private List<string> _SupportedFileExtensions = new List<string>() { 
            ".bmp", 
            ".dib", 
            ".gif", 
            ".jpg", 
            ".jpeg", 
            ".jpe", 
            ".jif", 
            ".jfif", 
            ".jfi", 
            ".png", 
            ".tif", 
            ".tiff" 
        };
        #endregion Members
        #region Construction and destruction
        /// <summary>
        /// Constructor
        /// </summary>
        public frmMain()
        {
            // FileVersionInfo reads the product name from the executable's version resource, and
            // that name is what the business layer's update check compares against.
            _CheckNewVersionApplicationName = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductName;
            _ProgramVersion = new Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion);

            // The prefix, update address, application name, extension list and program version are
            // handed over once here; later calls such as FilterSupportedFileTypes and
            // ExecuteForFileList rely on the business layer already holding them.
            _BusinessLayer = new BusinessLayer(_TempFilePrefix, _CheckNewVersionUrl, _CheckNewVersionApplicationName, _SupportedFileExtensions, _ProgramVersion);
            _BusinessLayer.OnResizeProcessStateUpdate += BusinessLayer_OnResizeProcessStateUpdate;
            _BusinessLayer.OnNewVersionChecked += new EventHandler<NewVersionCheckedEventArgument>(BusinessLayer_OnNewVersionChecked);

            // The designer sets default values before attaching the ValueChanged, TextChanged and
            // CheckedChanged handlers, so no handler runs during this call.
            InitializeComponent();
            // UpdateGui reads and writes controls, so it must follow InitializeComponent; with the
            // designer defaults (percentage mode, 50 and 50, keep original unchecked) it disables
            // the size and prefix fields and leaves Start enabled.
            UpdateGui();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~frmMain()
        {
            _BusinessLayer = null;  //Make sure the businesslayer object is marked for garbage collection, otherwise the owned thread object will never be disposed
        }
        #endregion Construction and destruction

        #region Control event handlers
        /// <summary>
        /// User checked the by percentage sizing mode
        /// </summary>
        private void rbByPercentage_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGui();
        }

        /// <summary>
        /// A keydown event occured on the horizontal percentage resize textbox
        /// </summary>
        private void tbByPercentageHorizontal_KeyDown(object sender, KeyEventArgs e)
        {
            // Like the other KeyDown handlers, this re-runs UpdateGui on each key press so the
            // error icons and the Start button react while typing, not only when a value change is
            // committed.
            UpdateGui();
        }

        /// <summary>
        /// The value in the horizontal percentage resize textbox changed
        /// </summary>
        private void tbByPercentageHorizontal_ValueChanged(object sender, EventArgs e)
        {
            UpdateGui();
        }

        /// <summary>
        /// A keydown event occured on the vertical percentage resize textbox
        /// </summary>
        private void tbByPercentageVertical_KeyDown(object sender, KeyEventArgs e)
        {
            UpdateGui();
        }

        /// <summary>
        /// The value in the vertical percentage resize textbox changed
        /// </summary>
        private void tbByPercentageVertical_ValueChanged(object sender, EventArgs e)
        {
            UpdateGui();
        }

        /// <summary>
        /// User checked the size percentage sizing mode
        /// </summary>
        private void rbBySize_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGui();
        }

        /// <summary>
        /// A keydown event occured on the horizontal size resize textbox
        /// </summary>
        private void tbBySizeHorizontal_KeyDown(object sender, KeyEventArgs e)
        {
            UpdateGui();
        }

         /// <summary>
        /// The value in the horizontal size resize textbox changed
        /// </summary>
        private void tbBySizeHorizontal_ValueChanged(object sender, EventArgs e)
        {
            UpdateGui();
        }

        /// <summary>
        /// A keydown event occured on the vertical size resize textbox
        /// </summary>
        private void tbBySizeVertical_KeyDown(object sender, KeyEventArgs e)
        {
            UpdateGui();
        }

        /// <summary>
        /// The value in the vertical size resize textbox changed
        /// </summary>
        private void tbBySizeVertical_ValueChanged(object sender, EventArgs e)
        {
            UpdateGui();
        }

        /// <summary>
        /// The shrink only checkbox state changed
        /// </summary>
        private void cbShrinkOnly_CheckStateChanged(object sender, EventArgs e)
        {
            UpdateGui();
        }

        /// <summary>
        /// The keep original file and save it as a prefix checkbox state changed
        /// </summary>
        private void cbKeepOriginalFile_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGui();
        }

        /// <summary>
        /// A keydown event occured on the rename prefix textbox
        /// </summary>
        private void tbRenamePrefix_KeyDown(object sender, KeyEventArgs e)
        {
            UpdateGui();    
        }

        /// <summary>
        /// The value in the rename prefix textbox changed
        /// </summary>
        private void tbRenamePrefix_TextChanged(object sender, EventArgs e)
        {
            UpdateGui();
        }

        /// <summary>
        /// The start button is clicked
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            //Validate all controls and then continue if the page is valid
            if (this.ValidateChildren(ValidationConstraints.Enabled))
            {
                // All four start as null; resizeOption only receives an instance in one of the two
                // radio branches below.
                string confirmationMessage = null;
                IResizeOption resizeOption = null;
                List<string> supportedFilePaths = null;
                List<FailedAttempt> failedAttempts = null;

                // The directory selector's chosen paths are narrowed by the business layer to
                // supported types; only the filtered list is counted, confirmed and processed.
                supportedFilePaths = _BusinessLayer.FilterSupportedFileTypes(ucDirectorySelector.GetSelectedFilePaths());

                // An empty filtered list skips confirmation and processing and goes to the "No
                // files are selected" message.
                if (supportedFilePaths.Count > 0)
                {
                    //Prepare confirmation message
                    if (supportedFilePaths.Count == 1)
                    {
                        // The message depends on the count and the keep-original box; for example
                        // 3 files with the box unchecked gives "Are you sure you want to resize 3
                        // files without keeping the original files?".
                        if (cbKeepOriginalFile.Checked) { confirmationMessage = "Are you sure you want to resize one file?"; }
                        else { confirmationMessage = "Are you sure you want to resize one file without keeping the original file?"; }
                    }
                    else
                    {
                        if (cbKeepOriginalFile.Checked) { confirmationMessage = "Are you sure you want to resize " + supportedFilePaths.Count.ToString() + " files?"; }
                        else { confirmationMessage = "Are you sure you want to resize " + supportedFilePaths.Count.ToString() + " files without keeping the original files?"; }
                    }

                    //Prepare resizeoption
                    if (rbByPercentage.Checked == true)
                    {
                        // The percentages come from the NumericUpDown Text via Convert.ToDecimal,
                        // which parses with the current culture, rather than from the Value
                        // property.
                        resizeOption = new ByPercentage();

                        ((ByPercentage)resizeOption).PercentageHorizontal = Convert.ToDecimal(tbByPercentageHorizontal.Text);
                        ((ByPercentage)resizeOption).PercentageVertical = Convert.ToDecimal(tbByPercentageVertical.Text);
                    }
                    else if (rbBySize.Checked == true)
                    {
                        // Width and height are parsed from the text with Convert.ToInt32; the
                        // designer limits these fields to 1 through 100000.
                        resizeOption = new BySize();

                        ((BySize)resizeOption).Width = Convert.ToInt32(tbBySizeHorizontal.Text);
                        ((BySize)resizeOption).Height = Convert.ToInt32(tbBySizeVertical.Text);
                    }

                    // ShrinkOnly is set through the IResizeOption interface, so it applies to
                    // whichever concrete option was built above.
                    resizeOption.ShrinkOnly = cbShrinkOnly.Checked;

                    //Show confirmation message
                    if (MessageBox.Show(confirmationMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The progress window receives the same business layer, is shown modeless
                        // before processing starts, and is disposed by the using block once the
                        // run and its reporting finish.
                        using (frmProgress frmProgress = new frmProgress(_BusinessLayer))
                        {
                            frmProgress.Show();
                            
                            // The rename prefix text is passed whether or not the keep-original
                            // box is checked; the bool argument tells the business layer whether
                            // to keep the original.
                            failedAttempts = _BusinessLayer.ExecuteForFileList(supportedFilePaths, resizeOption, cbKeepOriginalFile.Checked, tbRenamePrefix.Text);

                            // Any returned failure opens the modal failure report instead of the
                            // success message, so a single failed file suppresses the success
                            // message.
                            if (failedAttempts.Count > 0)
                            {
                                using (frmFailureReport frmError = new frmFailureReport(failedAttempts))
                                {
                                    frmError.ShowDialog();
                                }
                            }
                            else
                            {
                                MessageBox.Show("All images where resized succesfully", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                }
                else
                {
                    // Reached when the selection holds no file with a supported extension, even if
                    // paths were selected.
                    MessageBox.Show("No files are selected", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                // Reached when ValidateChildren returns false for the enabled controls; the same
                // text is shown as for an empty selection.
                MessageBox.Show("No files are selected", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // Re-runs the enable and validation pass after every click, whether or not a run took
            // place.
            UpdateGui();
        }
        #endregion Control event handlers

        #region Event handlers
        /// <summary>
        /// The businesslayer reports an update to the resize process state
        /// </summary>
        private void BusinessLayer_OnResizeProcessStateUpdate(object sender, ResizeProcessStateUpdateEventArgument e)
        {
            // Each progress report from the business layer triggers a full UpdateGui pass over the
            // form's controls.
            UpdateGui();
        }

        /// <summary>
        /// The <see cref="BatchImageResizer.Business.NewVersionChecker"/> in the <see cref="BatchImageResizer.Business.BusinessLayer"/> checked for a new version
        /// </summary>
        private void BusinessLayer_OnNewVersionChecked(object sender, NewVersionCheckedEventArgument e)
        {
            // The && short-circuits, so the download question is asked only when HasNewVersion is
            // true.
            if ((e.HasNewVersion) && (MessageBox.Show("A new version of this program is available. Do you want to close this application and download the update now?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes))
            {
                Uri downloadUri;
                // Only an absolute http or https address is handed to the shell; any other text
                // skips the launch and the exit, and the label is still updated below.
                if (TryGetWebUri(e.DownloadUrl, out downloadUri))
                {
                    System.Diagnostics.Process.Start(downloadUri.AbsoluteUri);
                    // The application exits only after Process.Start has been called with the
                    // download address.
                    Application.Exit();
                }
            }

            lblVersion.Text = "v" + _ProgramVersion.Major.ToString() + "." + _ProgramVersion.Minor.ToString() + " ";

            if (e.HasNewVersion) { lblVersion.Text += "(A new version is available)"; }
            else { lblVersion.Text += "(Up to date)"; }
        }
        #endregion Event handlers

        #region Methods
        /// <summary>
        /// Parses the given text as an absolute http or https address
        /// </summary>
        private static bool TryGetWebUri(string url, out Uri uri)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Update the states of the controls on the GUI
        /// </summary>
        private void UpdateGui()
        {
            // Each failing rule below sets this to false, and its final value drives
            // btnStart.Enabled.
            bool isValid = true;    //Start optimistic

            // Exactly one group of inputs is enabled: the percentage fields or the size fields,
            // each with its label.
            if (rbByPercentage.Checked == true)
            {
                tbByPercentageHorizontal.Enabled = true;
                lbByPercentageHorizontal.Enabled = true;

                tbByPercentageVertical.Enabled = true;
                lbByPercentageVertical.Enabled = true;

                tbBySizeHorizontal.Enabled = false;
                lbBySizeHorizontal.Enabled = false;
                tbBySizeVertical.Enabled = false;
                lbBySizeVertical.Enabled = false;
            }
            else if (rbBySize.Checked == true)
            {
                tbByPercentageHorizontal.Enabled = false;
                lbByPercentageHorizontal.Enabled = false;

                tbByPercentageVertical.Enabled = false;
                lbByPercentageVertical.Enabled = false;

                tbBySizeHorizontal.Enabled = true;
                lbBySizeHorizontal.Enabled = true;
                tbBySizeVertical.Enabled = true;
                lbBySizeVertical.Enabled = true;
            }
            else { throw new Exception("Unsupported resize options radiobutton state"); }   //Must be a coding error

            // The prefix label and box are usable only while the original is kept, matching the
            // prefix checks further down.
            lbRenamePrefix.Enabled = cbKeepOriginalFile.Checked;
            tbRenamePrefix.Enabled = cbKeepOriginalFile.Checked;

            //Validate inputs
            errorProvider.Clear();
                // Only percentage mode is checked here, and only the exact pair 100 and 100 is
                // rejected; 100 and 50 passes because one axis still changes.
                if (rbByPercentage.Checked == true)
                {
                    if ((isValid == true) && (tbByPercentageHorizontal.Value == 100) && (tbByPercentageVertical.Value == 100))
                    {
                        errorProvider.SetError(tbByPercentageHorizontal, "Horizontal and vertical scale cannot be both 100 %");
                        errorProvider.SetError(tbByPercentageVertical, "Horizontal and vertical scale cannot be both 100 %");
                        isValid = false;
                    }
                }

            // Prefix rules apply only while keeping the original; if both checks fail, the second
            // SetError replaces the first message on the same control.
            if (cbKeepOriginalFile.Checked == true)
            {
                if (String.IsNullOrWhiteSpace(tbRenamePrefix.Text))
                {
                    errorProvider.SetError(tbRenamePrefix, "Enter a rename prefix");
                    isValid = false;
                }

                // FileHelper decides which characters are allowed; the designer caps the prefix at
                // 20 characters.
                if (FileHelper.ValidateFileNameCharacters(tbRenamePrefix.Text) == false)
                {
                    errorProvider.SetError(tbRenamePrefix, "The prefix contains an invallid character");
                    isValid = false;
                }
            }

            // Start is enabled only while the percentage and prefix rules hold.
            btnStart.Enabled = isValid;
        }
        #endregion Methods

        #region Designer
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox gbResizeOptions;
        private System.Windows.Forms.RadioButton rbBySize;
        private System.Windows.Forms.RadioButton rbByPercentage;
        private System.Windows.Forms.Label lbBySizeVertical;
        private System.Windows.Forms.Label lbBySizeHorizontal;
        private System.Windows.Forms.Label lbByPercentageVertical;
        private System.Windows.Forms.Label lbByPercentageHorizontal;
        private System.Windows.Forms.Button btnStart;
        /// <summary>
        /// The four tb fields are NumericUpDown controls: size ones range 1 to 100000 (defaults 600
        /// wide, 800 high), percentage ones range 1 to 500 (default 50).
        /// </summary>
        private System.Windows.Forms.NumericUpDown tbBySizeVertical;
        private System.Windows.Forms.NumericUpDown tbBySizeHorizontal;
        private System.Windows.Forms.NumericUpDown tbByPercentageVertical;
        private System.Windows.Forms.NumericUpDown tbByPercentageHorizontal;
        /// <summary>
        /// Supplies the selected file paths to btnStart_Click; its own SupportedFileExtensions list
        /// is loaded from form resources, separate from _SupportedFileExtensions.
        /// </summary>
        private ucDirectorySelector ucDirectorySelector;
        private System.Windows.Forms.TextBox tbRenamePrefix;
        private System.Windows.Forms.Label lbRenamePrefix;
        private System.Windows.Forms.CheckBox cbKeepOriginalFile;
        private System.Windows.Forms.CheckBox cbShrinkOnly;
        /// <summary>
        /// Created with the components container, so it is disposed through components in Dispose;
        /// UpdateGui clears it before each pass.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        /// <summary>
        /// Starts with the designer text and is rewritten by BusinessLayer_OnNewVersionChecked once
        /// a check result arrives.
        /// </summary>
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.LinkLabel llblWebsite;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which holds the error provider; child controls
            // are disposed by the base Form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.gbResizeOptions = new System.Windows.Forms.GroupBox();
            this.tbRenamePrefix = new System.Windows.Forms.TextBox();
            this.lbRenamePrefix = new System.Windows.Forms.Label();
            this.cbKeepOriginalFile = new System.Windows.Forms.CheckBox();
            this.cbShrinkOnly = new System.Windows.Forms.CheckBox();
            this.tbBySizeVertical = new System.Windows.Forms.NumericUpDown();
            this.tbBySizeHorizontal = new System.Windows.Forms.NumericUpDown();
            this.tbByPercentageVertical = new System.Windows.Forms.NumericUpDown();
            this.tbByPercentageHorizontal = new System.Windows.Forms.NumericUpDown();
            this.lbBySizeVertical = new System.Windows.Forms.Label();
            this.lbBySizeHorizontal = new System.Windows.Forms.Label();
            this.lbByPercentageVertical = new System.Windows.Forms.Label();
            this.lbByPercentageHorizontal = new System.Windows.Forms.Label();
            this.rbBySize = new System.Windows.Forms.RadioButton();
            this.rbByPercentage = new System.Windows.Forms.RadioButton();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnStart = new System.Windows.Forms.Button();
            this.llblWebsite = new System.Windows.Forms.LinkLabel();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.ucDirectorySelector = new ucDirectorySelector();
            this.gbResizeOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBySizeVertical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBySizeHorizontal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbByPercentageVertical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbByPercentageHorizontal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // gbResizeOptions
            // 
            this.gbResizeOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbResizeOptions.Controls.Add(this.cbShrinkOnly);
            this.gbResizeOptions.Controls.Add(this.tbRenamePrefix);
            this.gbResizeOptions.Controls.Add(this.lbRenamePrefix);
            this.gbResizeOptions.Controls.Add(this.cbKeepOriginalFile);
            this.gbResizeOptions.Controls.Add(this.tbBySizeVertical);
            this.gbResizeOptions.Controls.Add(this.tbBySizeHorizontal);
            this.gbResizeOptions.Controls.Add(this.tbByPercentageVertical);
            this.gbResizeOptions.Controls.Add(this.tbByPercentageHorizontal);
            this.gbResizeOptions.Controls.Add(this.lbBySizeVertical);
            this.gbResizeOptions.Controls.Add(this.lbBySizeHorizontal);
            this.gbResizeOptions.Controls.Add(this.lbByPercentageVertical);
            this.gbResizeOptions.Controls.Add(this.lbByPercentageHorizontal);
            this.gbResizeOptions.Controls.Add(this.rbBySize);
            this.gbResizeOptions.Controls.Add(this.rbByPercentage);
            this.gbResizeOptions.Location = new System.Drawing.Point(309, 11);
            this.gbResizeOptions.Name = "gbResizeOptions";
            this.gbResizeOptions.Size = new System.Drawing.Size(263, 285);
            this.gbResizeOptions.TabIndex = 1;
            this.gbResizeOptions.TabStop = false;
            this.gbResizeOptions.Text = "Resize options";
            // 
            // cbShrinkOnly
            // 
            this.cbShrinkOnly.AutoSize = true;
            this.cbShrinkOnly.Location = new System.Drawing.Point(6, 232);
            this.cbShrinkOnly.Name = "cbShrinkOnly";
            this.cbShrinkOnly.Size = new System.Drawing.Size(80, 17);
            this.cbShrinkOnly.TabIndex = 13;
            this.cbShrinkOnly.Text = "Shrink only";
            this.cbShrinkOnly.UseVisualStyleBackColor = true;
            this.cbShrinkOnly.CheckStateChanged += new System.EventHandler(this.cbShrinkOnly_CheckStateChanged);
            // 
            // tbRenamePrefix
            // 
            this.tbRenamePrefix.Location = new System.Drawing.Point(86, 200);
            this.tbRenamePrefix.MaxLength = 20;
            this.tbRenamePrefix.Name = "tbRenamePrefix";
            this.tbRenamePrefix.Size = new System.Drawing.Size(160, 20);
            this.tbRenamePrefix.TabIndex = 12;
            this.tbRenamePrefix.Text = "Original_";
            this.tbRenamePrefix.TextChanged += new System.EventHandler(this.tbRenamePrefix_TextChanged);
            this.tbRenamePrefix.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbRenamePrefix_KeyDown);
            // 
            // lbRenamePrefix
            // 
            this.lbRenamePrefix.AutoSize = true;
            this.lbRenamePrefix.Location = new System.Drawing.Point(6, 203);
            this.lbRenamePrefix.Name = "lbRenamePrefix";
            this.lbRenamePrefix.Size = new System.Drawing.Size(75, 13);
            this.lbRenamePrefix.TabIndex = 11;
            this.lbRenamePrefix.Text = "Rename prefix";
            // 
            // cbKeepOriginalFile
            // 
            this.cbKeepOriginalFile.AutoSize = true;
            this.cbKeepOriginalFile.Location = new System.Drawing.Point(6, 177);
            this.cbKeepOriginalFile.Name = "cbKeepOriginalFile";
            this.cbKeepOriginalFile.Size = new System.Drawing.Size(153, 17);
            this.cbKeepOriginalFile.TabIndex = 10;
            this.cbKeepOriginalFile.Text = "Keep original file (renamed)";
            this.cbKeepOriginalFile.UseVisualStyleBackColor = true;
            this.cbKeepOriginalFile.CheckedChanged += new System.EventHandler(this.cbKeepOriginalFile_CheckedChanged);
            // 
            // tbBySizeVertical
            // 
            this.tbBySizeVertical.Location = new System.Drawing.Point(27, 143);
            this.tbBySizeVertical.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.tbBySizeVertical.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbBySizeVertical.Name = "tbBySizeVertical";
            this.tbBySizeVertical.Size = new System.Drawing.Size(120, 20);
            this.tbBySizeVertical.TabIndex = 8;
            this.tbBySizeVertical.Value = new decimal(new int[] {
            800,
            0,
            0,
            0});
            this.tbBySizeVertical.ValueChanged += new System.EventHandler(this.tbBySizeVertical_ValueChanged);
            this.tbBySizeVertical.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbBySizeVertical_KeyDown);
            // 
            // tbBySizeHorizontal
            // 
            this.tbBySizeHorizontal.Location = new System.Drawing.Point(27, 117);
            this.tbBySizeHorizontal.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.tbBySizeHorizontal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbBySizeHorizontal.Name = "tbBySizeHorizontal";
            this.tbBySizeHorizontal.Size = new System.Drawing.Size(120, 20);
            this.tbBySizeHorizontal.TabIndex = 6;
            this.tbBySizeHorizontal.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.tbBySizeHorizontal.ValueChanged += new System.EventHandler(this.tbBySizeHorizontal_ValueChanged);
            this.tbBySizeHorizontal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbBySizeHorizontal_KeyDown);
            // 
            // tbByPercentageVertical
            // 
            this.tbByPercentageVertical.Location = new System.Drawing.Point(27, 67);
            this.tbByPercentageVertical.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.tbByPercentageVertical.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbByPercentageVertical.Name = "tbByPercentageVertical";
            this.tbByPercentageVertical.Size = new System.Drawing.Size(120, 20);
            this.tbByPercentageVertical.TabIndex = 3;
            this.tbByPercentageVertical.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tbByPercentageVertical.ValueChanged += new System.EventHandler(this.tbByPercentageVertical_ValueChanged);
            this.tbByPercentageVertical.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbByPercentageVertical_KeyDown);
            // 
            // tbByPercentageHorizontal
            // 
            this.tbByPercentageHorizontal.Location = new System.Drawing.Point(27, 41);
            this.tbByPercentageHorizontal.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.tbByPercentageHorizontal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbByPercentageHorizontal.Name = "tbByPercentageHorizontal";
            this.tbByPercentageHorizontal.Size = new System.Drawing.Size(120, 20);
            this.tbByPercentageHorizontal.TabIndex = 1;
            this.tbByPercentageHorizontal.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tbByPercentageHorizontal.ValueChanged += new System.EventHandler(this.tbByPercentageHorizontal_ValueChanged);
            this.tbByPercentageHorizontal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbByPercentageHorizontal_KeyDown);
            // 
            // lbBySizeVertical
            // 
            this.lbBySizeVertical.AutoSize = true;
            this.lbBySizeVertical.Location = new System.Drawing.Point(165, 145);
            this.lbBySizeVertical.Name = "lbBySizeVertical";
            this.lbBySizeVertical.Size = new System.Drawing.Size(71, 13);
            this.lbBySizeVertical.TabIndex = 9;
            this.lbBySizeVertical.Text = "Pixels vertical";
            // 
            // lbBySizeHorizontal
            // 
            this.lbBySizeHorizontal.AutoSize = true;
            this.lbBySizeHorizontal.Location = new System.Drawing.Point(165, 119);
            this.lbBySizeHorizontal.Name = "lbBySizeHorizontal";
            this.lbBySizeHorizontal.Size = new System.Drawing.Size(82, 13);
            this.lbBySizeHorizontal.TabIndex = 7;
            this.lbBySizeHorizontal.Text = "Pixels horizontal";
            // 
            // lbByPercentageVertical
            // 
            this.lbByPercentageVertical.AutoSize = true;
            this.lbByPercentageVertical.Location = new System.Drawing.Point(165, 69);
            this.lbByPercentageVertical.Name = "lbByPercentageVertical";
            this.lbByPercentageVertical.Size = new System.Drawing.Size(53, 13);
            this.lbByPercentageVertical.TabIndex = 4;
            this.lbByPercentageVertical.Text = "% Vertical";
            // 
            // lbByPercentageHorizontal
            // 
            this.lbByPercentageHorizontal.AutoSize = true;
            this.lbByPercentageHorizontal.Location = new System.Drawing.Point(165, 43);
            this.lbByPercentageHorizontal.Name = "lbByPercentageHorizontal";
            this.lbByPercentageHorizontal.Size = new System.Drawing.Size(65, 13);
            this.lbByPercentageHorizontal.TabIndex = 2;
            this.lbByPercentageHorizontal.Text = "% Horizontal";
            // 
            // rbBySize
            // 
            this.rbBySize.AutoSize = true;
            this.rbBySize.Location = new System.Drawing.Point(5, 93);
            this.rbBySize.Name = "rbBySize";
            this.rbBySize.Size = new System.Drawing.Size(58, 17);
            this.rbBySize.TabIndex = 5;
            this.rbBySize.Text = "By size";
            this.rbBySize.UseVisualStyleBackColor = true;
            this.rbBySize.CheckedChanged += new System.EventHandler(this.rbBySize_CheckedChanged);
            // 
            // rbByPercentage
            // 
            this.rbByPercentage.AutoSize = true;
            this.rbByPercentage.Checked = true;
            this.rbByPercentage.Location = new System.Drawing.Point(5, 19);
            this.rbByPercentage.Name = "rbByPercentage";
            this.rbByPercentage.Size = new System.Drawing.Size(94, 17);
            this.rbByPercentage.TabIndex = 0;
            this.rbByPercentage.TabStop = true;
            this.rbByPercentage.Text = "By percentage";
            this.rbByPercentage.UseVisualStyleBackColor = true;
            this.rbByPercentage.CheckedChanged += new System.EventHandler(this.rbByPercentage_CheckedChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Image = global::BatchImageResizer.Properties.Resources.control_play_blue;
            this.btnStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStart.Location = new System.Drawing.Point(456, 308);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(120, 42);
            this.btnStart.TabIndex = 5;
            this.btnStart.Text = "Start";
            this.btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // llblWebsite
            // 
            this.llblWebsite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.llblWebsite.AutoSize = true;
            this.llblWebsite.Location = new System.Drawing.Point(12, 337);
            this.llblWebsite.Name = "llblWebsite";
            this.llblWebsite.Size = new System.Drawing.Size(118, 13);
            this.llblWebsite.TabIndex = 4;
            this.llblWebsite.TabStop = true;
            this.llblWebsite.Text = "http://www.torlelix.net";
            // 
            // lblCopyright
            // 
            this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Location = new System.Drawing.Point(12, 323);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(146, 13);
            this.lblCopyright.TabIndex = 3;
            this.lblCopyright.Text = "Copyright © 2016 torlelix.net";
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(12, 308);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(149, 13);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "v1.0 (new version not verified)";
            // 
            // ucDirectorySelector
            // 
            this.ucDirectorySelector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucDirectorySelector.Location = new System.Drawing.Point(10, 11);
            this.ucDirectorySelector.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ucDirectorySelector.Name = "ucDirectorySelector";
            this.ucDirectorySelector.Size = new System.Drawing.Size(292, 285);
            this.ucDirectorySelector.SupportedFileExtensions = ((System.Collections.Generic.List<string>)(resources.GetObject("ucDirectorySelector.SupportedFileExtensions")));
            this.ucDirectorySelector.TabIndex = 0;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.llblWebsite);
            this.Controls.Add(this.ucDirectorySelector);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.gbResizeOptions);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.Text = "Batch Image Resizer";
            this.gbResizeOptions.ResumeLayout(false);
            this.gbResizeOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBySizeVertical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBySizeHorizontal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbByPercentageVertical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbByPercentageHorizontal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Windows Form Designer generated code
        #endregion Designer
    }
}
