using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Gartavan.ImageKit.Win;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class ThumbnailTests : IDisposable
    {
        /// <summary>A thumbnail that can be clicked and keyed the way Windows Forms does.</summary>
        class ClickableThumbnail : Thumbnail
        {
            public void ClickAt(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
            public void Key(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
        }

        readonly Form form = new Form { ClientSize = new Size(400, 400) };
        readonly ClickableThumbnail thumbnail = new ClickableThumbnail { Dock = DockStyle.Fill };
        readonly string folder = Support.NewFolder();

        public ThumbnailTests()
        {
            form.Controls.Add(thumbnail);
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        static void SaveImage(string path, ImageFormat format, Color color)
        {
            using (var bitmap = new Bitmap(60, 40))
            {
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
                bitmap.Save(path, format);
            }
        }

        void MakeImages(int count, string ext = ".png")
        {
            for (int i = 0; i < count; i++)
            {
                string path = Path.Combine(folder, "img" + i.ToString("00") + ext);
                SaveImage(path, ImageFormat.Png, Color.FromArgb(i * 20, 100, 200));
                File.SetLastWriteTime(path, new DateTime(2020, 1, 1).AddDays(count - i));
            }
        }

        void Load()
        {
            thumbnail.FilePath = folder;
            Assert.True(thumbnail.GetFiles());
            Assert.True(thumbnail.Display());
            Application.DoEvents();
        }

        List<string> Names()
        {
            var names = new List<string>();
            for (int i = 1; i <= thumbnail.TotalImageNumber; i++)
            {
                thumbnail.ArrayImageNumber = i;
                names.Add(thumbnail.ArrayFileName);
            }
            return names;
        }

        [Fact]
        public void LoadsEveryDefaultExtensionAndEachPageInMultiMode()
        {
            SaveImage(Path.Combine(folder, "a.png"), ImageFormat.Png, Color.Red);
            SaveImage(Path.Combine(folder, "b.JPG"), ImageFormat.Jpeg, Color.Green);
            SaveImage(Path.Combine(folder, "c.bmp"), ImageFormat.Bmp, Color.Blue);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not an image");
            File.Copy(Path.Combine(Support.Root, "tests", "data", "pages3.tif"), Path.Combine(folder, "d.tif"));
            int started = 0, ended = 0;
            thumbnail.StartLoadFile += (s, e) => started++;
            thumbnail.EndLoadFile += (s, e) => ended++;
            thumbnail.FilePath = folder;
            thumbnail.LoadMode = ThumbnailLoadMode.LoadFile;

            Assert.True(thumbnail.GetFiles());
            Assert.Equal(4, thumbnail.TotalImageNumber);
            Assert.Equal(new[] { 4, 4 }, new[] { started, ended });

            thumbnail.LoadMode = ThumbnailLoadMode.LoadMulti;
            Assert.True(thumbnail.GetFiles());
            Assert.Equal(6, thumbnail.TotalImageNumber);
            Assert.True(thumbnail.Display());
            thumbnail.ArrayImageNumber = 5; // BMP, JPG, the TIFF's three pages, PNG
            Assert.Equal("d.tif", thumbnail.ArrayFileName);
            Assert.Equal(2, thumbnail.ArrayPageNumber);
            Assert.Equal(folder, thumbnail.ArrayDirectoryName);

            // pictures that can't be read are kept in LoadFile mode, and painting them must come to an end
            string unreadable = Support.NewFolder();
            File.WriteAllText(Path.Combine(unreadable, "e.png"), "not a picture");
            int paints = 0;
            thumbnail.Paint += (s, e) => { if (++paints == 100) thumbnail.Visible = false; };
            thumbnail.LoadMode = ThumbnailLoadMode.LoadFile;
            thumbnail.FilePath = unreadable;
            thumbnail.GetFiles();
            thumbnail.Display();
            Application.DoEvents();
            Assert.InRange(paints, 1, 99);
        }

        [Fact]
        public void ClickSelectsCtrlAddsAndImagesCanBeDeselectedDeletedCleared()
        {
            MakeImages(3);
            var selected = new List<string>();
            thumbnail.SelectFile += (s, e) => selected.Add(e.FileName);
            thumbnail.EnableSelectMultiFiles = true;
            Load();

            thumbnail.ClickAt(50, 50);
            Assert.Equal(new[] { "img00.png" }, selected);
            Assert.Equal(Path.Combine(folder, "img00.png"), thumbnail.FileName);

            thumbnail.Key(Keys.ControlKey | Keys.Control);
            thumbnail.ClickAt(250, 50);
            Assert.True(thumbnail.IsSelected(1));
            Assert.True(thumbnail.IsSelected(2));
            Assert.False(thumbnail.IsSelected(3));

            Assert.True(thumbnail.DeSelectImage(1));
            Assert.False(thumbnail.IsSelected(1));
            Assert.True(thumbnail.DeleteImage(1));
            Assert.Equal(new[] { "img01.png", "img02.png" }, Names());
            Assert.False(thumbnail.IsSelected(5));
            Assert.Equal(Error.OVERFLOW_BUFFER, thumbnail.ErrorStatus);

            thumbnail.Clear();
            Assert.Equal(0, thumbnail.TotalImageNumber);
        }

        [Fact]
        public void ScrollMovesByScrollStepRowsAndStopsAtTheEnd()
        {
            // all images in one row of the 2 x 2 grid
            MakeImages(2);
            Load();
            thumbnail.StartNumber = 1;
            Assert.True(thumbnail.Scroll());
            Assert.Equal(0, thumbnail.StartNumber);

            MakeImages(10);
            Load();
            Assert.True(thumbnail.Scroll());
            Assert.Equal(2, thumbnail.StartNumber);
            thumbnail.ScrollStep = 2;
            Assert.True(thumbnail.Scroll());
            Assert.Equal(6, thumbnail.StartNumber);
            Assert.True(thumbnail.Scroll());
            Assert.Equal(6, thumbnail.StartNumber);
        }

        [Fact]
        public void SortsByNameAndByDateInBothOrders()
        {
            MakeImages(4);
            var byName = new[] { "img00.png", "img01.png", "img02.png", "img03.png" };
            thumbnail.Sort = ThumbnailSort.FileName;
            thumbnail.SortOrder = SortOrder.Descending;
            Load();
            Assert.Equal(byName.Reverse(), Names());
            thumbnail.SortOrder = SortOrder.Ascending;
            Load();
            Assert.Equal(byName, Names());
            // img00 is the newest
            thumbnail.Sort = ThumbnailSort.Date;
            Load();
            Assert.Equal(byName.Reverse(), Names());
            thumbnail.SortOrder = SortOrder.Descending;
            Load();
            Assert.Equal(byName, Names());
        }

        [Fact]
        public void UpdateThumbnailFileWritesTheVersionHeader()
        {
            MakeImages(2);
            Load();
            string file = Path.Combine(folder, "thumbs.ikd");
            thumbnail.ThumbnailFile = file;
            thumbnail.UpdateThumbnailFile();
            Assert.Equal(Error.OK, thumbnail.ErrorStatus);
            byte[] data = File.ReadAllBytes(file);
            Assert.Equal(30, BitConverter.ToInt32(data, 0));
            Assert.Equal("IKD100THUMBNAIL", Encoding.Unicode.GetString(data, 4, 30));
        }

        [Fact]
        public void BadFolderOrEmptyPathLoadsNothing()
        {
            MakeImages(10);
            Load();
            thumbnail.ClearOnLoad = false;
            thumbnail.FilePath = Path.Combine(folder, "missing");
            Assert.False(thumbnail.GetFiles());
            Assert.Equal(Error.OVERFLOW_BUFFER, thumbnail.ErrorStatus);
            // the images kept on screen still scroll
            Assert.True(thumbnail.Scroll());
            thumbnail.FilePath = "";
            Assert.False(thumbnail.GetFiles());
            Assert.Equal(Error.OVERFLOW_BUFFER, thumbnail.ErrorStatus);
        }

        [Fact]
        public void TrialLicenseRefusesAfterTheTrialOrWithAFutureStart()
        {
            MakeImages(2);
            const string key = @"Software\Classes\CLSID\{250FB6AB-48F2-4F64-8CB1-EA0966D03CA8}\Control";
            thumbnail.FilePath = folder;
            Assert.True(thumbnail.GetFiles());
            // Mono's registry drops a key's handle when another handle of it closes: keep each one short
            object firstUse;
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(key))
            {
                firstUse = rk.GetValue("FirstUse");
                rk.SetValue("FirstUse", DateTime.Now.AddDays(-31).ToString("yyyyMMddHHmmss"));
            }
            try
            {
                thumbnail.Clear();
                Assert.False(thumbnail.GetFiles());
                Assert.Equal(Error.INVALID_LICENSE, thumbnail.ErrorStatus);
                Assert.Equal(2, thumbnail.TotalImageNumber);
                thumbnail.LicenseKey = "not the licence";
                Assert.False(thumbnail.Display());
                Assert.Equal(Error.INVALID_LICENSE, thumbnail.ErrorStatus);

                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(key))
                    rk.SetValue("FirstUse", DateTime.Now.AddDays(1).ToString("yyyyMMddHHmmss"));
                Assert.False(thumbnail.GetFiles());
                Assert.Equal(Error.INVALID_LICENSE, thumbnail.ErrorStatus);
            }
            finally
            {
                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(key))
                    rk.SetValue("FirstUse", firstUse);
            }
        }
    }
}
