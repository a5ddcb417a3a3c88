/*
 * Shows a dialog that lists the files in the relative "peizhi" folder whose last dot-separated
 * part equals PZ_TZM, and lets the user pick one. The constructor reads the folder, and Load
 * filters that array into the list box. A FileSystemWatcher on the same folder rereads the folder
 * and refills the list when a matching file changes, appears, is deleted or is renamed. The OK
 * button or a double-click on a row sets DialogResult.OK, after which the caller reads
 * PeiZhiFileName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace M_busToModbusPeiZhi
{
    public class Form_OpenFile : Form1
    {
        private string[] filenames;
        private Label label1;
        private ListBox list_FileName;
        private M_Button but_QD;
        private M_Button but_QX;
        private FileSystemWatcher fileSystemWatcher1;
        private GroupBox groupBox1;
        private IContainer components = null;

        public Form_OpenFile()
        {
            // Must run before InitializeComponent: if reading fails, GetFileName creates the
            // folder, and the watcher's Path setter there rejects a missing directory.
            filenames = GetFileName("peizhi");
            InitializeComponent();
        }

        private void but_QD_Click(object sender, EventArgs e)
        {
            if (list_FileName.SelectedIndex > -1)
                DialogResult = DialogResult.OK;
            else
                MessageBox.Show(this, "请选择文件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public string PeiZhiFileName
        {
            // Valid only after DialogResult.OK; with no selection SelectedItem is null and this
            // throws.
            get { return list_FileName.SelectedItem.ToString(); }
        }
        private void but_QX_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void Form_OpenFile_Load(object sender, EventArgs e)
        {
            Load_File();
        }

        public string[] GetFileName(string Url)
        {
            string[] FileName = new string[0];
            try
            {
                // Paths keep the folder prefix, such as peizhi\a.dp, and the list shows these; any
                // failure returns the empty array.
                FileName = Directory.GetFiles(Url);
            }
            catch
            {
                Directory.CreateDirectory(Url);
                MessageBox.Show(this, "请将配置文件放入程序同一目录下的“" + Url + "”文件夹中！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return FileName;
        }

        private void Load_File()
        {
            list_FileName.Items.Clear();
            string[] filename;
            for (int i = 0; i < filenames.Length; i++)
            {
                // Lowercased, so only a lowercase PZ_TZM can match; peizhi\Cfg.DP splits into
                // peizhi\cfg and dp.
                filename = filenames[i].ToLower().Split('.');
                if (filename[filename.Length - 1] == PZ_TZM)
                    list_FileName.Items.Add(filenames[i]);
            }
        }

        private void fileSystemWatcher1_Changed(object sender, FileSystemEventArgs e)
        {
            filenames = GetFileName("peizhi");
            string[] filename = e.Name.ToLower().Split('.');
            if (filename[filename.Length - 1] == PZ_TZM)
                Load_File();
        }

        private void list_FileName_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // With ItemHeight 20, a double-click at Y 45 hits row 2 and confirms only if three or
            // more items exist, so blank space below the items does nothing.
            if (list_FileName.Items.Count > e.Y / list_FileName.ItemHeight)
                DialogResult = DialogResult.OK;
        }

        private void fileSystemWatcher1_Renamed(object sender, RenamedEventArgs e)
        {
            fileSystemWatcher1_Changed(sender, e);
        }

        private void but_QD_MouseEnter(object sender, EventArgs e)
        {
            but_QD.BackColor = Color.Yellow;
        }

        private void but_QD_MouseLeave(object sender, EventArgs e)
        {
            but_QD.BackColor = Color.WhiteSmoke;
        }

        private void but_QX_MouseEnter(object sender, EventArgs e)
        {
            but_QX.BackColor = Color.Yellow;
        }

        private void but_QX_MouseLeave(object sender, EventArgs e)
        {
            but_QX.BackColor = Color.WhiteSmoke;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            // The watcher isn't added to components, so it is disposed here.
            if (disposing)
                fileSystemWatcher1.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_OpenFile));
            but_QD = new M_Button();
            but_QX = new M_Button();
            list_FileName = new ListBox();
            label1 = new Label();
            fileSystemWatcher1 = new FileSystemWatcher();
            groupBox1 = new GroupBox();
            ((ISupportInitialize)fileSystemWatcher1).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();

            but_QD.Cursor = Cursors.Hand;
            but_QD.FlatAppearance.BorderColor = Color.FromArgb(152, 152, 152);
            but_QD.FlatStyle = FlatStyle.Flat;
            but_QD.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            but_QD.Image = Properties.Resources.but_qd;
            but_QD.Location = new Point(280, 230);
            but_QD.Margin = new Padding(2);
            but_QD.Name = "but_QD";
            but_QD.Size = new Size(90, 29);
            but_QD.TabIndex = 6;
            but_QD.Text = " 确定";
            but_QD.TextImageRelation = TextImageRelation.ImageBeforeText;
            but_QD.UseVisualStyleBackColor = true;
            but_QD.Click += new EventHandler(but_QD_Click);
            but_QD.MouseEnter += new EventHandler(but_QD_MouseEnter);
            but_QD.MouseLeave += new EventHandler(but_QD_MouseLeave);

            but_QX.Cursor = Cursors.Hand;
            but_QX.FlatAppearance.BorderColor = Color.FromArgb(152, 152, 152);
            but_QX.FlatStyle = FlatStyle.Flat;
            but_QX.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            but_QX.Image = Properties.Resources.but_qx;
            but_QX.Location = new Point(373, 230);
            but_QX.Margin = new Padding(2);
            but_QX.Name = "but_QX";
            but_QX.Size = new Size(90, 29);
            but_QX.TabIndex = 7;
            but_QX.Text = " 取消";
            but_QX.TextImageRelation = TextImageRelation.ImageBeforeText;
            but_QX.UseVisualStyleBackColor = true;
            but_QX.Click += new EventHandler(but_QX_Click);
            but_QX.MouseEnter += new EventHandler(but_QX_MouseEnter);
            but_QX.MouseLeave += new EventHandler(but_QX_MouseLeave);

            list_FileName.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            list_FileName.FormattingEnabled = true;
            list_FileName.ItemHeight = 20;
            list_FileName.Items.AddRange(new object[] {
                "dein.dp",
                "ddi.dp",
                "sssssssssssssssssdfw.dp"});
            list_FileName.Location = new Point(10, 49);
            list_FileName.Margin = new Padding(2);
            list_FileName.Name = "list_FileName";
            list_FileName.Size = new Size(453, 164);
            list_FileName.TabIndex = 5;
            list_FileName.MouseDoubleClick += new MouseEventHandler(list_FileName_MouseDoubleClick);

            label1.AutoSize = true;
            label1.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            label1.ForeColor = Color.Red;
            label1.Location = new Point(7, 22);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new Size(382, 19);
            label1.TabIndex = 4;
            label1.Text = "注意：请把配置文件放入本程序同级目录的“peizhi”文件夹中！";

            fileSystemWatcher1.EnableRaisingEvents = true;
            fileSystemWatcher1.Path = "peizhi";
            fileSystemWatcher1.SynchronizingObject = this;
            fileSystemWatcher1.Changed += new FileSystemEventHandler(fileSystemWatcher1_Changed);
            fileSystemWatcher1.Created += new FileSystemEventHandler(fileSystemWatcher1_Changed);
            fileSystemWatcher1.Deleted += new FileSystemEventHandler(fileSystemWatcher1_Changed);
            fileSystemWatcher1.Renamed += new RenamedEventHandler(fileSystemWatcher1_Renamed);

            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(but_QD);
            groupBox1.Controls.Add(list_FileName);
            groupBox1.Controls.Add(but_QX);
            groupBox1.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            groupBox1.Location = new Point(10, 2);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(474, 273);
            groupBox1.TabIndex = 8;
            groupBox1.TabStop = false;
            groupBox1.Text = "打开配置文件";

            AutoScaleDimensions = new SizeF(5F, 10F);
            BackColor = SystemColors.ActiveCaption;
            ClientSize = new Size(494, 284);
            Controls.Add(groupBox1);
            Cursor = Cursors.Default;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form_OpenFile";
            Load += new EventHandler(Form_OpenFile_Load);
            ((ISupportInitialize)fileSystemWatcher1).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
