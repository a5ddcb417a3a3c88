/*
 * Two-step dialog. Step 1 opens a serial port with the chosen baud rate and parity through the
 * inherited COM method. Step 2 picks a configuration file through Form_OpenFile and writes its
 * bytes with XieWenJian using code 16, showing progress on the bar. After each action
 * AnNiuZhuangTai syncs the controls with the port and file state.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace M_busToModbusPeiZhi
{
	/// <summary>
	/// 配置：把 peizhi 文件夹中的配置文件用功能码16写入网关。
	/// </summary>
	public class Form_PeiZhi : Form1
	{
		private GroupBox groupBox1;
		private PictureBox pictureBox1;
		private M_Button but_OpenCOM;
		private ComboBox com_COM;
		private ComboBox com_JYW;
		private ComboBox com_BTL;
		private Label label6;
		private Label label3;
		private Label label2;
		private GroupBox groupBox2;
		private M_Button but_XuanZe;
		private TextBox text_WenJian;
		private M_Button but_XieRu;
		private ProgressBar progressBar1;
		private string wenjian = "";
		public Form_PeiZhi()
		{
			this.InitializeComponent();
		}
		private void Form_PeiZhi_Load(object sender, EventArgs e)
		{
			// Hands the combo boxes and refresh picture to inherited properties, and selects 9600
			// as the default baud rate.
			this.BoTeLv = this.com_BTL;
			this.com_BTL.SelectedItem = "9600";
			this.JiaoYanWei = this.com_JYW;
			this.Com_list = this.com_COM;
			this.But_ShuaXin = this.pictureBox1;
		}
		/// <summary>
		/// 写入配置只在串口已打开且已选择文件时可用
		/// </summary>
		private void AnNiuZhuangTai()
		{
			// The port counts as open only while the button caption reads 关闭串口, and baud rate and
			// parity stay locked in that state.
			bool dakai = this.but_OpenCOM.Text == "关闭串口";
			this.com_BTL.Enabled = !dakai;
			this.com_JYW.Enabled = !dakai;
			this.but_XieRu.Enabled = dakai && this.wenjian.Length > 0;
		}
		private void but_OpenCOM_Click(object sender, EventArgs e)
		{
			// 校验位列表的顺序与 Parity.None、Odd、Even 相同
			this.COM(this.but_OpenCOM, Convert.ToInt32(this.com_BTL.SelectedItem), (Parity)this.com_JYW.SelectedIndex);
			this.AnNiuZhuangTai();
		}
		private void but_XuanZe_Click(object sender, EventArgs e)
		{
			Form_OpenFile f_of = new Form_OpenFile();
			if (f_of.ShowDialog() == DialogResult.OK)
			{
				this.wenjian = f_of.PeiZhiFileName;
				this.text_WenJian.Text = this.wenjian;
			}
			f_of.Close();
			f_of.Dispose();
			this.AnNiuZhuangTai();
		}
		private void but_XieRu_Click(object sender, EventArgs e)
		{
			// cg stays false when reading the file or writing throws, so the error is logged and a
			// failure message follows.
			bool cg = false;
			try
			{
				// Disabled for the duration of the write and enabled again by AnNiuZhuangTai
				// afterwards.
				this.but_XieRu.Enabled = false;
				cg = this.XieWenJian(File.ReadAllBytes(this.wenjian), 16, this.progressBar1);
			}
			catch (Exception ex)
			{
				this.RecordLog("配置失败", ex.Message);
			}
			MessageBox.Show(this, cg ? "配置成功!" : "配置失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			this.AnNiuZhuangTai();
		}
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.but_OpenCOM = new M_Button();
			this.com_COM = new System.Windows.Forms.ComboBox();
			this.com_JYW = new System.Windows.Forms.ComboBox();
			this.com_BTL = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.but_XuanZe = new M_Button();
			this.text_WenJian = new System.Windows.Forms.TextBox();
			this.but_XieRu = new M_Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			this.groupBox2.SuspendLayout();
			base.SuspendLayout();
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Controls.Add(this.but_OpenCOM);
			this.groupBox1.Controls.Add(this.com_COM);
			this.groupBox1.Controls.Add(this.com_JYW);
			this.groupBox1.Controls.Add(this.com_BTL);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.groupBox1.Location = new System.Drawing.Point(12, 2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(271, 175);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Step 1";
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label2.Location = new System.Drawing.Point(22, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(99, 19);
			this.label2.TabIndex = 0;
			this.label2.Text = "Modbus波特率";
			this.com_BTL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.com_BTL.Location = new System.Drawing.Point(128, 18);
			this.com_BTL.Name = "com_BTL";
			this.com_BTL.Size = new System.Drawing.Size(120, 28);
			this.com_BTL.TabIndex = 1;
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("微软雅黑", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label3.Location = new System.Drawing.Point(22, 61);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(99, 19);
			this.label3.TabIndex = 0;
			this.label3.Text = "Modbus校验位";
			this.com_JYW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.com_JYW.Location = new System.Drawing.Point(128, 56);
			this.com_JYW.Name = "com_JYW";
			this.com_JYW.Size = new System.Drawing.Size(120, 28);
			this.com_JYW.TabIndex = 2;
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("微软雅黑", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label6.Location = new System.Drawing.Point(22, 99);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(74, 19);
			this.label6.TabIndex = 0;
			this.label6.Text = "选择串口号";
			this.com_COM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.com_COM.Location = new System.Drawing.Point(128, 94);
			this.com_COM.Name = "com_COM";
			this.com_COM.Size = new System.Drawing.Size(90, 28);
			this.com_COM.TabIndex = 3;
			this.pictureBox1.Image = global::M_busToModbusPeiZhi.Properties.Resources.but_ShuaXin1;
			this.pictureBox1.Location = new System.Drawing.Point(223, 95);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(25, 25);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 11;
			this.pictureBox1.TabStop = false;
			this.but_OpenCOM.Location = new System.Drawing.Point(25, 134);
			this.but_OpenCOM.Name = "but_OpenCOM";
			this.but_OpenCOM.Size = new System.Drawing.Size(224, 30);
			this.but_OpenCOM.TabIndex = 4;
			this.but_OpenCOM.Text = "打开串口";
			this.but_OpenCOM.Click += new System.EventHandler(this.but_OpenCOM_Click);
			this.groupBox2.Controls.Add(this.but_XuanZe);
			this.groupBox2.Controls.Add(this.text_WenJian);
			this.groupBox2.Controls.Add(this.but_XieRu);
			this.groupBox2.Controls.Add(this.progressBar1);
			this.groupBox2.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.groupBox2.Location = new System.Drawing.Point(12, 180);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(271, 175);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Step 2";
			this.but_XuanZe.Location = new System.Drawing.Point(25, 24);
			this.but_XuanZe.Name = "but_XuanZe";
			this.but_XuanZe.Size = new System.Drawing.Size(224, 30);
			this.but_XuanZe.TabIndex = 5;
			this.but_XuanZe.Text = "选择配置文件";
			this.but_XuanZe.Click += new System.EventHandler(this.but_XuanZe_Click);
			this.text_WenJian.Location = new System.Drawing.Point(25, 60);
			this.text_WenJian.Name = "text_WenJian";
			this.text_WenJian.ReadOnly = true;
			this.text_WenJian.Size = new System.Drawing.Size(224, 26);
			this.text_WenJian.TabIndex = 6;
			this.but_XieRu.Enabled = false;
			this.but_XieRu.Location = new System.Drawing.Point(25, 94);
			this.but_XieRu.Name = "but_XieRu";
			this.but_XieRu.Size = new System.Drawing.Size(224, 30);
			this.but_XieRu.TabIndex = 7;
			this.but_XieRu.Text = "写入配置";
			this.but_XieRu.Click += new System.EventHandler(this.but_XieRu_Click);
			this.progressBar1.Location = new System.Drawing.Point(25, 134);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(224, 26);
			this.progressBar1.TabIndex = 8;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.ClientSize = new System.Drawing.Size(295, 365);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.groupBox2);
			base.Cursor = System.Windows.Forms.Cursors.Default;
			base.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Form_PeiZhi";
			base.Text = "配置";
			base.Load += new System.EventHandler(this.Form_PeiZhi_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
