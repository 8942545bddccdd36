/*
 * Lists the files of a typed or browsed folder in a checked list and returns the checked ones as
 * full paths. Every change of the folder text reloads the list, whether typed or set from the
 * Browse dialog, and each listed file starts checked. The list holds bare file names, so
 * GetSelectedFilePaths rebuilds the paths from the current folder text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BatchImageResizer
{
    /// <summary>
    /// Lists the supported files of one folder, each checked, so the user can pick the images to
    /// resize.
    /// </summary>
    public class ucDirectorySelector : UserControl
    {
        #region Private Members

        private TextBox tbDirectory;
        private Button btnBrowse;
        private CheckedListBox clbFiles;
        private FolderBrowserDialog fbdDirectory;

        #endregion Private Members

        #region Constructor

        public ucDirectorySelector()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Lower-case extensions, with their dot, that are listed; null lists every file.
        /// </summary>
        public List<string> SupportedFileExtensions { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Full paths of the checked files, in list order
        /// </summary>
        public List<string> GetSelectedFilePaths()
        {
            List<string> result = new List<string>();

            foreach (string curFileName in clbFiles.CheckedItems)
            {
                // Names are joined with the folder text as it stands now; any change to that text
                // has already reloaded the list, so the names and the folder match.
                result.Add(Path.Combine(tbDirectory.Text, curFileName));
            }

            return result;
        }

        /// <summary>
        /// Lists the supported files of the typed folder, or nothing when it does not exist
        /// </summary>
        private void LoadFiles()
        {
            // Clearing first means a folder that does not exist shows an empty list rather than
            // the previous folder's files.
            clbFiles.Items.Clear();

            if (Directory.Exists(tbDirectory.Text))
            {
                foreach (string curFilePath in Directory.GetFiles(tbDirectory.Text))
                {
                    // The extension is lower-cased before the lookup, so entries must be
                    // lower-case; a file with no extension yields an empty string and is listed
                    // only when no extensions are set.
                    if (SupportedFileExtensions == null || SupportedFileExtensions.Contains(Path.GetExtension(curFilePath).ToLower()))
                    {
                        clbFiles.Items.Add(Path.GetFileName(curFilePath), true);
                    }
                }
            }
        }

        #endregion Methods

        #region Control events

        private void tbDirectory_TextChanged(object sender, EventArgs e)
        {
            LoadFiles();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Opens the dialog at the folder currently typed.
            fbdDirectory.SelectedPath = tbDirectory.Text;

            if (fbdDirectory.ShowDialog() == DialogResult.OK)
            {
                // Setting the text loads the list.
                tbDirectory.Text = fbdDirectory.SelectedPath;
            }
        }

        #endregion Control events

        #region Designer

        private void InitializeComponent()
        {
            tbDirectory = new TextBox();
            btnBrowse = new Button();
            clbFiles = new CheckedListBox();
            fbdDirectory = new FolderBrowserDialog();
            SuspendLayout();
            // 
            // tbDirectory
            // 
            tbDirectory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbDirectory.Location = new Point(0, 2);
            tbDirectory.Name = "tbDirectory";
            tbDirectory.Size = new Size(211, 20);
            tbDirectory.TabIndex = 0;
            tbDirectory.TextChanged += new EventHandler(tbDirectory_TextChanged);
            // 
            // btnBrowse
            // 
            btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBrowse.Location = new Point(217, 0);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(75, 23);
            btnBrowse.TabIndex = 1;
            btnBrowse.Text = "Browse...";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            // 
            // clbFiles
            // 
            clbFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            clbFiles.CheckOnClick = true;
            clbFiles.IntegralHeight = false;
            clbFiles.Location = new Point(0, 29);
            clbFiles.Name = "clbFiles";
            clbFiles.Size = new Size(292, 256);
            clbFiles.TabIndex = 2;
            // 
            // ucDirectorySelector
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(clbFiles);
            Controls.Add(btnBrowse);
            Controls.Add(tbDirectory);
            Name = "ucDirectorySelector";
            Size = new Size(292, 285);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Designer
    }
}
