/*
 * Drives the Windows Forms windows directly, without a user, against images in a temporary folder.
 * Private controls are reached by field name through the reflection helper Field, so renaming a
 * designer control breaks these tests. Clicks go through PerformClick and property setters. Modal
 * dialogs raised during a run are answered from a timer, since each one blocks the test until it
 * is closed. Each test checks what the user would see, such as progress and report text, error
 * messages and enabled buttons, and the resulting image sizes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BatchImageResizer.Business;
using BatchImageResizer.Business.Enumerables;
using Xunit;

namespace BatchImageResizer.Tests
{
    public class FormTests : TestFolder
    {
        [Fact]
        public void CancelOnTheProgressFormStopsBeforeTheNextFile()
        {
            string first = MakeImage("a.png", 40, 20);
            string second = MakeImage("b.png", 40, 20);
            BusinessLayer businessLayer = NewBusinessLayer();
            List<string> progressTexts = new List<string>();

            // The progress form subscribes to the layer in its constructor, so its handler is
            // added before the test's handler below and runs first.
            using (frmProgress progress = new frmProgress(businessLayer))
            {
                progress.Show();
                businessLayer.OnResizeProcessStateUpdate += (sender, e) =>
                {
                    // Handlers run in subscription order, so the label already shows the progress
                    // form's text for this update.
                    progressTexts.Add(Field<Label>(progress, "lblProgress").Text);
                    // Clicking Cancel during the first update asks the layer to stop; the first
                    // file is still finished and the second is never touched.
                    Field<Button>(progress, "btnCancel").PerformClick();
                };

                businessLayer.ExecuteForFileList(new List<string>() { first, second },
                    new ByPercentage() { PercentageHorizontal = 50, PercentageVertical = 50 }, false, null);
            }

            // Counting starts at 1, so the first update reads Image 1 of 2.
            Assert.Equal("Image 1 of 2", progressTexts[0]);
            Assert.Equal(new Size(20, 10), SizeOf(first));
            Assert.Equal(new Size(40, 20), SizeOf(second));
        }

        [Fact]
        public void FailureReportTellsEachReason()
        {
            Exception exception = new Exception();
            // A single HardDiskFull entry makes the report open with the stopped-process sentence
            // instead of a count.
            List<FailedAttempt> stopped = new List<FailedAttempt>() { new FailedAttempt("a.png", 3, FailedReason.HardDiskFull, exception) };
            List<FailedAttempt> failed = new List<FailedAttempt>() {
                new FailedAttempt("a.png", 2, FailedReason.NewImageToLarge, exception),
                new FailedAttempt("b.png", 2, FailedReason.DeviceNotAvailable, exception),
                new FailedAttempt("c.png", 2, FailedReason.Unknown, exception) };

            // The report text is filled in by the constructor, so it can be read without showing
            // either form.
            using (frmFailureReport stoppedReport = new frmFailureReport(stopped))
            using (frmFailureReport failedReport = new frmFailureReport(failed))
            {
                string stoppedText = Field<TextBox>(stoppedReport, "tbFailureList").Text;
                string failedText = Field<TextBox>(failedReport, "tbFailureList").Text;

                Assert.StartsWith("The process was stopped because there is no more free space on the hard disk.", stoppedText);
                Assert.Contains("Image a.png resizing process failed because there is no more free space on the hard disk.", stoppedText);
                // Three failures of other kinds give a count header followed by one line per file
                // naming its reason.
                Assert.StartsWith("3 images are not resized.", failedText);
                Assert.Contains("Image a.png resizing process failed because the new image size is larger than this computer can process.", failedText);
                Assert.Contains("Image b.png resizing process failed because the target disk is not available.", failedText);
                Assert.Contains("Image c.png resizing process failed for an unknown reason.", failedText);
            }
        }

        [Fact]
        public void MainFormChecksItsInputs()
        {
            using (frmMain main = new frmMain())
            {
                ErrorProvider errorProvider = Field<ErrorProvider>(main, "errorProvider");
                TextBox renamePrefix = Field<TextBox>(main, "tbRenamePrefix");

                // The form rejects 100 percent on both sides, marking the horizontal field with an
                // error and disabling Start.
                Field<NumericUpDown>(main, "tbByPercentageHorizontal").Value = 100;
                Field<NumericUpDown>(main, "tbByPercentageVertical").Value = 100;
                Assert.False(Field<Button>(main, "btnStart").Enabled);
                Assert.NotEmpty(errorProvider.GetError(Field<NumericUpDown>(main, "tbByPercentageHorizontal")));

                // Switching to by-size enables the size fields, disables the percentage fields and
                // enables Start again.
                Field<RadioButton>(main, "rbBySize").Checked = true;
                Assert.True(Field<NumericUpDown>(main, "tbBySizeHorizontal").Enabled);
                Assert.False(Field<NumericUpDown>(main, "tbByPercentageHorizontal").Enabled);
                Assert.True(Field<Button>(main, "btnStart").Enabled);

                // Keeping the original requires a prefix: an empty one and one holding a directory
                // separator each get their own message and keep Start disabled.
                Field<CheckBox>(main, "cbKeepOriginalFile").Checked = true;
                renamePrefix.Text = "";
                Assert.Equal("Enter a rename prefix", errorProvider.GetError(renamePrefix));
                Assert.False(Field<Button>(main, "btnStart").Enabled);
                // Path.DirectorySeparatorChar is among the invalid file name characters on the
                // running platform.
                renamePrefix.Text = "a" + Path.DirectorySeparatorChar;
                Assert.Equal("The prefix contains an invallid character", errorProvider.GetError(renamePrefix));
                Assert.False(Field<Button>(main, "btnStart").Enabled);
            }
        }

        [Fact]
        public void StartResizesTheListedFilesWithShrinkOnly()
        {
            string shrunk = MakeImage("a.png", 40, 20);
            string kept = MakeImage("b.png", 20, 20);
            // Counts the modal dialogs the timer has closed.
            int answered = 0;

            using (frmMain main = new frmMain())
            using (Timer answer = new Timer() { Interval = 100 })
            {
                // Says Yes to the confirmation and closes the success message.
                answer.Tick += (sender, e) =>
                {
                    // At most one modal form is answered per tick, then the loop stops.
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.Modal)
                        {
                            // Setting DialogResult on a modal form closes it, which lets its
                            // ShowDialog call return.
                            form.DialogResult = DialogResult.Yes;
                            answered++;
                            break;
                        }
                    }
                };

                main.Show();
                // Setting the folder text makes the selector load and check both images.
                Field<TextBox>(Field<ucDirectorySelector>(main, "ucDirectorySelector"), "tbDirectory").Text = Folder;
                Field<RadioButton>(main, "rbBySize").Checked = true;
                Field<NumericUpDown>(main, "tbBySizeHorizontal").Value = 30;
                Field<NumericUpDown>(main, "tbBySizeVertical").Value = 10;
                // ShrinkOnly keeps b.png at 20x20 since 30x10 would widen it, while a.png shrinks
                // on both sides from 40x20.
                Field<CheckBox>(main, "cbShrinkOnly").Checked = true;
                answer.Start();
                // The asserts run after the click returns, so the confirmation, the batch and the
                // success message all happen inside this call.
                Field<Button>(main, "btnStart").PerformClick();
            }

            Assert.Equal(2, answered);
            Assert.Equal(new Size(30, 10), SizeOf(shrunk));
            Assert.Equal(new Size(20, 20), SizeOf(kept));
        }

        [Fact]
        public void DirectorySelectorListsSupportedFilesAndReturnsTheCheckedOnes()
        {
            MakeImage("a.png", 4, 4);
            string kept = MakeImage("b.JPG", 4, 4);
            File.WriteAllText(Path.Combine(Folder, "c.txt"), "");

            // Only extensions in SupportedFileExtensions are listed; each file's extension is
            // lower-cased before the lookup, so b.JPG matches .jpg and c.txt is left out.
            using (ucDirectorySelector selector = new ucDirectorySelector() { SupportedFileExtensions = new List<string>() { ".png", ".jpg" } })
            {
                // Setting the text fires TextChanged, which reloads the list.
                Field<TextBox>(selector, "tbDirectory").Text = Folder;
                CheckedListBox files = Field<CheckedListBox>(selector, "clbFiles");

                Assert.Equal(2, files.Items.Count);
                files.SetItemChecked(files.Items.IndexOf("a.png"), false);
                // Unchecking a.png leaves only b.JPG, returned as a full path under the folder.
                Assert.Equal(new[] { kept }, selector.GetSelectedFilePaths());
            }
        }
    }
}
