/*
 * Tests FrmSetXml end to end by calling its private handlers, each test working in a fresh random
 * temp folder that holds ServerSetting.xml, an Update source folder and a ZipFile archive folder.
 * Most tests first load a config through OpenConfig, which sets the folder defaults later steps
 * rely on, then arrange files, click handlers through Ui.Click and read the result back with
 * Saved. Ui.Click returns the text of every message box shown during the click, so an empty list
 * means the handler finished silently.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UpdateServerXml.Tests
{
    /// <summary>
    /// xUnit builds a new instance per test, so dir and form are fresh each time; Dispose removes
    /// the whole temp folder with everything the form wrote.
    /// </summary>
    public class FrmSetXmlTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly FrmSetXml form = new FrmSetXml();

        public FrmSetXmlTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        string Config
        {
            get { return Path.Combine(dir, "ServerSetting.xml"); }
        }

        string Folder(params string[] names)
        {
            // An existing folder is not an error here; its full path is returned all the same.
            return Directory.CreateDirectory(Path.Combine(dir, Path.Combine(names))).FullName;
        }

        string Make(string content, params string[] names)
        {
            // Parent folders are created first, so names may describe a nested path such as
            // Update, sub, b.txt.
            string path = Path.Combine(dir, Path.Combine(names));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// 配置文件 浏览：在对话框中选择 ServerSetting.xml（内容为 xml）
        /// </summary>
        void OpenConfig(string xml)
        {
            File.WriteAllText(Config, xml);
            // The Ui timer presses OK on the first dialog, so button2_Click takes this path as the
            // chosen file and must raise no message box.
            Ui.Field<OpenFileDialog>(form, "file").FileName = Config;
            Assert.Empty(Ui.Click(form, "button2_Click"));
        }

        List<string> ChooseFolder(string dialog, string handler, string path)
        {
            // Returns the message box texts the handler raised after the dialog is accepted with
            // this path.
            Ui.Field<FolderBrowserDialog>(form, dialog).SelectedPath = path;
            return Ui.Click(form, handler);
        }

        static string Md5(string path)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Computed independently in the same lowercase hex form the saved MD5 attributes
                // use.
                return string.Concat(md5.ComputeHash(File.ReadAllBytes(path)).Select(b => b.ToString("x2")));
            }
        }

        XmlNode Saved(string xpath)
        {
            XmlDocument xml = new XmlDocument();
            // Reloaded from disk on each call so every query sees what the last click saved; a
            // missing match returns null.
            xml.Load(Config);
            return xml.SelectSingleNode(xpath);
        }

        [Fact]
        public void Start_ShowsMainWindow()
        {
            // Main is private static; the timer ticks on this thread while Main's window pumps
            // messages, records the title of each visible FrmSetXml and closes it.
            MethodInfo main = typeof(FrmSetXml).Assembly.GetType("UpdateServerXml.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            string shown = null;
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (FrmSetXml f in Application.OpenForms.OfType<FrmSetXml>().Where(f => f.Visible).ToList())
                    {
                        shown = f.Text;
                        f.Close();
                    }
                };
                timer.Start();
                main.Invoke(null, null);
            }
            Assert.Equal("更新配置文件", shown);
        }

        [Fact]
        public void OpenConfig_Unreadable_ShowsDefaultAndFoldersBesideIt()
        {
            // Even an empty config loads: defaults appear and the Update and ZipFile folders are
            // placed beside the config file.
            OpenConfig("");

            Assert.Equal("v1.0.1.1", Ui.Text(form, "txtVersion"));
            Assert.Equal("msiexec.exe", Ui.Text(form, "txtApplication"));
            Assert.Equal(dir + "\\Update", Ui.Text(form, "txtUpdateDirectoryName"));
            Assert.Equal(dir + "\\ZipFile", Ui.Text(form, "txtZipDirectoryName"));
            Assert.Empty(Ui.Field<ListBox>(form, "listFile").Items);
        }

        [Fact]
        public void OpenConfig_OwnValues_AreShown()
        {
            OpenConfig("<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><UpdateSetting Value=\"1\" />"
                + "<UpdateMainVersion Value=\"v2.3.4.5\" /><UpdateInfomation Value=\"修复\" />"
                + "<UpdateDate Value=\"2026-01-02 03:04:05\" /><UpdateWebPath Value=\"http://localhost/up/\" />"
                + "<UpdateFiles><FileDescription FileName=\"a.txt.rar\" FileVersion=\"V1.0.0.7\" FileSize=\"3\""
                + " ClientPath=\"ZipFile\\a.txt.rar\" IsZipFile=\"True\" FileZipTime=\"0\" MD5=\"0123abcd\" /></UpdateFiles>"
                + "<CopyFiles /><DeleteFiles /><Application Value=\"setup.exe\" /></configuration>");

            Assert.Equal("v2.3.4.5", Ui.Text(form, "txtVersion"));
            Assert.Equal("修复", Ui.Text(form, "txtInfo"));
            Assert.Equal("2026-01-02 03:04:05", Ui.Text(form, "txtUpdateTime"));
            Assert.Equal("http://localhost/up/", Ui.Text(form, "txtUpdatePath"));
            Assert.Equal("setup.exe", Ui.Text(form, "txtApplication"));
            // Each UpdateFiles entry becomes one list line of labelled fields for name, version
            // and MD5, each followed by a space.
            string line = (string)Assert.Single(Ui.Field<ListBox>(form, "listFile").Items);
            Assert.StartsWith("文件名:a.txt.rar ", line);
            Assert.Contains("文件版本:V1.0.0.7 ", line);
            Assert.Contains("文件MD5值:0123abcd ", line);
        }

        [Fact]
        public void BrowseApplicationAndFolders_ThenUpdate_WritesXml()
        {
            OpenConfig("");
            Make("alpha", "Update", "a.txt");
            Folder("ZipFile");
            Ui.Field<OpenFileDialog>(form, "fileApp").FileName = Make("exe", "bin", "setup.exe");

            // The application field keeps only the chosen file's name; after both folders are
            // picked, button1_Click packs a.txt into ZipFile\a.txt.rar.
            Assert.Empty(Ui.Click(form, "btnApp_Click"));
            Assert.Equal("setup.exe", Ui.Text(form, "txtApplication"));
            Assert.Empty(ChooseFolder("folder", "btnFolder_Click", Path.Combine(dir, "Update")));
            Assert.Empty(ChooseFolder("folderZip", "btnSelectZipFolder_Click", Path.Combine(dir, "ZipFile")));
            Assert.Empty(Ui.Click(form, "button1_Click"));

            Assert.Equal("setup.exe", Saved("/configuration/Application").Attributes["Value"].Value);
            Assert.NotNull(Saved("/configuration/UpdateFiles/FileDescription[@FileName='a.txt.rar']"));
            Assert.True(File.Exists(Path.Combine(dir, "ZipFile", "a.txt.rar")));
        }

        [Fact]
        public void BrowseFolders_ZipFolderUnderUpdateFolder_IsRefused()
        {
            const string warning = "压缩文件存放目录不能为更新目录的下级目录";
            OpenConfig("");
            string update = Folder("Update");
            string inner = Folder("Update", "Zip");

            Assert.Empty(ChooseFolder("folder", "btnFolder_Click", update));
            // A zip folder inside the update folder is refused and the zip field keeps its
            // default.
            Assert.Equal(new[] { warning }, ChooseFolder("folderZip", "btnSelectZipFolder_Click", inner));
            Assert.Equal(dir + "\\ZipFile", Ui.Text(form, "txtZipDirectoryName"));

            // Choosing dir as update folder is refused too, because the current ZipFile folder
            // would then lie beneath it.
            Assert.Equal(new[] { warning }, ChooseFolder("folder", "btnFolder_Click", dir));
            Assert.Equal(update, Ui.Text(form, "txtUpdateDirectoryName"));
        }

        [Fact]
        public void Update_PacksEachFile_ThenRaisesChangedOneAndDropsDeletedOne()
        {
            OpenConfig("");
            string a = Make("alpha", "Update", "a.txt");
            string b = Make("beta", "Update", "sub", "b.txt");
            Folder("ZipFile");

            // First pass archives each file under Update to the same relative path under ZipFile
            // with .rar appended.
            Assert.Empty(Ui.Click(form, "button1_Click"));

            foreach (string file in new[] { a, b })
            {
                string name = Path.GetFileName(file);
                // Strips dir\Update plus one separator, e.g. dir\Update\sub\b.txt gives sub\b.txt.
                string relative = file.Substring(Path.Combine(dir, "Update").Length + 1);
                string archive = Path.Combine(dir, "ZipFile", relative + ".rar");
                XmlNode update = Saved("/configuration/UpdateFiles/FileDescription[@FileName='" + name + ".rar']");
                Assert.Equal("V1.0.0.0", update.Attributes["FileVersion"].Value);
                Assert.Equal(Md5(archive), update.Attributes["MD5"].Value);
                Assert.Equal(Md5(file), Saved("/configuration/CopyFiles/FileDescription[@ClientPath='" + relative + "']").Attributes["MD5"].Value);
                // Read as a zip despite the .rar name; it must hold one entry, named by the bare
                // file name, with the original content.
                using (ZipArchive zip = ZipFile.OpenRead(archive))
                {
                    ZipArchiveEntry entry = Assert.Single(zip.Entries);
                    Assert.Equal(name, entry.FullName);
                    Assert.Equal(File.ReadAllText(file), new StreamReader(entry.Open()).ReadToEnd());
                }
            }

            File.WriteAllText(a, "alpha, changed");
            File.Delete(b);
            Assert.Empty(Ui.Click(form, "button1_Click"));

            XmlNode changed = Saved("/configuration/UpdateFiles/FileDescription[@FileName='a.txt.rar']");
            Assert.Equal("V1.0.0.1", changed.Attributes["FileVersion"].Value);
            Assert.Equal(Md5(Path.Combine(dir, "ZipFile", "a.txt.rar")), changed.Attributes["MD5"].Value);
            Assert.Equal(Md5(a), Saved("/configuration/CopyFiles/FileDescription[@ClientPath='a.txt']").Attributes["MD5"].Value);
            Assert.Null(Saved("//FileDescription[contains(@ClientPath, 'b.txt')]"));
            // Two FileDescription nodes remain across all sections: a's UpdateFiles and CopyFiles
            // entries.
            Assert.Equal(2, Saved("/configuration").SelectNodes("*/FileDescription").Count);
        }

        [Fact]
        public void Update_ArchiveSlowerThanWait_FailsAndKeepsXml_ThenNextUpdatePacksIt()
        {
            OpenConfig("");
            string a = Make("alpha", "Update", "a.txt");
            Folder("ZipFile");
            Assert.Empty(Ui.Click(form, "button1_Click"));
            // Kept to prove the failing pass below leaves the config text untouched.
            string saved = File.ReadAllText(Config);
            File.WriteAllText(a, "alpha, changed");

            string winRar = Path.Combine(Application.StartupPath, "WinRar", "WinRAR.exe");
            string stub = File.ReadAllText(winRar);
            List<string> messages;
            try
            {
                // The archiver under the app's WinRar folder becomes a script that sleeps 70
                // seconds; finally restores it so later passes archive normally.
                File.WriteAllText(winRar, "#!/bin/sh\nexec sleep 70\n");
                messages = Ui.Click(form, "button1_Click");
            }
            finally
            {
                File.WriteAllText(winRar, stub);
            }
            Assert.StartsWith("有未知错误发生", Assert.Single(messages));
            Assert.Equal(saved, File.ReadAllText(Config));

            // A normal pass afterwards still sees a as changed and raises it to V1.0.0.1.
            Assert.Empty(Ui.Click(form, "button1_Click"));
            XmlNode changed = Saved("/configuration/UpdateFiles/FileDescription[@FileName='a.txt.rar']");
            Assert.Equal("V1.0.0.1", changed.Attributes["FileVersion"].Value);
            Assert.Equal(Md5(Path.Combine(dir, "ZipFile", "a.txt.rar")), changed.Attributes["MD5"].Value);
        }

        [Fact]
        public void Update_RefusesBadInput_AndWritesNothing()
        {
            OpenConfig("");
            Make("alpha", "Update", "a.txt");
            Folder("ZipFile");
            TextBox zipTime = Ui.Field<TextBox>(form, "txtZipTime");
            TextBox application = Ui.Field<TextBox>(form, "txtApplication");

            // Both 1.5 and -1 are rejected with the same message, while 0 gets past that check.
            zipTime.Text = "1.5";
            Assert.Equal(new[] { "最大解压时间输入错误!" }, Ui.Click(form, "button1_Click"));
            zipTime.Text = "-1";
            Assert.Equal(new[] { "最大解压时间输入错误!" }, Ui.Click(form, "button1_Click"));
            zipTime.Text = "0";
            application.Text = " ";
            Assert.Equal(new[] { "请选择发布目录!" }, Ui.Click(form, "button1_Click"));
            application.Text = "setup.exe";
            // With the Update folder gone, the folder check is the one that fails.
            Directory.Delete(Path.Combine(dir, "Update"), true);
            Assert.Equal(new[] { "更新目录不存在，或输入错误！" }, Ui.Click(form, "button1_Click"));

            // Still the empty file OpenConfig wrote, so no refused click saved anything.
            Assert.Equal(0, new FileInfo(Config).Length);
        }

        [Theory]
        [InlineData("V1.0.0.7", "V1.0.0.8")]
        [InlineData("V1.0.3.99", "V1.0.4.0")]
        [InlineData("V1.2.99.99", "V1.3.0.0")]
        public void UpdateVersion_CarriesOverAt99(string oldVersion, string newVersion)
        {
            MethodInfo updateVersion = typeof(FrmSetXml).GetMethod("UpdateVersion", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(newVersion, updateVersion.Invoke(form, new object[] { oldVersion }));
        }
    }
}
