/*
 * Shows a small launcher window whose three buttons open modal dialogs for configuration, testing
 * and upgrade, while labels open the log folder, an about dialog and an update dialog. Each dialog
 * handler creates the form, blocks on ShowDialog, then closes and disposes it. The button and log
 * handlers report exceptions in a message box owned by this window. The three buttons share hover
 * and press handlers that swap back color and font size, and leaving restores the look set in
 * InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace M_busToModbusPeiZhi
{
    public class Main : Form1
    {
        private IContainer components = null;
        private Label lab_gy;
        private Label lab_rz;
        private Label lab_gx;
        private M_Button but_PeiZhi;
        private M_Button but_CeShi;
        private M_Button but_ShengJi;
        private LinkLabel linkLabel1;

        public Main()
        {
            // InitializeComponent must run first, since every handler reads the control fields it
            // assigns.
            InitializeComponent();
        }

        //配置
        private void but_PeiZhi_Click(object sender, EventArgs e)
        {
            try
            {
                Form_PeiZhi f_pz = new Form_PeiZhi();
                // ShowDialog blocks until the dialog closes, and the result it returns does not
                // change what happens next.
                if (f_pz.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                }
                else
                { }
                f_pz.Close();
                // A form shown with ShowDialog is only hidden when it closes, so Dispose is what
                // frees its window handle and resources.
                f_pz.Dispose();
            }
            catch (Exception ex1)
            {
                // A failure in creating or showing the dialog becomes a message instead of
                // propagating out of the click event.
                MessageBox.Show(this, ex1.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        //测试
        private void but_CeShi_Click(object sender, EventArgs e)
        {
            try
            {
                Form_CeShi f_cs = new Form_CeShi();
                if (f_cs.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                }
                else
                { }
                f_cs.Close();
                f_cs.Dispose();
            }
            catch (Exception ex1)
            {
                MessageBox.Show(this, ex1.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        //升级
        private void but_ShengJi_Click(object sender, EventArgs e)
        {
            try
            {
                Form_ShengJi f_sj = new Form_ShengJi();
                if (f_sj.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                }
                else
                { }
                f_sj.Close();
                f_sj.Dispose();
            }
            catch (Exception ex1)
            {
                MessageBox.Show(this, ex1.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
        //日志
        private void lab_rz_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor marks the log folder as being opened and is set back to the hand
                // cursor after the pause below.
                lab_rz.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // The path is relative to the current working directory, not the executable's
                // folder, so it depends on how the program was started. It is built with the
                // platform's separator, since a trailing backslash breaks the argument under Mono.
                string pth = System.IO.Directory.GetCurrentDirectory();
                pth = Path.Combine(pth, "Log");
                if (!System.IO.Directory.Exists(pth))
                {//文件夹不存在
                    // The Log folder is created on first use, so explorer is given an existing
                    // folder to open.
                    System.IO.Directory.CreateDirectory(pth);
                }
                pth += Path.DirectorySeparatorChar;

                System.Diagnostics.Process.Start("explorer.exe", pth);
                // Sleeping 800 ms blocks the UI thread, which keeps the wait cursor on screen
                // while explorer starts.
                System.Threading.Thread.Sleep(800);
                lab_rz.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            catch (Exception ex1)
            {
                MessageBox.Show(this, ex1.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        //更新
        private void lab_gx_Click(object sender, EventArgs e)
        {
            // This label starts hidden and disabled, so it cannot be clicked until both Visible
            // and Enabled are set true.
            Form_Update f_up = new Form_Update();
            if (f_up.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
            }
            else
            { }
            f_up.Close();
            f_up.Dispose();
        }

        //官网
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start is handed the link itself, leaving the choice of program that opens it
            // to the system.
            System.Diagnostics.Process.Start("http://www.instrument-vendor.example");
        }
        //关于
        private void lab_gy_Click(object sender, EventArgs e)
        {
            Form_About f_gy=new Form_About();
            if (f_gy.ShowDialog()==System.Windows.Forms.DialogResult.OK)
            { }
            else
            { }
            f_gy.Close();
            f_gy.Dispose();
        }


        #region 鼠标状态，配置、测试、升级
        //配置
        private void but_PeiZhi_MouseEnter(object sender, EventArgs e)
        {
            // On hover the color turns yellow and the font grows from 12 to 15 points; the other
            // two buttons use the same values.
            but_PeiZhi.BackColor = Color.Yellow;
            but_PeiZhi.Font = new Font("微软雅黑", 15, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
        }
        private void but_PeiZhi_MouseLeave(object sender, EventArgs e)
        {
            but_PeiZhi.BackColor = Color.WhiteSmoke;
            // Restores the WhiteSmoke color and 12-point bold font from InitializeComponent, which
            // also clears the press color.
            but_PeiZhi.Font = new Font("微软雅黑", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
        }
        private void but_PeiZhi_MouseDown(object sender, MouseEventArgs e)
        {
            // No MouseUp handler is wired, so this press color stays until MouseLeave resets it.
            but_PeiZhi.BackColor = Color.DarkOliveGreen;
        }

        //测试
        private void but_CeShi_MouseEnter(object sender, EventArgs e)
        {
            but_CeShi.BackColor = Color.Yellow;
            but_CeShi.Font = new Font("微软雅黑", 15, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
        }

        private void but_CeShi_MouseLeave(object sender, EventArgs e)
        {
            but_CeShi.BackColor = Color.WhiteSmoke;
            but_CeShi.Font = new Font("微软雅黑", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
        }

        private void but_CeShi_MouseDown(object sender, MouseEventArgs e)
        {
            but_CeShi.BackColor = Color.DarkOliveGreen;
        }

        //升级
        private void but_ShengJi_MouseEnter(object sender, EventArgs e)
        {
            but_ShengJi.BackColor = Color.Yellow;
            but_ShengJi.Font = new Font("微软雅黑", 15, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
        }

        private void but_ShengJi_MouseLeave(object sender, EventArgs e)
        {
            but_ShengJi.BackColor = Color.WhiteSmoke;
            but_ShengJi.Font = new Font("微软雅黑", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
        }

        private void but_ShengJi_MouseDown(object sender, MouseEventArgs e)
        {
            but_ShengJi.BackColor = Color.DarkOliveGreen;
        }
        #endregion




        #region//必要代码
        /// <summary>
        /// Frees the designer container only on an explicit Dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the seven controls, sets their look and position, wires their events to the
        /// handlers above and loads the window icon from resources, with layout suspended while
        /// controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.but_ShengJi = new M_busToModbusPeiZhi.M_Button();
            this.but_CeShi = new M_busToModbusPeiZhi.M_Button();
            this.but_PeiZhi = new M_busToModbusPeiZhi.M_Button();
            this.lab_gx = new System.Windows.Forms.Label();
            this.lab_rz = new System.Windows.Forms.Label();
            this.lab_gy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel1.Location = new System.Drawing.Point(75, 285);
            this.linkLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(205, 20);
            this.linkLabel1.TabIndex = 9;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "示例仪器厂";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // but_ShengJi
            // 
            this.but_ShengJi.BackColor = System.Drawing.Color.WhiteSmoke;
            this.but_ShengJi.Cursor = System.Windows.Forms.Cursors.Hand;
            this.but_ShengJi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_ShengJi.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.but_ShengJi.Location = new System.Drawing.Point(102, 214);
            this.but_ShengJi.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.but_ShengJi.Name = "but_ShengJi";
            this.but_ShengJi.Size = new System.Drawing.Size(150, 50);
            this.but_ShengJi.TabIndex = 8;
            this.but_ShengJi.TabStop = false;
            this.but_ShengJi.Text = "升级";
            this.but_ShengJi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.but_ShengJi.UseVisualStyleBackColor = false;
            this.but_ShengJi.Click += new System.EventHandler(this.but_ShengJi_Click);
            this.but_ShengJi.MouseDown += new System.Windows.Forms.MouseEventHandler(this.but_ShengJi_MouseDown);
            this.but_ShengJi.MouseEnter += new System.EventHandler(this.but_ShengJi_MouseEnter);
            this.but_ShengJi.MouseLeave += new System.EventHandler(this.but_ShengJi_MouseLeave);
            // 
            // but_CeShi
            // 
            this.but_CeShi.BackColor = System.Drawing.Color.WhiteSmoke;
            this.but_CeShi.Cursor = System.Windows.Forms.Cursors.Hand;
            this.but_CeShi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_CeShi.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.but_CeShi.Location = new System.Drawing.Point(102, 134);
            this.but_CeShi.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.but_CeShi.Name = "but_CeShi";
            this.but_CeShi.Size = new System.Drawing.Size(150, 50);
            this.but_CeShi.TabIndex = 7;
            this.but_CeShi.TabStop = false;
            this.but_CeShi.Text = "测试";
            this.but_CeShi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.but_CeShi.UseVisualStyleBackColor = false;
            this.but_CeShi.Click += new System.EventHandler(this.but_CeShi_Click);
            this.but_CeShi.MouseDown += new System.Windows.Forms.MouseEventHandler(this.but_CeShi_MouseDown);
            this.but_CeShi.MouseEnter += new System.EventHandler(this.but_CeShi_MouseEnter);
            this.but_CeShi.MouseLeave += new System.EventHandler(this.but_CeShi_MouseLeave);
            // 
            // but_PeiZhi
            // 
            this.but_PeiZhi.BackColor = System.Drawing.Color.WhiteSmoke;
            this.but_PeiZhi.Cursor = System.Windows.Forms.Cursors.Hand;
            this.but_PeiZhi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_PeiZhi.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.but_PeiZhi.Location = new System.Drawing.Point(102, 57);
            this.but_PeiZhi.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.but_PeiZhi.Name = "but_PeiZhi";
            this.but_PeiZhi.Size = new System.Drawing.Size(150, 50);
            this.but_PeiZhi.TabIndex = 6;
            this.but_PeiZhi.TabStop = false;
            this.but_PeiZhi.Text = "配置";
            this.but_PeiZhi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.but_PeiZhi.UseVisualStyleBackColor = false;
            this.but_PeiZhi.Click += new System.EventHandler(this.but_PeiZhi_Click);
            this.but_PeiZhi.MouseDown += new System.Windows.Forms.MouseEventHandler(this.but_PeiZhi_MouseDown);
            this.but_PeiZhi.MouseEnter += new System.EventHandler(this.but_PeiZhi_MouseEnter);
            this.but_PeiZhi.MouseLeave += new System.EventHandler(this.but_PeiZhi_MouseLeave);
            // 
            // lab_gx
            // 
            this.lab_gx.AutoSize = true;
            this.lab_gx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lab_gx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lab_gx.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lab_gx.Enabled = false;
            this.lab_gx.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_gx.Location = new System.Drawing.Point(221, 15);
            this.lab_gx.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_gx.Name = "lab_gx";
            this.lab_gx.Size = new System.Drawing.Size(39, 22);
            this.lab_gx.TabIndex = 0;
            this.lab_gx.Text = "更新";
            this.lab_gx.Visible = false;
            this.lab_gx.Click += new System.EventHandler(this.lab_gx_Click);
            // 
            // lab_rz
            // 
            this.lab_rz.AutoSize = true;
            this.lab_rz.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lab_rz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lab_rz.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lab_rz.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_rz.Location = new System.Drawing.Point(264, 15);
            this.lab_rz.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_rz.Name = "lab_rz";
            this.lab_rz.Size = new System.Drawing.Size(39, 22);
            this.lab_rz.TabIndex = 5;
            this.lab_rz.Text = "日志";
            this.lab_rz.Click += new System.EventHandler(this.lab_rz_Click);
            // 
            // lab_gy
            // 
            this.lab_gy.AutoSize = true;
            this.lab_gy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.lab_gy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lab_gy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lab_gy.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_gy.Location = new System.Drawing.Point(307, 15);
            this.lab_gy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lab_gy.Name = "lab_gy";
            this.lab_gy.Size = new System.Drawing.Size(39, 22);
            this.lab_gy.TabIndex = 4;
            this.lab_gy.Text = "关于";
            this.lab_gy.Click += new System.EventHandler(this.lab_gy_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(358, 328);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.but_ShengJi);
            this.Controls.Add(this.but_CeShi);
            this.Controls.Add(this.but_PeiZhi);
            this.Controls.Add(this.lab_gx);
            this.Controls.Add(this.lab_rz);
            this.Controls.Add(this.lab_gy);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Main";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
