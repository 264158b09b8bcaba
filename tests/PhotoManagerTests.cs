using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Google.Apis.Drive.v3;
using Google.Apis.Services;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using PMCNTGD;
using Xunit;

namespace Tests
{
    public class PhotoManagerTests : IDisposable
    {
        readonly string drive = Support.NewFolder();
        readonly DriveServer.DriveServer server;

        public PhotoManagerTests()
        {
            string url = Support.FreeUrl();
            server = new DriveServer.DriveServer(url, drive);
            mdlAppCommon.service = new DriveService(new BaseClientService.Initializer { BaseUri = url + "drive/v3/" });
        }

        public void Dispose()
        {
            mdlAppCommon.service = null;
            server.Dispose();
        }

        static string NewDataFolder(string name)
        {
            string dir = Path.Combine(Support.NewFolder(), name);
            Directory.CreateDirectory(Path.Combine(dir, "photos"));
            File.WriteAllText(Path.Combine(dir, "koji.txt"), "工事情報");
            File.WriteAllBytes(Path.Combine(dir, "photos", "p1.jpg"), new byte[] { 1, 2, 3 });
            return dir;
        }

        [Fact]
        public void MainWithoutAKnownArgumentShowsNoForm()
        {
            mdlMain.Main(new string[0]);
            mdlMain.Main(new[] { "/unknown" });
            Assert.Null(Support.Field(typeof(mdlMain), "frm"));
            Assert.Empty(Application.OpenForms);
        }

        [Fact]
        public void UploadAndUpdateStoreTheFileOnDrive()
        {
            string file = Path.Combine(Support.NewFolder(), "data.zip");
            File.WriteAllText(file, "first");
            Assert.True(mdlUploadKojiInfo.UploadGoogleDrive(file, "parent-1"));
            var stored = mdlAppCommon.GetDriveFiles("name = 'data.zip'").Single();
            var meta = JObject.Parse(File.ReadAllText(Path.Combine(drive, stored.Id + ".json")));
            Assert.Equal("PM15アップロード", (string)meta["description"]);
            Assert.Equal("application/zip", (string)meta["mimeType"]);
            Assert.Equal(new[] { "parent-1" }, meta["parents"].Values<string>());

            File.WriteAllText(file, "second");
            Assert.True(mdlUploadKojiInfo.UpDateGoogleDrive(file, stored.Id));
            Assert.Equal("second", File.ReadAllText(Path.Combine(drive, stored.Id)));
            Assert.False(mdlUploadKojiInfo.UpDateGoogleDrive(file, "no-such-id"));

            mdlAppCommon.service = null;
            Assert.False(mdlUploadKojiInfo.UploadGoogleDrive(file));
            Assert.False(mdlUploadKojiInfo.UpDateGoogleDrive(file, stored.Id));
        }

        [Fact]
        public void UploadedFolderImportsBackAndAutoImportSkipsOlderFiles()
        {
            string name = "K" + Guid.NewGuid().ToString("N");
            string source = NewDataFolder(name);
            string msg = "";
            Assert.True(frmUploadKojiInfo.UploadFolder(source, ref msg));
            File.WriteAllText(Path.Combine(source, "koji.txt"), "更新");
            Assert.True(frmUploadKojiInfo.UploadFolder(source, ref msg));
            var file = frmImportPhoto_GD.GetZipFiles().Single();
            Assert.Equal(name + ".zip", file.Name);

            string target = frmImportPhoto_GD.GetDataFolder(file);
            try
            {
                Assert.True(frmImportPhoto_GD.ImportFile(file));
                Assert.Equal("更新", File.ReadAllText(Path.Combine(target, "koji.txt")));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(target, "photos", "p1.jpg")));

                File.Delete(Path.Combine(target, "koji.txt"));
                Assert.Equal(0, frmImportPhoto_GD_auto.ImportNewFiles());
                Directory.SetLastWriteTime(target, new DateTime(2020, 1, 1));
                Assert.Equal(1, frmImportPhoto_GD_auto.ImportNewFiles());
                Assert.True(File.Exists(Path.Combine(target, "koji.txt")));

                // 読めない zip はローカルのデータを残す
                string corrupt = Path.Combine(Support.NewFolder(), file.Name);
                File.WriteAllText(corrupt, "not a zip");
                Assert.True(mdlUploadKojiInfo.UpDateGoogleDrive(corrupt, file.Id));
                Assert.False(frmImportPhoto_GD.ImportFile(file));
                Assert.Equal("更新", File.ReadAllText(Path.Combine(target, "koji.txt")));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(target, "photos", "p1.jpg")));
            }
            finally
            {
                if (Directory.Exists(target)) Directory.Delete(target, true);
            }
            Assert.False(frmUploadKojiInfo.UploadFolder(Path.Combine(source, "missing"), ref msg));
        }

        [Fact]
        public void AppTitleComesFromTheRegistryOrTheDefault()
        {
            const string key = @"SOFTWARE\BrateTro\PhotoManager\15.0\Common";
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
            typeof(mdlPMApp).GetField("mstrAppTitle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            Assert.Equal("PhotoManager 15.0", mdlPMApp.AppTitle);
            try
            {
                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(key))
                    rk.SetValue("Title", "PhotoManager 試用");
                typeof(mdlPMApp).GetField("mstrAppTitle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
                Assert.Equal("PhotoManager 試用", mdlPMApp.AppTitle);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
                typeof(mdlPMApp).GetField("mstrAppTitle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            }
        }
    }
}
