/*
 * Shows raw bytes from the serial port held by a Form_CeShi instance. Starting sends sendKQ and
 * turns on a 500 ms timer. Each tick appends whatever receivedata returns as a timestamped hex
 * line. Stopping turns off the timer and sends sendGB. GetForm must be called before the button is
 * used, because f_cs starts as null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace M_busToModbusPeiZhi
{
	/// <summary>
	/// M-BUS总线原始数据监视：开启继电器后把串口收到的字节按行显示。
	/// </summary>
	public class Form_MBUSJS : Form1
	{
		private IContainer components = null;
		private System.Windows.Forms.Timer timer1;
		private TextBox text_ShuJu;
		private M_Button but_JianShi;
		private Form_CeShi f_cs;
		public Form_MBUSJS()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// 串口由测试窗口打开，收发都通过它
		/// </summary>
		public void GetForm(Form_CeShi f)
		{
			this.f_cs = f;
		}
		private void but_JianShi_Click(object sender, EventArgs e)
		{
			try
			{
				// The button caption doubles as the running flag, so it must change together with
				// the timer.
				if (this.but_JianShi.Text == "开始监视")
				{
					this.f_cs.sendKQ();
					this.timer1.Enabled = true;
					this.but_JianShi.Text = "停止监视";
				}
				else
				{
					this.TingZhi();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		private void TingZhi()
		{
			this.timer1.Enabled = false;
			this.but_JianShi.Text = "开始监视";
			this.f_cs.sendGB();
		}
		private void timer1_Tick(object sender, EventArgs e)
		{
			byte[] data = this.f_cs.receivedata();
			// A null result means nothing is added on this tick.
			if (data != null)
			{
				this.text_ShuJu.AppendText(DateTime.Now.ToString("HH:mm:ss") + "  " + DataTo.ByteToString(data, 0, data.Length, " ") + "\r\n");
			}
		}
		private void Form_MBUSJS_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing while monitoring still stops it, so sendGB is sent before the form goes
			// away.
			if (this.timer1.Enabled)
			{
				this.TingZhi();
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.text_ShuJu = new System.Windows.Forms.TextBox();
			this.but_JianShi = new M_Button();
			base.SuspendLayout();
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.text_ShuJu.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.text_ShuJu.Location = new System.Drawing.Point(12, 12);
			this.text_ShuJu.Multiline = true;
			this.text_ShuJu.Name = "text_ShuJu";
			this.text_ShuJu.ReadOnly = true;
			this.text_ShuJu.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.text_ShuJu.Size = new System.Drawing.Size(620, 340);
			this.text_ShuJu.TabIndex = 0;
			this.but_JianShi.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.but_JianShi.Location = new System.Drawing.Point(512, 360);
			this.but_JianShi.Name = "but_JianShi";
			this.but_JianShi.Size = new System.Drawing.Size(120, 30);
			this.but_JianShi.TabIndex = 1;
			this.but_JianShi.Text = "开始监视";
			this.but_JianShi.Click += new System.EventHandler(this.but_JianShi_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.ClientSize = new System.Drawing.Size(645, 400);
			base.Controls.Add(this.text_ShuJu);
			base.Controls.Add(this.but_JianShi);
			base.Cursor = System.Windows.Forms.Cursors.Default;
			base.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Form_MBUSJS";
			base.Text = "M-BUS总线(原始数据监视)";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_MBUSJS_FormClosing);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
