using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using menuviewer_dl;
using Xunit;

namespace Tests
{
    public class MenuViewerTests
    {
        static string Rss(string lastBuildDate, string link = "", string comments = "")
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><rss version=\"2.0\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\"><channel>"
                + "<title>XMLビューア</title><link>http://127.0.0.1/</link><description>ランタイム</description><dc:creator>tests</dc:creator>"
                + "<lastBuildDate>" + lastBuildDate + "</lastBuildDate>"
                + "<item><title>cab</title><link>" + link + "</link><comments>" + comments + "</comments></item></channel></rss>";
        }

        [Fact]
        public void CheckRssAnswersEachResult()
        {
            using (var server = new LoopbackServer())
            {
                server.Files["remote.xml"] = Encoding.UTF8.GetBytes(Rss("2026-12-01T00:00:00+09:00", "http://127.0.0.1/menuviewer_x64.cab", "FileSize: 148"));
                string remote = server.Url + "remote.xml";
                string local = Path.Combine(Support.NewFolder(), "xmlviewer.xml");

                var install = new UpdateProgram();
                Assert.Equal(UpdateProgram.CheckResult.FoundInstall, install.CheckRss(local, remote));
                Assert.Equal("http://127.0.0.1/menuviewer_x64.cab", install.RecentRss.ItemLink);
                Assert.Equal("FileSize: 148", install.RecentRss.ItemComments);
                Assert.Equal("tests", install.RecentRss.DC);

                File.WriteAllText(local, Rss("2026-11-01T00:00:00+09:00"));
                Assert.Equal(UpdateProgram.CheckResult.FoundUpdate, new UpdateProgram().CheckRss(local, remote));

                File.WriteAllText(local, Rss("2026-12-01T00:00:00+09:00"));
                Assert.Equal(UpdateProgram.CheckResult.NotFound, new UpdateProgram().CheckRss(local, remote));

                Assert.Equal(UpdateProgram.CheckResult.None, new UpdateProgram().CheckRss(local, ""));
                // 取得できない RSS は古いものとみなす
                Assert.Equal(UpdateProgram.CheckResult.NotFound, new UpdateProgram().CheckRss(local + ".none", server.Url + "missing.xml"));
            }
        }

        [Fact]
        public void DownloadFileWritesTheFileAndFinishes()
        {
            using (var server = new LoopbackServer())
            {
                byte[] data = new byte[300000];
                new Random(1).NextBytes(data);
                server.Files["menuviewer_x64.cab"] = data;
                string remote = server.Url + "menuviewer_x64.cab";
                string path = Path.Combine(Support.NewFolder(), "menuviewer_x64.cab");

                Update.DownloadFile(ref remote, ref path);
                var watch = Stopwatch.StartNew();
                while (!(bool)Support.Field(typeof(Update), "mbDownloadFinished") && watch.Elapsed.TotalSeconds < 30)
                {
                    System.Threading.Thread.Sleep(20);
                    Application.DoEvents();
                }
                Assert.True((bool)Support.Field(typeof(Update), "mbDownloadFinished"));
                Assert.Equal(data, File.ReadAllBytes(path));
            }
        }

        [Fact]
        public void ExpandRuntimeLeavesTheRuntimeInPlace()
        {
            string runtimeDir = Path.GetFileNameWithoutExtension(mdlConst.RUNTIME_CAB);
            string work = Support.NewFolder();
            Directory.CreateDirectory(Path.Combine(work, runtimeDir, "sub"));
            File.WriteAllText(Path.Combine(work, runtimeDir, "sub", "EmbeddedBrowserWebView.dll"), "");
            string cab = Path.Combine(mdlConst.TEMP_DIR, mdlConst.MENU_CAB);
            string runtime = Path.Combine(mdlConst.EXE_PATH, runtimeDir);
            string sPath = null;
            if (mdlFunc.GetRuntimeDll(ref sPath)) Directory.Delete(sPath, true);
            string path = Environment.GetEnvironmentVariable("PATH");
            try
            {
                Directory.CreateDirectory(mdlConst.TEMP_DIR);
                Support.Run("gcab", "-c \"" + cab + "\" " + runtimeDir + "/sub/EmbeddedBrowserWebView.dll", work);
                Environment.SetEnvironmentVariable("PATH", Path.Combine(Support.Root, "stubs") + Path.PathSeparator + path);
                Expand.ExpandRuntime(cab);
                Assert.True(mdlFunc.GetRuntimeDll(ref sPath));
                Assert.Equal(runtime, sPath);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                File.Delete(cab);
                if (Directory.Exists(runtime)) Directory.Delete(runtime, true);
            }
        }

        [Fact]
        public void WithoutUpdateOrRuntimeTheCabBesideTheExeIsUsed()
        {
            string sPath = null;
            if (mdlFunc.GetRuntimeDll(ref sPath)) Directory.Delete(sPath, true);
            if (Directory.Exists(mdlConst.TEMP_DIR)) Directory.Delete(mdlConst.TEMP_DIR, true);
            string beside = Path.Combine(mdlConst.EXE_PATH, mdlConst.MENU_CAB);
            File.WriteAllText(beside, "cab");
            try
            {
                Assert.StartsWith("http://127.0.0.1", System.Configuration.ConfigurationManager.AppSettings["RssUrl"]);
                string dlFile = null;
                Assert.True(Update.DownloadRuntime(ref dlFile));
                Assert.Equal(Path.Combine(mdlConst.TEMP_DIR, mdlConst.MENU_CAB), dlFile);
                Assert.Equal("cab", File.ReadAllText(dlFile));
            }
            finally
            {
                File.Delete(beside);
                if (Directory.Exists(mdlConst.TEMP_DIR)) Directory.Delete(mdlConst.TEMP_DIR, true);
            }
        }

        [Fact]
        public void DeterrentAppWhileAnotherProcessHoldsTheLock()
        {
            string lockFile = Path.Combine(Path.GetTempPath(), mdlConst.XMLVIEWER_GUID + ".lock");
            using (Process other = Support.Start("python3", "-c \"import fcntl,sys; f=open(sys.argv[1],'a+'); fcntl.lockf(f, fcntl.LOCK_EX, 1, 0); print('locked', flush=True); sys.stdin.read()\" \"" + lockFile + "\""))
            {
                Assert.Equal("locked", other.StandardOutput.ReadLine());
                Assert.True(basPreventMultInstances.DeterrentApp());
                other.Kill();
                other.WaitForExit();
            }
        }
    }
}
