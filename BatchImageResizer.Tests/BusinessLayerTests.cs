/*
 * Checks the business layer's resizing against real image files drawn in a fresh temporary folder
 * by the TestFolder base class. Each test builds a layer through NewBusinessLayer and runs
 * ExecuteForFileList or ExecuteForDirectory with a ByPercentage or BySize option. It then reads
 * the files back with SizeOf to check their dimensions, their format and what else the folder
 * holds. The size arithmetic of CalculateSize is checked without touching disk, and a set of bad
 * options shows that validation throws before any file changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BatchImageResizer.Business;
using Xunit;

namespace BatchImageResizer.Tests
{
    public class BusinessLayerTests : TestFolder
    {
        [Fact]
        public void ByPercentageResizesEachFileAtItsOwnPath()
        {
            string path = MakeImage("a.png", 40, 20);

            // The false and null arguments ask for no copy of the original, so the resized image
            // is written back over the same path.
            List<FailedAttempt> failed = NewBusinessLayer().ExecuteForFileList(new List<string>() { path },
                new ByPercentage() { PercentageHorizontal = 50, PercentageVertical = 25 }, false, null);

            Assert.Empty(failed);
            // 50 percent of 40 gives 20 and 25 percent of 20 gives 5, so the horizontal and
            // vertical percentages apply to width and height separately.
            Assert.Equal(new Size(20, 5), SizeOf(path));
            // The folder holds only the original path afterwards, so the run leaves no extra file
            // behind.
            Assert.Equal(new[] { path }, Directory.GetFiles(Folder));
        }

        [Fact]
        public void BySizeResizesToTheFixedSize()
        {
            string path = MakeImage("a.jpg", 40, 20);

            List<FailedAttempt> failed = NewBusinessLayer().ExecuteForFileList(new List<string>() { path },
                new BySize() { Width = 30, Height = 35 }, false, null);

            Assert.Empty(failed);
            // BySize does not keep the aspect ratio: 40x20 becomes 30x35, narrower and taller in
            // one step.
            Assert.Equal(new Size(30, 35), SizeOf(path));
            Assert.Equal(new[] { path }, Directory.GetFiles(Folder));
            // The resized file must still read as JPEG, so the output format follows the input
            // file.
            using (Bitmap resized = new Bitmap(path))
            {
                Assert.Equal(ImageFormat.Jpeg, resized.RawFormat);
            }
        }

        [Fact]
        public void CalculateSizeRoundsUpAndShrinksOnlyWhenBothSidesShrink()
        {
            Size original = new Size(10, 20);

            // 33.3 percent of 10 is 3.33, expected as 4, so fractional results are rounded up; 50
            // percent of 20 is exactly 10.
            Assert.Equal(new Size(4, 10), new ByPercentage() { PercentageHorizontal = 33.3m, PercentageVertical = 50 }.CalculateSize(original));
            // With ShrinkOnly, 150 percent wide would grow one side, so the original size is
            // returned even though the height would shrink.
            Assert.Equal(original, new ByPercentage() { PercentageHorizontal = 150, PercentageVertical = 50, ShrinkOnly = true }.CalculateSize(original));
            // Both sides shrink here, so ShrinkOnly lets the new size through.
            Assert.Equal(new Size(5, 10), new ByPercentage() { PercentageHorizontal = 50, PercentageVertical = 50, ShrinkOnly = true }.CalculateSize(original));
            // Under ShrinkOnly, 5x10 is smaller than 10x20 on both sides, so BySize applies it.
            Assert.Equal(new Size(5, 10), new BySize() { Width = 5, Height = 10, ShrinkOnly = true }.CalculateSize(original));
        }

        [Fact]
        public void KeepOriginalSavesItUnderAPrefixThenANumberedName()
        {
            string path = MakeImage("a.png", 40, 20);
            BusinessLayer businessLayer = NewBusinessLayer();
            ByPercentage half = new ByPercentage() { PercentageHorizontal = 50, PercentageVertical = 50 };

            businessLayer.ExecuteForFileList(new List<string>() { path }, half, true, "Orig_");
            // The second run finds Orig_a.png taken and saves its copy as Orig_a(1).png, holding
            // the 20x10 image as it was before that run, while the working file halves twice to
            // 10x5.
            businessLayer.ExecuteForFileList(new List<string>() { path }, half, true, "Orig_");

            Assert.Equal(new Size(40, 20), SizeOf(Path.Combine(Folder, "Orig_a.png")));
            Assert.Equal(new Size(20, 10), SizeOf(Path.Combine(Folder, "Orig_a(1).png")));
            Assert.Equal(new Size(10, 5), SizeOf(path));
        }

        [Fact]
        public void AFileThatIsNotAnImageFailsAndTheOthersAreResized()
        {
            string first = MakeImage("a.png", 40, 20);
            string broken = Path.Combine(Folder, "b.png");
            // Text saved with a .png extension passes the extension filter but cannot be read as
            // an image.
            File.WriteAllText(broken, "not an image");
            string last = MakeImage("c.png", 40, 20);

            List<FailedAttempt> failed = NewBusinessLayer().ExecuteForFileList(new List<string>() { first, broken, last },
                new ByPercentage() { PercentageHorizontal = 50, PercentageVertical = 50 }, false, null);

            // Only the broken file is reported, and the files before and after it are still
            // resized, so one failure does not stop the batch.
            FailedAttempt failedAttempt = Assert.Single(failed);
            Assert.Equal(broken, failedAttempt.FilePath);
            // The test pins FailedProcessPart at 2 for a file that cannot be loaded.
            Assert.Equal(2, failedAttempt.FailedProcessPart);
            Assert.Equal(new Size(20, 10), SizeOf(first));
            Assert.Equal(new Size(20, 10), SizeOf(last));
            // Three files remain, so the failed attempt leaves no extra file in the folder.
            Assert.Equal(3, Directory.GetFiles(Folder).Length);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ExecuteForDirectoryTakesSubfoldersOnlyWhenAsked(bool aIncludeSubfolders)
        {
            string top = MakeImage("a.png", 40, 20);
            // MakeImage creates the sub folder before drawing b.png in it.
            string nested = MakeImage(Path.Combine("sub", "b.png"), 40, 20);

            List<FailedAttempt> failed = NewBusinessLayer().ExecuteForDirectory(Folder, aIncludeSubfolders,
                new ByPercentage() { PercentageHorizontal = 50, PercentageVertical = 50 }, false, null);

            Assert.Empty(failed);
            Assert.Equal(new Size(20, 10), SizeOf(top));
            // Without subfolders the nested image keeps its 40x20.
            Assert.Equal(aIncludeSubfolders ? new Size(20, 10) : new Size(40, 20), SizeOf(nested));
        }

        [Fact]
        public void FilterSupportedFileTypesIgnoresTheExtensionsCase()
        {
            // Only entries whose extension matches .png or .jpg from NewBusinessLayer, ignoring
            // case, survive in input order; d has no extension and is dropped.
            List<string> filtered = NewBusinessLayer().FilterSupportedFileTypes(new List<string>() { "a.PNG", "b.txt", "c.Jpg", "d" });

            Assert.Equal(new[] { "a.PNG", "c.Jpg" }, filtered);
        }

        /// <summary>
        /// Each row is an option, a keep-original flag and a prefix that ExecuteForFileList must
        /// refuse: a zero percentage, 501 percent, a width of 1000001, a zero height, no option at
        /// all, a blank prefix and a 21-character prefix.
        /// </summary>
        public static IEnumerable<object[]> InvalidParameters()
        {
            yield return new object[] { new ByPercentage() { PercentageHorizontal = 0, PercentageVertical = 50 }, false, null };
            yield return new object[] { new ByPercentage() { PercentageHorizontal = 50, PercentageVertical = 501 }, false, null };
            yield return new object[] { new BySize() { Width = 1000001, Height = 10 }, false, null };
            yield return new object[] { new BySize() { Width = 10, Height = 0 }, false, null };
            yield return new object[] { null, false, null };
            yield return new object[] { new BySize() { Width = 10, Height = 10 }, true, " " };
            yield return new object[] { new BySize() { Width = 10, Height = 10 }, true, new string('p', 21) };
        }

        [Theory]
        [MemberData(nameof(InvalidParameters))]
        public void ExecuteForFileListRejectsInvalidParametersBeforeAnyFile(IResizeOption aResizeOption, bool aCopyOriginal, string aOriginalFilePrefix)
        {
            string path = MakeImage("a.png", 40, 20);

            // ThrowsAny accepts any exception type, so the test fixes only that a throw happens,
            // not which one.
            Assert.ThrowsAny<Exception>(() => NewBusinessLayer().ExecuteForFileList(new List<string>() { path }, aResizeOption, aCopyOriginal, aOriginalFilePrefix));
            // The image is untouched, so the parameters are checked before the first file is
            // processed.
            Assert.Equal(new Size(40, 20), SizeOf(path));
        }
    }
}
