using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using BatchImageResizer.Business.EventArguments;
using BatchImageResizer.Business.Enumerables;


namespace BatchImageResizer.Business
{
    /// <summary>
    /// Runs one batch at a time: ResizeProcessBussy is set once ExecuteForFileList has checked its
    /// parameters and cleared when the loop ends.
    /// </summary>
    public class BusinessLayer
    {
        #region members

        //Resize process stuff
        private bool _ResizeProcessBussy;
        /// <summary>
        /// Written by Cancel and by the failure handler; only read at the top of each file, so a
        /// running file always finishes or fails first.
        /// </summary>
        private bool _Canceled;
        //New version available stuff
        private bool _CheckVersionSucceed;

        //Vars
        private int _WorklistNumItems;
        private int _WorklistCurrentItem;
        private int _FailedAttempts;
        private string _TempFilePrefix;

        //Constructor vars
        private string _CheckNewVersionUrl;
        private string _CheckNewVersionApplicationName;
        private List<string> _SupportedFileExtensions;
        //Classes
        private NewVersionChecker _NewVersionChecker;
        private Version _MainProgramVersion;

        #endregion

        /// <summary>
        /// The version check starts here, so every construction issues one asynchronous web
        /// request.
        /// </summary>
        public BusinessLayer(string aTempFilePrefix, string aCheckNewVersionUrl, string aCheckNewVersionApplicationName, List<string> aSupportedFileExtensions, Version aMainProgramVersion)
        {
            //Set variables
            _TempFilePrefix = aTempFilePrefix;
            _CheckNewVersionUrl = aCheckNewVersionUrl;
            _CheckNewVersionApplicationName = aCheckNewVersionApplicationName;
            _SupportedFileExtensions = aSupportedFileExtensions;
            _MainProgramVersion = aMainProgramVersion;

            //Init objects
            _NewVersionChecker = new NewVersionChecker(_CheckNewVersionUrl, _CheckNewVersionApplicationName, _MainProgramVersion);
            // The internal handler forwards the checker's result to this class's
            // OnNewVersionChecked subscribers, with this instance as sender.
            _NewVersionChecker.OnNewVersionChecked += new EventHandler<NewVersionCheckedEventArgument>(NewVersionChecker_OnNewVersionChecked);

            //Start version check
            _NewVersionChecker.DoCheck();
        }

        #region properties

        public bool ResizeProcessBussy
        {
            get { return _ResizeProcessBussy; }

        }

        #endregion

        #region methods


        /// <summary>
        /// Directory listing is not filtered by extension here; unsupported files reach the resize
        /// step and come back as failed attempts.
        /// </summary>
        public List<FailedAttempt> ExecuteForDirectory(string aDirectoryPath, bool aIncludeSubfolders, IResizeOption aResizeOption, bool aCopyOriginal, string aOriginalFilePrefix)
        {
            //Throws an exception when parameters are incorrect, so no checking here.
            return ExecuteForFileList(GetFilesInDirectory(aDirectoryPath, aIncludeSubfolders), aResizeOption, aCopyOriginal, aOriginalFilePrefix);
        }

        /// <summary>
        /// Returns one FailedAttempt per file that threw; an empty list means every processed file
        /// succeeded or the batch was empty.
        /// </summary>
        public List<FailedAttempt> ExecuteForFileList(List<string> aFilePaths, IResizeOption aResizeOption, bool aCopyOriginal, string aOriginalFilePrefix)
        {
            List<FailedAttempt> resultFailed = new List<FailedAttempt>();

            _Canceled = false;
            // An empty list gives zero items, no events and an empty result.
            _WorklistNumItems = aFilePaths.Count;
            _WorklistCurrentItem = 0;
            _FailedAttempts = 0;

            #region check resize option parameters

            // Validation throws before any file is touched and before the busy flag is set.
            if (aResizeOption is ByPercentage)
            {
                ByPercentage tempByPercentage = (ByPercentage)(aResizeOption);

                // Percentages are limited to 1..500, so a 1000 px side becomes 10..5000 px.
                if (tempByPercentage.PercentageHorizontal < 1)
                {
                    throw new Exception("Horzontal percentage < 1");
                }

                if (tempByPercentage.PercentageHorizontal > 500)
                {
                    throw new Exception("Horzontal percentage > 500");
                }

                if (tempByPercentage.PercentageVertical < 1)
                {
                    throw new Exception("Vertical percentage < 1");
                }

                if (tempByPercentage.PercentageVertical > 500)
                {
                    throw new Exception("Vertical percentage > 500");
                }
            }
            else if (aResizeOption is BySize)
            {
                BySize tempBySize = (BySize)(aResizeOption);

                // Fixed sizes are limited to 1..1000000 px per side; GDI+ can still fail far below
                // that, which is reported as NewImageToLarge.
                if (tempBySize.Width < 1)
                {
                    throw new Exception("Width < 1");
                }

                if (tempBySize.Width > 1000000)
                {
                    throw new Exception("Width > 1000000");
                }

                if (tempBySize.Height < 1)
                {
                    throw new Exception("Height < 1");
                }

                if (tempBySize.Height > 1000000)
                {
                    throw new Exception("Height > 1000000");
                }
            }
            else
            {
                // Only ByPercentage and BySize are accepted; any other IResizeOption
                // implementation is rejected.
                throw new Exception("Unsupported resize option");
            }

            #endregion

            #region check original file prefix parameter

            if (aCopyOriginal)
            {
                if (String.IsNullOrWhiteSpace(aOriginalFilePrefix))
                {
                    throw new Exception("Original file prefix is null or empty");
                }

                // Cannot be reached after the whitespace check above, which already rejects an
                // empty prefix.
                if (aOriginalFilePrefix.Length < 1)
                {
                    throw new Exception("Original file prefix length < 1");
                }

                // A prefix is 1..20 characters; it is only checked when originals are copied.
                if (aOriginalFilePrefix.Length > 20)
                {
                    throw new Exception("Original file prefix length > 20");
                }
            }

            #endregion

            //Block process
            _ResizeProcessBussy = true;

            //Loop files list
            foreach (string curFilePath in aFilePaths)
            {
                // A cancelled batch skips the remaining files without reporting them as failed, so
                // the result lists only files that actually threw.
                if (!_Canceled)
                {
                    //Init
                    Size OriginalSize;
                    Size NewSize;
                    string TempFilePath = null;
                    string NewOriginalFilePath = null; //We don't know yet, we may rename the file
                    // Counts how many steps were entered: 1 copy original, 2 resize, 3 replace, 4
                    // delete temp. A failure at 3 may leave the original deleted and only the temp
                    // file present.
                    int FailedProcessPart = 0; //Can be used to know where the process failed, this way we can block the user replacing the orignal file by a zero byte file

                    _WorklistCurrentItem += 1; //Increment worklist item

                    if (_OnResizeProcessStateUpdate != null)
                    {
                        // Every file raises Start, then one event per step, then Complete or
                        // Failed.
                        _OnResizeProcessStateUpdate(this, new ResizeProcessStateUpdateEventArgument(_Canceled, _WorklistNumItems, _WorklistCurrentItem, _FailedAttempts, ResizeProgress.Start));
                    }

                    try
                    {
                        if (_OnResizeProcessStateUpdate != null)
                        {
                            _OnResizeProcessStateUpdate(this, new ResizeProcessStateUpdateEventArgument(_Canceled, _WorklistNumItems, _WorklistCurrentItem, _FailedAttempts, ResizeProgress.CopyOriginalFile));
                        }

                        FailedProcessPart += 1;
                        //Copy file as original, create a new file path
                        if (aCopyOriginal)
                        {
                            int sameExistingCount = 1;

                            //First try
                            NewOriginalFilePath = Path.Combine(Directory.GetParent(curFilePath).FullName, aOriginalFilePrefix + Path.GetFileName(curFilePath));

                            //After that, it will search for an unique name
                            while (File.Exists(NewOriginalFilePath))
                            {
                                // Name clashes get a counter before the extension: with prefix
                                // "orig_", "a.jpg" becomes "orig_a.jpg", then "orig_a(1).jpg",
                                // "orig_a(2).jpg".
                                NewOriginalFilePath = Path.Combine(Directory.GetParent(curFilePath).FullName, aOriginalFilePrefix + Path.GetFileNameWithoutExtension(curFilePath) + "(" + sameExistingCount.ToString() + ")") + Path.GetExtension(curFilePath);
                                sameExistingCount++;
                            }

                            // The copy is made before resizing so the original survives even if a
                            // later step fails.
                            File.Copy(curFilePath, NewOriginalFilePath);
                        }

                        if (_OnResizeProcessStateUpdate != null)
                        {
                            _OnResizeProcessStateUpdate(this, new ResizeProcessStateUpdateEventArgument(_Canceled, _WorklistNumItems, _WorklistCurrentItem, _FailedAttempts, ResizeProgress.Resize));
                        }

                        FailedProcessPart += 1;
                        //Resize original file
                        using (Bitmap OriginalImage = new Bitmap(curFilePath))
                        {
                            //Get original size
                            OriginalSize = new Size(OriginalImage.Width, OriginalImage.Height);
                            //Calculate new size
                            NewSize = aResizeOption.CalculateSize(OriginalSize);

                            //Create new file path
                            int sameExistingCount = 1;

                            //First try
                            TempFilePath = Path.Combine(Directory.GetParent(curFilePath).FullName, _TempFilePrefix + Path.GetFileName(curFilePath));

                            //After that, it will search for an unique name
                            while (File.Exists(TempFilePath))
                            {
                                // Same numbering scheme as the original copy, using the temp
                                // prefix.
                                TempFilePath = Path.Combine(Directory.GetParent(curFilePath).FullName, _TempFilePrefix + Path.GetFileNameWithoutExtension(curFilePath) + "(" + sameExistingCount.ToString() + ")") + Path.GetExtension(curFilePath);
                                sameExistingCount++;
                            }

                            //Get a guranteed unqiue path
                            while (File.Exists(TempFilePath))
                            {
                                // The loop above only ends once no file with that name exists, so
                                // this second loop never runs.
                                TempFilePath = Path.GetTempFileName();
                            }

                            using (Bitmap ResizedImage = ResizeBitmap(OriginalImage, NewSize))
                            {
                                // Saved in the original's format, so the data matches the
                                // extension it keeps.
                                ResizedImage.Save(TempFilePath, OriginalImage.RawFormat);
                            }
                        }

                        if (_OnResizeProcessStateUpdate != null)
                        {
                            _OnResizeProcessStateUpdate(this, new ResizeProcessStateUpdateEventArgument(_Canceled, _WorklistNumItems, _WorklistCurrentItem, _FailedAttempts, ResizeProgress.ReplaceOriginalFile));
                        }

                        FailedProcessPart += 1;
                        //Delete original file & replace
                        File.Delete(curFilePath);
                        // Replacing keeps the original path and file name.
                        File.Move(TempFilePath, curFilePath);

                        if (_OnResizeProcessStateUpdate != null)
                        {
                            _OnResizeProcessStateUpdate(this, new ResizeProcessStateUpdateEventArgument(_Canceled, _WorklistNumItems, _WorklistCurrentItem, _FailedAttempts, ResizeProgress.DeleteTempFile));
                        }

                        FailedProcessPart += 1;
                        //Delete temp file
                        //No use to lock the original file
                        //With the original file being replaced you'll never end up with a zero byte original file
                        //We're just going to delete the temp file quiet right away afterwards
                        File.Delete(TempFilePath);

                        if (_OnResizeProcessStateUpdate != null)
                        {
                            _OnResizeProcessStateUpdate(this, new ResizeProcessStateUpdateEventArgument(_Canceled, _WorklistNumItems, _WorklistCurrentItem, _FailedAttempts, ResizeProgress.Complete));
                        }
                    }
                    catch (Exception ex)
                    {

                        //Default
                        FailedReason failedReasonType = FailedReason.None;

                        #region detect common error types
                        // We are not EXACTLY sure where/when this type of errors occur
                        // We just seem to capture the most occured errors
                        // To stay safe and to give the user a more friendly message
                        // we are catching all known errors into short reason types
                        if (ex is ArgumentException)
                        {
                            // Matched against English message texts, so on a localised framework
                            // these fall through to Unknown.
                            if (ex.Message == "Parameter is not valid.")
                            {
                                failedReasonType = FailedReason.NewImageToLarge;
                            }
                            else
                            {
                                failedReasonType = FailedReason.Unknown;
                            }
                        }
                        else
                        {
                            if (ex.Message == "A generic error occurred in GDI+.")
                            {
                                failedReasonType = FailedReason.NewImageToLarge;
                            }
                            else
                            {
                                //The two exceptions below also seams to have no problem occuring...
                                //But we don't want to go on resizing the other files
                                //after one of those exceptions occured
                                if (ex.Message == "There is not enough space on the disk.\r\n")
                                {
                                    failedReasonType = FailedReason.HardDiskFull;
                                    // Disk full and device errors stop the remaining files, since
                                    // every later file would fail the same way.
                                    _Canceled = true;
                                }
                                else if (ex.Message == "A device attached to the system is not functioning.\r\n")
                                {
                                    failedReasonType = FailedReason.DeviceNotAvailable;
                                    _Canceled = true;
                                }
                                else
                                {
                                    failedReasonType = FailedReason.Unknown;
                                }
                            }
                        }
                        #endregion

                        if (_OnResizeProcessStateUpdate != null)
                        {
                            _OnResizeProcessStateUpdate(this, new ResizeProcessStateUpdateEventArgument(_Canceled, _WorklistNumItems, _WorklistCurrentItem, _FailedAttempts, ResizeProgress.Failed));
                        }

                        // Records the step count reached, so a caller can tell whether the
                        // original was already deleted.
                        resultFailed.Add(new FailedAttempt(curFilePath, FailedProcessPart, failedReasonType, ex));
                        _FailedAttempts += 1;

                        //Cleanup
                        //It can be that we failed to create a temp file, but object is still null
                        if (!String.IsNullOrWhiteSpace(TempFilePath))
                        {
                            //Windows will throw away temp files vrirtually no questions asked
                            if (File.Exists(TempFilePath) && File.Exists(curFilePath))
                            {
                                // Removes a partial temp file so a failed file leaves no leftover
                                // next to the original; once the original is deleted, the temp
                                // file is the only resized copy and stays.
                                File.Delete(TempFilePath);
                            }
                        }
                    }
                }
            }

            //Unlock process
            _ResizeProcessBussy = false;
            // Reset so a late Cancel after the batch has no effect on the next one.
            _Canceled = false;
            _WorklistNumItems = 0;
            _WorklistCurrentItem = 0;

            return resultFailed;
        }

        /// <summary>
        /// Sets a flag read between files; the current file is not interrupted.
        /// </summary>
        public void Cancel()
        {
            //Only when running
            if (_ResizeProcessBussy)
            {
                _Canceled = true;
            }
        }

        public List<string> FilterSupportedFileTypes(List<string> aFilePaths)
        {
            List<string> result = new List<string>();

            //Enumerate provided list
            foreach (string curFilePath in aFilePaths)
            {
                //Add only supported files
                if (_SupportedFileExtensions.Contains(Path.GetExtension(curFilePath).ToLower()))
                {
                    result.Add(curFilePath);
                }
            }

            return result;
        }

        #region internal use

        private List<string> GetFilesInDirectory(string aDirectory, bool aIncludeSubdirectories)
        {
            List<string> resultFilePaths = new List<string>();

            try
            {
                // Files come before subfolder contents, in the order the file system returns them.
                foreach (string curFile in Directory.GetFiles(aDirectory))
                {
                    resultFilePaths.Add(curFile);
                }

                foreach (string curDir in Directory.GetDirectories(aDirectory))
                {
                    if (aIncludeSubdirectories)
                    {
                        resultFilePaths.AddRange(GetFilesInDirectory(curDir, true));
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                //Simply can't access the folder, just go to the next one
            }

            return resultFilePaths;
        }

        /// <summary>
        /// The caller owns and must dispose the returned bitmap.
        /// </summary>
        private Bitmap ResizeBitmap(Bitmap aBitmap, Size aSize)
        {
            Bitmap newBitmap = new Bitmap(aSize.Width, aSize.Height);

            //Set alike original resolution
            newBitmap.SetResolution(aBitmap.HorizontalResolution, aBitmap.VerticalResolution);

            using (Graphics gfx = Graphics.FromImage(newBitmap))
            {
                gfx.CompositingQuality = CompositingQuality.HighQuality;
                gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gfx.SmoothingMode = SmoothingMode.HighQuality;

                gfx.DrawImage(aBitmap, 0, 0, newBitmap.Width, newBitmap.Height);
            }

            return newBitmap;
        }

        #endregion

        #endregion

        #region events

        private void NewVersionChecker_OnNewVersionChecked(object sender, NewVersionCheckedEventArgument e)
        {
            if (_OnNewVersionChecked != null)
            {
                _OnNewVersionChecked(this, e);
            }
        }

        private event EventHandler<ResizeProcessStateUpdateEventArgument> _OnResizeProcessStateUpdate;
        public event EventHandler<ResizeProcessStateUpdateEventArgument> OnResizeProcessStateUpdate
        {
            add { _OnResizeProcessStateUpdate += value; }
            remove { _OnResizeProcessStateUpdate -= value; }
        }

        private event EventHandler<NewVersionCheckedEventArgument> _OnNewVersionChecked;
        public event EventHandler<NewVersionCheckedEventArgument> OnNewVersionChecked
        {
            add { _OnNewVersionChecked += value; }
            remove { _OnNewVersionChecked -= value; }
        }

        #endregion

    }
}
