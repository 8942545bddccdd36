using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BatchImageResizer.Business;
using Xunit;

// Forms under Mono are not thread-safe.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BatchImageResizer.Tests
{
    /// <summary>
    /// A temporary folder of drawn images, removed after each test
    /// </summary>
    public abstract class TestFolder : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "bir_" + Guid.NewGuid().ToString("N"));

        protected TestFolder()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        /// <summary>
        /// The extension of aName picks JPEG or PNG
        /// </summary>
        protected string MakeImage(string aName, int aWidth, int aHeight)
        {
            string path = Path.Combine(Folder, aName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));

            using (Bitmap bitmap = new Bitmap(aWidth, aHeight))
            {
                bitmap.SetResolution(96, 96);
                using (Graphics gfx = Graphics.FromImage(bitmap))
                {
                    gfx.Clear(Color.SteelBlue);
                }
                bitmap.Save(path, path.EndsWith(".jpg") ? ImageFormat.Jpeg : ImageFormat.Png);
            }

            if (path.EndsWith(".jpg"))
            {
                // libgdiplus writes the JFIF header without a resolution and then fails
                // SetResolution on what it reads back: give it 96 dpi.
                byte[] data = File.ReadAllBytes(path);
                data[13] = 1;
                data[15] = 96;
                data[17] = 96;
                File.WriteAllBytes(path, data);
            }

            return path;
        }

        protected static Size SizeOf(string aPath)
        {
            using (Bitmap bitmap = new Bitmap(aPath))
            {
                return bitmap.Size;
            }
        }

        /// <summary>
        /// The update check goes to a closed local port
        /// </summary>
        protected static BusinessLayer NewBusinessLayer()
        {
            return new BusinessLayer("Temp_", "http://127.0.0.1:9/updateinfo.xml", "Batch Image Resizer",
                new List<string>() { ".png", ".jpg" }, new Version(1, 0, 0, 0));
        }

        protected static T Field<T>(object aOwner, string aName)
        {
            return (T)aOwner.GetType().GetField(aName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(aOwner);
        }
    }
}
