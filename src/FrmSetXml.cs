/*
 * Builds and maintains an update manifest XML: the user picks an existing manifest, an update
 * folder and an archive folder beside it, and the form compresses new or changed files from the
 * update folder into the archive folder with an external WinRAR and records them. Choosing the XML
 * in button2_Click sets the base path, loads the document into the static localxml through
 * ReadXml, or falls back to CreateXml, and SetView copies its header values and UpdateFiles
 * entries into the controls. Publishing through button1_Click validates the input and calls
 * UpdateXML, which edits a clone of localxml, keeps one CopyFiles entry (source path and MD5) and
 * one UpdateFiles entry (archive path, version, size, archive MD5) for each file, saves the file
 * and only then replaces localxml. The static mUpdatePath, mUpdateDirectoryName and
 * mZipDirectoryName fields, set by the click handlers, form the paths every later step uses, so
 * choosing the XML file first gives the folders their base path.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Xml;

using UpdateServerXml.Properties;

namespace UpdateServerXml
{
    public partial class FrmSetXml : Form
    {
        /// <summary>
        /// 文件所在路径
        /// </summary>
        static string mUpdatePath = "";
        
        /// <summary>
        /// 压缩文件所在目录名称
        /// </summary>
        public static string UpdateDirectoryName
        {
            // When the field is blank this falls back to "Update" and stores it back, so
            // button2_Click always has a folder name to suggest beside the manifest.
            get
            {
                if (mUpdateDirectoryName.Trim() == "")
                {
                    mUpdateDirectoryName = "Update";
                }
                return mUpdateDirectoryName;
            }
        }

        /// <summary>
        /// 压缩文件所在目录名称
        /// </summary>
        public static string ZipDirectoryName
        {
            // Same fallback as UpdateDirectoryName, using "ZipFile" for the archive folder.
            get
            {
                if (mZipDirectoryName.Trim() == "")
                {
                    mZipDirectoryName = "ZipFile";
                }
                return mZipDirectoryName;
            }
        }

        /// <summary>
        /// Holds only the last name of the chosen update folder, not its full path; it is appended
        /// to mUpdatePath, so the folder must sit directly in the manifest's folder to be found.
        /// </summary>
        static string mUpdateDirectoryName = "Update";

        /// <summary>
        /// Same rule as mUpdateDirectoryName, for the archive folder; it also becomes the first
        /// segment of each archive path written to the XML, e.g. ZipFile\bin\a.dll.rar.
        /// </summary>
        static string mZipDirectoryName = "ZipFile";

        /// <summary>
        /// 配置文件名称
        /// </summary>
        static string mXmlName = "ServerSetting.xml";

        /// <summary>
        /// Set by btnApp_Click; only the file name shown in txtApplication reaches the XML.
        /// </summary>
        static string mAppFile = "";

        /// <summary>
        /// 读取本地的配置文件对象
        /// </summary>
        static XmlDocument localxml;

        /// <summary>
        /// Extraction timeout in milliseconds, parsed from seconds in button1_Click and written as
        /// FileZipTime on each UpdateFiles entry that UpdateXML creates or refreshes.
        /// </summary>
        int mZipTime;

        public FrmSetXml()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parses the timeout, resolves both folders under mUpdatePath, checks that they exist and
        /// that an application name is set, then rewrites the manifest and refreshes the view; any
        /// exception from the rewrite, such as a compression timeout, is shown here and leaves
        /// localxml as it was.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // Converts seconds to milliseconds, e.g. "30" becomes 30000; blank or
                    // non-numeric text throws in Convert and lands in the catch below.
                    mZipTime = Convert.ToInt32(txtZipTime.Text) * 1000;
                    // A negative result is sent into the same catch, so every bad entry gets one
                    // message and the click stops.
                    if (mZipTime < 0)
                    {
                        throw new Exception();
                    }
                }
                catch
                {
                    MessageBox.Show("最大解压时间输入错误!");
                    return;
                }

                // Only the last path segment is kept: choosing C:\pub\Update with the XML at
                // C:\pub\ServerSetting.xml gives "Update", which is checked below as
                // C:\pub\Update.
                mUpdateDirectoryName = Path.GetFileName(txtUpdateDirectoryName.Text);
                mZipDirectoryName = Path.GetFileName(txtZipDirectoryName.Text);

                // mUpdatePath ends with a backslash (set in button2_Click), so plain concatenation
                // forms the full path; if no XML was chosen it is empty and the name resolves
                // against the working directory.
                if (!Directory.Exists(mUpdatePath + mUpdateDirectoryName))
                {
                    MessageBox.Show("更新目录不存在，或输入错误！", "操作失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!Directory.Exists(mUpdatePath + mZipDirectoryName))
                {
                    MessageBox.Show("压缩目录不存在，或输入错误！", "操作失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The application name is the only other field required here; UpdateXML writes it
                // into the Application node.
                if (txtApplication.Text.Trim() != "")
                {
                    UpdateXML();
                    SetView();
                }
                else
                {
                    MessageBox.Show("请选择发布目录!");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("有未知错误发生\n详细信息:" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //消除config文件
        private void killconfig()
        {
            if (!Directory.Exists(mUpdatePath + mUpdateDirectoryName))
            {
                MessageBox.Show("路径不存在，或输入错误！", "操作失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                DirectoryInfo Dir = new DirectoryInfo(mUpdatePath + mUpdateDirectoryName);
                //获取所有的config文件
                FileInfo[] configFile = Dir.GetFiles("*.config", SearchOption.AllDirectories);
                FileInfo f;
                foreach (FileInfo param in configFile)
                {
                    f = param;
                    if (f.Name.EndsWith(".config"))
                    {
                        File.Move(f.FullName, f.FullName + ".exe");
                    }
                }
            }
        }

        /// <summary>
        /// Reopens the folder dialog until the user cancels or picks a folder that passes the
        /// check; a rejected choice shows a warning and loops instead of returning.
        /// </summary>
        private void btnFolder_Click(object sender, EventArgs e)
        {
            while (folder.ShowDialog() == DialogResult.OK)
            {
                // Tests whether the archive folder already chosen lies below the newly picked
                // update folder, which would put the archives UpdateXML writes among the files it
                // scans.
                if (IsChildDirectory(folderZip.SelectedPath, folder.SelectedPath))
                {
                    MessageBox.Show("压缩文件存放目录不能为更新目录的下级目录", "操作失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }
                else
                {
                    txtUpdateDirectoryName.Text = folder.SelectedPath;
                    break;
                }
            }
        }

        /// <summary>
        /// 选择要发布的压缩文件所在的文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectZipFolder_Click(object sender, EventArgs e)
        {
            // Same loop as btnFolder_Click, testing the newly picked archive folder against the
            // current update folder; if no update folder has been picked yet, folder.SelectedPath
            // is empty and the check passes.
            while (folderZip.ShowDialog() == DialogResult.OK)
            {
                if (IsChildDirectory(folderZip.SelectedPath, folder.SelectedPath))
                {
                    MessageBox.Show("压缩文件存放目录不能为更新目录的下级目录", "操作失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }
                else
                {
                    txtZipDirectoryName.Text = folderZip.SelectedPath;
                    break;
                }
            }
        }

        /// <summary>
        /// Loading a manifest sets mXmlName and mUpdatePath from the chosen file and suggests the
        /// two folders beside it, e.g. C:\pub\ServerSetting.xml gives mUpdatePath "C:\pub\" and
        /// suggests C:\pub\Update and C:\pub\ZipFile under the default names.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                file.Filter = "XML文件|*.xml";
                if (file.ShowDialog() == DialogResult.OK)
                {
                    txtXmlFile.Text = file.FileName;
                    mXmlName = Path.GetFileName(file.FileName);
                    mUpdatePath = Path.GetDirectoryName(file.FileName) + "\\";
                    txtUpdateDirectoryName.Text = mUpdatePath + UpdateDirectoryName;
                    txtZipDirectoryName.Text = mUpdatePath + ZipDirectoryName;
                    // ReadXml swallows load failures and falls back to the default document, so
                    // SetView below has a node layout to read.
                    ReadXml();
                    SetView();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("有未知错误发生,详细信息:/n" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Only the chosen file's name is shown and later saved as Application; the full path stays
        /// in mAppFile.
        /// </summary>
        private void btnApp_Click(object sender, EventArgs e)
        {
            if (fileApp.ShowDialog() == DialogResult.OK)
            {
                txtApplication.Text = Path.GetFileName(fileApp.FileName);
                mAppFile = fileApp.FileName;
            }
        }

        /// <summary>
        /// Works on a clone of localxml (or on the default document) so that the loaded manifest is
        /// replaced only after Save succeeds; header values are written by child position, then
        /// each file under the update folder is compared by MD5 with its CopyFiles entry to decide
        /// between skipping, refreshing and adding, and entries for removed files are pruned last.
        /// </summary>
        public void UpdateXML()
        {
            XmlDocument xml = (XmlDocument)localxml?.Clone();
            if (xml == null)
            {
                xml = CreateXml();
            }

            // 读取xmlserver文件中的节点
            XmlNode root = xml.SelectSingleNode("configuration");

            // 跟据控件值设置节点值
            root.ChildNodes[1].Attributes["Value"].Value = txtVersion.Text;
            // Positions 1 to 4 must hold UpdateMainVersion, UpdateInfomation, UpdateDate and
            // UpdateWebPath in the CreateXml order, or other nodes' attributes get written; blank
            // notes are saved as a fixed default text.
            root.ChildNodes[2].Attributes["Value"].Value = (txtInfo.Text.Trim() == "" ? "默认更新" : txtInfo.Text);
            // DateTime.Now.ToString() uses the current culture's date format.
            root.ChildNodes[3].Attributes["Value"].Value = System.DateTime.Now.ToString();
            root.ChildNodes[4].Attributes["Value"].Value = txtUpdatePath.Text;
            // UpdateFiles lists the archives and CopyFiles maps each source file to its archive;
            // the two are linked by CopyFiles' ZipClientPath equalling UpdateFiles' ClientPath.
            XmlNode nodeUpdateFiles = root.SelectSingleNode("UpdateFiles");
            XmlNode nodeCopyFiles = root.SelectSingleNode("CopyFiles");
            XmlNode nodeDeleteFiles = root.SelectSingleNode("DeleteFiles");

            // Scans every file in every subfolder of the update folder, so anything placed inside
            // it is published.
            DirectoryInfo Dir = new DirectoryInfo(mUpdatePath + mUpdateDirectoryName);
            foreach (FileInfo file in Dir.GetFiles("*.*", SearchOption.AllDirectories))
            {
                // The absolute XPath searches CopyFiles even though it is called on
                // nodeUpdateFiles; the key is the path relative to the update folder, e.g.
                // C:\pub\Update\bin\a.dll minus 7+6+1 characters gives bin\a.dll.
                XmlNode clientnode = nodeUpdateFiles.SelectSingleNode("/configuration/CopyFiles/FileDescription[@ClientPath ='"
                    + file.FullName.Substring(mUpdatePath.Length + mUpdateDirectoryName.Length + 1)
                    + "']");
                // MD5 of the source file, compared with the stored value to detect a change.
                string mMD5 = PublicMethod.MD5File(file.FullName);

                // An entry whose MD5 still matches is left alone, so unchanged files are not
                // recompressed.
                if (clientnode != null)
                {
                    //这种情况允许替换当前修改文件
                    if (clientnode.Attributes["MD5"].Value != mMD5)
                    {
                        // Finds the paired UpdateFiles entry through the old archive path, which
                        // is why this lookup runs before ZipClientPath is overwritten below.
                        XmlNode tnode = nodeUpdateFiles.SelectSingleNode("FileDescription[@ClientPath='" + clientnode.Attributes["ZipClientPath"].Value + "']");
                        string clientPath = file.FullName.Substring(mUpdatePath.Length + mUpdateDirectoryName.Length + 1);
                        // The archive path is relative to mUpdatePath: bin\a.dll becomes
                        // ZipFile\bin\a.dll.rar, and filePath becomes
                        // C:\pub\ZipFile\bin\a.dll.rar.
                        string currentPath = mZipDirectoryName + "\\" + clientPath + ".rar";
                        string filePath = mUpdatePath + currentPath;
                        clientnode.Attributes["ZipClientPath"].Value = currentPath;
                        clientnode.Attributes["ClientPath"].Value = clientPath;
                        clientnode.Attributes["MD5"].Value = mMD5;
                        // Compresses synchronously with a fixed 60-second limit; a timeout throws
                        // and aborts the whole update before the XML is saved.
                        DoZipRar(Application.StartupPath + "\\WinRar\\WinRAR.exe", filePath, file.FullName, 60000);
                        // Refers to the archive just written; its size and MD5 go into the
                        // UpdateFiles entry.
                        FileInfo f = new FileInfo(filePath);

                        tnode.Attributes["FileName"].Value = Path.GetFileName(currentPath);
                        tnode.Attributes["FileVersion"].Value = UpdateVersion(tnode.Attributes["FileVersion"].Value);
                        tnode.Attributes["FileSize"].Value = GetFileSizeOfKB(f.Length).ToString();
                        tnode.Attributes["ClientPath"].Value = currentPath;
                        // Always true here, because currentPath ends in ".rar".
                        tnode.Attributes["IsZipFile"].Value = IsZipFile(currentPath).ToString();
                        tnode.Attributes["FileZipTime"].Value = mZipTime.ToString();
                        // This MD5 is of the archive, unlike the CopyFiles MD5, which is of the
                        // source file.
                        tnode.Attributes["MD5"].Value = PublicMethod.MD5File(f.FullName);
                    }
                }
                else
                {
                    // For a new file both entries are created with the same path rules as above.
                    string clientPath = file.FullName.Substring(mUpdatePath.Length + mUpdateDirectoryName.Length + 1);
                    string currentPath = mZipDirectoryName + "\\" + clientPath + ".rar";
                    string filePath = mUpdatePath + currentPath;

                    #region CopyFiles
                    XmlElement elecClient = xml.CreateElement("FileDescription");
                    XmlAttribute readattrZipClientPath = xml.CreateAttribute("ZipClientPath");
                    readattrZipClientPath.Value = currentPath;
                    elecClient.Attributes.Append(readattrZipClientPath);

                    XmlAttribute readattrClientPath = xml.CreateAttribute("ClientPath");
                    readattrClientPath.Value = clientPath;
                    elecClient.Attributes.Append(readattrClientPath);

                    XmlAttribute readattrMd5 = xml.CreateAttribute("MD5");
                    readattrMd5.Value = mMD5;
                    elecClient.Attributes.Append(readattrMd5);

                    // Appended to this clone's CopyFiles, which the pruning loop below also walks.
                    nodeCopyFiles.AppendChild(elecClient);
                    #endregion

                    DoZipRar(Application.StartupPath + "\\WinRar\\WinRAR.exe", filePath, file.FullName, 60000);
                    FileInfo f = new FileInfo(filePath);


                    #region updateFiles
                    XmlElement elec = xml.CreateElement("FileDescription");
                    XmlAttribute readattrFileName = xml.CreateAttribute("FileName");
                    readattrFileName.Value = Path.GetFileName(currentPath);
                    elec.Attributes.Append(readattrFileName);

                    XmlAttribute readattrFileVersion = xml.CreateAttribute("FileVersion");
                    readattrFileVersion.Value = "V1.0.0.0";
                    elec.Attributes.Append(readattrFileVersion);

                    XmlAttribute readattrSize = xml.CreateAttribute("FileSize");
                    readattrSize.Value = GetFileSizeOfKB(f.Length).ToString();
                    elec.Attributes.Append(readattrSize);

                    XmlAttribute readattrClientpath = xml.CreateAttribute("ClientPath");
                    readattrClientpath.Value = currentPath;
                    elec.Attributes.Append(readattrClientpath);

                    XmlAttribute readattrIsZipFile = xml.CreateAttribute("IsZipFile");
                    readattrIsZipFile.Value = IsZipFile(currentPath).ToString();
                    elec.Attributes.Append(readattrIsZipFile);

                    XmlAttribute readattrFileZipTime = xml.CreateAttribute("FileZipTime");
                    readattrFileZipTime.Value = mZipTime.ToString();
                    elec.Attributes.Append(readattrFileZipTime);

                    XmlAttribute readattrMd5a = xml.CreateAttribute("MD5");
                    readattrMd5a.Value = PublicMethod.MD5File(f.FullName);
                    elec.Attributes.Append(readattrMd5a);
                    nodeUpdateFiles.AppendChild(elec);
                    #endregion
                }
            }
            // Records only the application's file name as picked through btnApp_Click.
            root.SelectSingleNode("Application").Attributes["Value"].Value = txtApplication.Text;

            //删除不存在的客户端需要拷贝文件
            for (int i = 0; i < nodeCopyFiles.ChildNodes.Count; i++)
            {
                // Drops each CopyFiles entry whose source file no longer exists in the update
                // folder, together with every UpdateFiles entry whose ClientPath equals its
                // ZipClientPath; the archive files themselves stay on disk.
                if (!File.Exists(mUpdatePath + mUpdateDirectoryName + "\\" + nodeCopyFiles.ChildNodes[i].Attributes["ClientPath"].Value))
                {
                    // The absolute XPath again reaches UpdateFiles from a CopyFiles node.
                    foreach (XmlNode s in nodeCopyFiles.ChildNodes[i].SelectNodes("/configuration/UpdateFiles/FileDescription[@ClientPath ='"
                        + nodeCopyFiles.ChildNodes[i].Attributes["ZipClientPath"].Value
                        + "']"))
                    {
                        nodeUpdateFiles.RemoveChild(s);
                    }
                    nodeCopyFiles.RemoveChild(nodeCopyFiles.ChildNodes[i]);
                    // Removing a child shifts the later ones down by one, so the index steps back
                    // to revisit the same position.
                    i--;
                }
            }
            // Overwrites the manifest at the chosen path; localxml switches to the new document
            // only after this succeeds, and SetView then reads it.
            xml.Save(mUpdatePath + mXmlName);
            localxml = xml;
        }

        /// <summary>
        /// 读取配置文件,如果无配置文件或者配置文件读取失败，重新创建以"Update"为根目录的配置文件。
        /// </summary>
        private void ReadXml()
        {
            // The catch covers a missing file and malformed XML alike: either way localxml becomes
            // the default document, which is not written to disk until UpdateXML saves.
            try
            {
                //判断是否存在本地化文件，不存在则创建。
                if (localxml == null)
                {
                    localxml = new XmlDocument();
                }
                localxml.RemoveAll();
                localxml.Load(mUpdatePath + mXmlName);
            }
            catch
            {
                //用默认配置重新生成“ServerSetting.xml”文件。
                localxml = CreateXml();
            }
        }

        /// <summary>
        /// Reads localxml, so it must run after ReadXml or UpdateXML; the header text boxes come
        /// from root children 1 to 4 by position, and the list shows one line for each UpdateFiles
        /// entry.
        /// </summary>
        private void SetView()
        {
            XmlNode root = localxml.SelectSingleNode("configuration");

            //初始化参数设置
            txtVersion.Text = root.ChildNodes[1].Attributes["Value"].InnerText;
            txtInfo.Text = root.ChildNodes[2].Attributes["Value"].InnerText;
            txtUpdateTime.Text = root.ChildNodes[3].Attributes["Value"].InnerText;
            txtUpdatePath.Text = root.ChildNodes[4].Attributes["Value"].InnerText;
            txtApplication.Text = root.SelectSingleNode("Application").Attributes["Value"].InnerText;

            // Child 5 is UpdateFiles in the CreateXml layout; each entry needs FileName,
            // FileVersion, MD5, FileSize and ClientPath attributes, because a missing one makes
            // the indexer return null.
            XmlNode nd = root.ChildNodes[5];
            listFile.Items.Clear();
            foreach (XmlNode n in nd.ChildNodes)
            {
                // PadRight only widens, so longer values push the later columns to the right.
                listFile.Items.Add("文件名:"
                    + n.Attributes["FileName"].InnerText.PadRight(40)
                    + " 文件版本:" + n.Attributes["FileVersion"].InnerText.PadRight(10)
                    + " 文件MD5值:" + n.Attributes["MD5"].InnerText.PadRight(20)
                    + " 文件大小:" + n.Attributes["FileSize"].InnerText.PadRight(10)
                    + " 客户端安装路径:" + n.Attributes["ClientPath"].InnerText.PadRight(50));

            }
        }

        /// <summary>
        /// 转换文件大小为 KB
        /// </summary>
        /// <param name="lFileSize">文件大小</param>
        /// <returns></returns>
        public long GetFileSizeOfKB(long lFileSize)
        {
            //长度按以 KB 为单位 
            double FileSize = lFileSize / 1024.0;
            // Math.Round rounds halves to even: 1536 bytes is 1.5 KB and gives 2, 2560 bytes is
            // 2.5 KB and also gives 2, and 512 bytes or less gives 0.
            return Convert.ToInt64(Math.Round(FileSize, 0));
        }

        /// <summary>
        /// update版本号
        /// </summary>
        /// <param name="oldVersion">旧版本</param>
        /// <returns></returns>
        private string UpdateVersion(string oldVersion)
        {
            // Expects at least four dot-separated parts; the first part keeps any prefix such as
            // "V" untouched.
            string[] oldversion = oldVersion.Split('.');
            if (oldversion[3] != "99")
            {
                oldversion[3] = (Convert.ToInt16(oldversion[3]) + 1).ToString();
            }
            else if (oldversion[2] != "99")
            {
                oldversion[3] = "0";
                oldversion[2] = (Convert.ToInt16(oldversion[2]) + 1).ToString();
            }
            else
            {
                oldversion[3] = "0";
                oldversion[2] = "0";
                // The second part has no 99 limit, and the first part is never changed.
                oldversion[1] = (Convert.ToInt16(oldversion[1]) + 1).ToString();
            }
            string newVersion = oldversion[0] + "." + oldversion[1] + "." + oldversion[2] + "." + oldversion[3];
            return newVersion;
        }

        private XmlNode CreateUpdateFiles(FileInfo file)
        {
            return null;
        }

        private XmlNode CreateCopyFiles(FileInfo file)
        {
            return null;
        }

        private XmlNode CreateDeleteFiles(FileInfo file)
        {
            return null;

        }

        /// <summary>
        /// 默认XML,在读取失败，无法读取“ServerSetting.xml”时用来重新生产
        /// </summary>
        /// <returns></returns>
        private XmlDocument CreateXml()
        {
            // The child order here is what the positional indexes in UpdateXML and SetView rely
            // on: 1 version, 2 notes, 3 date, 4 web path, 5 UpdateFiles.
            string xmlval = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                    + "<configuration><UpdateSetting Value=\"1\" />"
                    + "<UpdateMainVersion Value=\"v1.0.1.1\" />"
                    + "<UpdateInfomation Value=\"默认更新aaa\" />"
                    + "<UpdateDate Value=\"2008-10-13 18:23:10\" />"
                    + "<UpdateWebPath Value=\"http://127.0.0.1/UpdateTest/Update/\" />"
                    + "<UpdateFiles></UpdateFiles><CopyFiles></CopyFiles><DeleteFiles>   </DeleteFiles>"
                    + "<Application Value=\"msiexec.exe\" />"
                    + "</configuration>";
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlval);
            return xmlDoc;
        }

        /// <summary>
        /// 判断文件是否是压缩文件
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        private bool IsZipFile(string strFileName)
        {
            bool b = false;
            try
            {
                // Takes the text after the last dot and compares it in lower case:
                // "ZipFile\a.dll.rar" gives "rar" and true; with no dot, LastIndexOf returns -1
                // and the whole string is compared.
                int i = strFileName.LastIndexOf(".");
                string s = strFileName.Substring(i + 1, strFileName.Length - i - 1);
                switch (s.ToLower())
                {
                    case "rar":
                        b = true;
                        break;
                    case "zip":
                        b = true;
                        break;
                    case "cab":
                        b = true;
                        break;
                    case "arj":
                        b = true;
                        break;
                    case "lzh":
                        b = true;
                        break;
                    case "ace":
                        b = true;
                        break;
                    case "7-zip":
                        b = true;
                        break;
                    case "tar":
                        b = true;
                        break;
                    case "gzip":
                        b = true;
                        break;
                    case "uue":
                        b = true;
                        break;
                    case "bz2":
                        b = true;
                        break;
                    case "jar":
                        b = true;
                        break;
                    case "iso":
                        b = true;
                        break;
                    case "z":
                        b = true;
                        break;
                }
            }
            catch (Exception)
            {
                b = false;
            }

            return b;
        }

        /// <summary>
        /// Runs the external archiver as a child process and waits up to mMilliseconds; on timeout
        /// the process is killed and an exception carries the file name to the caller, while the
        /// finally block releases the Process on every path.
        /// </summary>
        private void DoZipRar(string mWinRarFilePath, string mZipFileName, string mFileName, int mMilliseconds)
        {
            Process p = new Process();
            try
            {
                if (mWinRarFilePath == null)
                {
                    throw new Exception("请设置WinRar文件路径");
                }
                if (mZipFileName == null)
                {
                    throw new Exception("请设置压缩文件名称");
                }

                // Creates the archive's folder with any missing parents, such as ZipFile\bin for a
                // file in a subfolder.
                string _directory=Path.GetDirectoryName(mZipFileName);
                if (!Directory.Exists(_directory))
                {
                    Directory.CreateDirectory(_directory);
                }
                

                // The callers pass Application.StartupPath\WinRar\WinRAR.exe, so the archiver must
                // sit beside the program.
                p.StartInfo.FileName = mWinRarFilePath;
                //-ep不携带路径
                p.StartInfo.Arguments = " a -m5 -o+ -y -ep \"" + mZipFileName + "\" \"" + mFileName + "\"";
                // Paths are quoted so spaces survive; "a" adds the file, -m5 asks for the highest
                // compression, and -o+ and -y avoid prompts when the archive already exists.
                p.Start();
                // WaitForExit returns false once the limit has passed without the process ending.
                if (!p.WaitForExit(mMilliseconds))
                {
                    p.Kill();
                    throw new Exception("压缩文件超时:" + mFileName);
                }
            }
            finally
            {
                p.Close();
                p.Dispose();
            }
        }

        /// <summary>
        /// Walks up from strPath one parent at a time to the drive root and returns true when an
        /// ancestor equals strParent by exact string match, so a strPath equal to strParent does
        /// not count; e.g. C:\pub\Update\ZipFile with parent C:\pub\Update gives true on the first
        /// step.
        /// </summary>
        bool IsChildDirectory(string strPath, string strParent)
        {
            try
            {
                // An empty path, as from a dialog not yet used, is never a child.
                if (strPath == "") return false;
                string strRoot = Path.GetPathRoot(strPath);
                while (strRoot != strPath)
                {
                    strPath = Directory.GetParent(strPath).FullName;
                    if (strPath == strParent)
                    {
                        return true;
                    }
                }
            }
            catch (Exception) { }
            // Any failure while walking, such as a path Directory.GetParent rejects, also gives
            // false.
            return false;
        }
    }
}
