using System;
using System.Windows.Forms;

namespace UpdateServerXml
{
    partial class FrmSetXml
    {

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtUpdateTime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUpdatePath = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.listFile = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.folder = new System.Windows.Forms.FolderBrowserDialog();
            this.txtUpdateDirectoryName = new System.Windows.Forms.TextBox();
            this.btnFolder = new System.Windows.Forms.Button();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.file = new System.Windows.Forms.OpenFileDialog();
            this.label6 = new System.Windows.Forms.Label();
            this.txtXmlFile = new System.Windows.Forms.TextBox();
            this.btnXml = new System.Windows.Forms.Button();
            this.txtApplication = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnApp = new System.Windows.Forms.Button();
            this.fileApp = new System.Windows.Forms.OpenFileDialog();
            this.label8 = new System.Windows.Forms.Label();
            this.txtZipTime = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtZipDirectoryName = new System.Windows.Forms.TextBox();
            this.btnSelectZipFolder = new System.Windows.Forms.Button();
            this.folderZip = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(298, 120);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "更新";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtVersion
            // 
            this.txtVersion.Location = new System.Drawing.Point(89, 12);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(135, 21);
            this.txtVersion.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "当前版本号";
            // 
            // txtUpdateTime
            // 
            this.txtUpdateTime.Location = new System.Drawing.Point(89, 39);
            this.txtUpdateTime.Name = "txtUpdateTime";
            this.txtUpdateTime.Size = new System.Drawing.Size(135, 21);
            this.txtUpdateTime.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "更新时间";
            // 
            // txtUpdatePath
            // 
            this.txtUpdatePath.Location = new System.Drawing.Point(89, 66);
            this.txtUpdatePath.Name = "txtUpdatePath";
            this.txtUpdatePath.Size = new System.Drawing.Size(135, 21);
            this.txtUpdatePath.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "更新地址";
            // 
            // listFile
            // 
            this.listFile.FormattingEnabled = true;
            this.listFile.HorizontalScrollbar = true;
            this.listFile.ItemHeight = 12;
            this.listFile.Location = new System.Drawing.Point(12, 147);
            this.listFile.Name = "listFile";
            this.listFile.Size = new System.Drawing.Size(687, 232);
            this.listFile.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(230, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "更新目录";
            // 
            // txtUpdateDirectoryName
            // 
            this.txtUpdateDirectoryName.Location = new System.Drawing.Point(298, 39);
            this.txtUpdateDirectoryName.Name = "txtUpdateDirectoryName";
            this.txtUpdateDirectoryName.ReadOnly = true;
            this.txtUpdateDirectoryName.Size = new System.Drawing.Size(153, 21);
            this.txtUpdateDirectoryName.TabIndex = 4;
            // 
            // btnFolder
            // 
            this.btnFolder.Location = new System.Drawing.Point(457, 37);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(48, 23);
            this.btnFolder.TabIndex = 5;
            this.btnFolder.Text = "浏览";
            this.btnFolder.UseVisualStyleBackColor = true;
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(528, 30);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new System.Drawing.Size(171, 84);
            this.txtInfo.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(526, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "更新内容：";
            // 
            // file
            // 
            this.file.FileName = "openFileDialog1";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(230, 96);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "配置文件";
            // 
            // txtXmlFile
            // 
            this.txtXmlFile.Location = new System.Drawing.Point(298, 93);
            this.txtXmlFile.Name = "txtXmlFile";
            this.txtXmlFile.ReadOnly = true;
            this.txtXmlFile.Size = new System.Drawing.Size(153, 21);
            this.txtXmlFile.TabIndex = 4;
            // 
            // btnXml
            // 
            this.btnXml.Location = new System.Drawing.Point(457, 91);
            this.btnXml.Name = "btnXml";
            this.btnXml.Size = new System.Drawing.Size(48, 23);
            this.btnXml.TabIndex = 5;
            this.btnXml.Text = "浏览";
            this.btnXml.UseVisualStyleBackColor = true;
            this.btnXml.Click += new System.EventHandler(this.button2_Click);
            // 
            // txtApplication
            // 
            this.txtApplication.Location = new System.Drawing.Point(298, 12);
            this.txtApplication.Name = "txtApplication";
            this.txtApplication.Size = new System.Drawing.Size(153, 21);
            this.txtApplication.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(230, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "应用程序";
            // 
            // btnApp
            // 
            this.btnApp.Location = new System.Drawing.Point(457, 10);
            this.btnApp.Name = "btnApp";
            this.btnApp.Size = new System.Drawing.Size(48, 23);
            this.btnApp.TabIndex = 5;
            this.btnApp.Text = "浏览";
            this.btnApp.UseVisualStyleBackColor = true;
            this.btnApp.Click += new System.EventHandler(this.btnApp_Click);
            // 
            // fileApp
            // 
            this.fileApp.FileName = "openFileDialog1";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 96);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "超时时间(秒)";
            // 
            // txtZipTime
            // 
            this.txtZipTime.Location = new System.Drawing.Point(89, 93);
            this.txtZipTime.MaxLength = 10;
            this.txtZipTime.Name = "txtZipTime";
            this.txtZipTime.Size = new System.Drawing.Size(135, 21);
            this.txtZipTime.TabIndex = 7;
            this.txtZipTime.Text = "0";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(230, 69);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "压缩目录";
            // 
            // txtZipDirectoryName
            // 
            this.txtZipDirectoryName.Location = new System.Drawing.Point(298, 66);
            this.txtZipDirectoryName.Name = "txtZipDirectoryName";
            this.txtZipDirectoryName.ReadOnly = true;
            this.txtZipDirectoryName.Size = new System.Drawing.Size(153, 21);
            this.txtZipDirectoryName.TabIndex = 4;
            // 
            // btnSelectZipFolder
            // 
            this.btnSelectZipFolder.Location = new System.Drawing.Point(457, 64);
            this.btnSelectZipFolder.Name = "btnSelectZipFolder";
            this.btnSelectZipFolder.Size = new System.Drawing.Size(48, 23);
            this.btnSelectZipFolder.TabIndex = 5;
            this.btnSelectZipFolder.Text = "浏览";
            this.btnSelectZipFolder.UseVisualStyleBackColor = true;
            this.btnSelectZipFolder.Click += new System.EventHandler(this.btnSelectZipFolder_Click);
            // 
            // folderZip
            // 
            this.folderZip.Description = "选择压缩文件所在目录";
            // 
            // FrmSetXml
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 388);
            this.Controls.Add(this.txtZipTime);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.btnXml);
            this.Controls.Add(this.btnApp);
            this.Controls.Add(this.btnSelectZipFolder);
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.txtZipDirectoryName);
            this.Controls.Add(this.txtXmlFile);
            this.Controls.Add(this.txtUpdateDirectoryName);
            this.Controls.Add(this.listFile);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtUpdatePath);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtApplication);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtUpdateTime);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.Name = "FrmSetXml";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更新配置文件";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button button1;
        private TextBox txtVersion;
        private TextBox txtUpdateTime;
        private Label label2;
        private TextBox txtUpdatePath;
        private Label label3;
        private ListBox listFile;
        private Label label4;
        private FolderBrowserDialog folder;
        private TextBox txtUpdateDirectoryName;
        private Button btnFolder;
        private TextBox txtInfo;
        private Label label5;
        private OpenFileDialog file;
        private Label label6;
        private TextBox txtXmlFile;
        private Button btnXml;
        private Label label1;
        private TextBox txtApplication;
        private Label label7;
        private Button btnApp;
        private OpenFileDialog fileApp;
        private Label label8;
        private TextBox txtZipTime;
        private Label label9;
        private TextBox txtZipDirectoryName;
        private Button btnSelectZipFolder;
        private FolderBrowserDialog folderZip;
    }
}
