/*
 * Reads meter data through a Modbus gateway over a serial port and shows one grid row per meter.
 * Opening the port through Form1's COM method enables the read button. That button starts a thread
 * running TimeXH, which steps the TimeSJ state machine. TimeSJ reads a header with the meter count
 * and format flags, then requests one 50-register block per meter through FaSong and decodes each
 * reply with JieXi. The UI thread and the worker share the fields dq_index, yb_index, pzl, sjgs,
 * gzms, czdz and iftc. After a pass, the export button hands the meter addresses and format flags
 * to Form_BCSJDZ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using M_busToModbusPeiZhi.Properties;

namespace M_busToModbusPeiZhi
{
	/// <summary>
	/// Form1 supplies the serial members used here (COM, FaSong, GetZhiLing_03/04, jszl, jscs,
	/// GetYBLX, GetBiaoDiZhi and the control properties set in Load).
	/// </summary>
	public class Form_CeShi : Form1
	{
		private IContainer components = null;
		private System.Windows.Forms.Timer timer1;
		private GroupBox groupBox5;
		private ProgressBar progressBar1;
		private GroupBox groupBox4;
		private Label lab_ShiJian;
		private GroupBox groupBox3;
		private DataGridView dataGridView1;
		private DataGridViewTextBoxColumn id;
		private DataGridViewTextBoxColumn dqzt;
		private DataGridViewTextBoxColumn ybdz;
		private DataGridViewTextBoxColumn ybtype;
		private DataGridViewTextBoxColumn gw;
		private DataGridViewTextBoxColumn hw;
		private DataGridViewTextBoxColumn wc;
		private DataGridViewTextBoxColumn ssll;
		private DataGridViewTextBoxColumn sslldw;
		private DataGridViewTextBoxColumn ssrl;
		private DataGridViewTextBoxColumn ssrldw;
		private DataGridViewTextBoxColumn ljll;
		private DataGridViewTextBoxColumn ljlldw;
		private DataGridViewTextBoxColumn ljrl;
		private DataGridViewTextBoxColumn ljrldw;
		private DataGridViewTextBoxColumn ljlengl;
		private DataGridViewTextBoxColumn ljlengldw;
		private DataGridViewTextBoxColumn jsrrl;
		private DataGridViewTextBoxColumn jsrrldw;
		private DataGridViewTextBoxColumn cwm;
		private DataGridViewTextBoxColumn ljsl;
		private DataGridViewTextBoxColumn ljsldw;
		private DataGridViewTextBoxColumn ljql;
		private DataGridViewTextBoxColumn ljqldw;
		private DataGridViewTextBoxColumn gzsj;
		private DataGridViewTextBoxColumn gzsjdw;
		private DataGridViewTextBoxColumn mztz;
		private GroupBox groupBox2;
		private M_Button m_Button1;
		private M_Button but_DCJCQDZ;
		private Label label1;
		private M_Button but_DuQu;
		private TextBox text_DQJG;
		private ComboBox com_DQFS;
		private Label label5;
		private Label label7;
		private Label label8;
		private GroupBox groupBox1;
		private PictureBox pictureBox1;
		private M_Button but_OpenCOM;
		private ComboBox com_COM;
		private TextBox text_ID;
		private ComboBox com_JYW;
		private ComboBox com_BTL;
		private Label label6;
		private Label label10;
		private Label label4;
		private Label label3;
		private Label label2;
		public Form_CeShi()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// Hands this form's combo boxes and picture box to Form1's properties so the base class
		/// can work with them, and sets the default baud rate to 9600. Turning off cross-thread
		/// checks lets the TimeXH thread write to the grid, labels and buttons directly. timer1 is
		/// left disabled.
		/// </summary>
		private void Form_CeShi_Load(object sender, EventArgs e)
		{
			Control.CheckForIllegalCrossThreadCalls = false;
			this.BoTeLv = this.com_BTL;
			this.com_BTL.SelectedItem = "9600";
			this.JiaoYanWei = this.com_JYW;
			this.Com_list = this.com_COM;
			this.But_ShuaXin = this.pictureBox1;
			this.DuQuFangShi = this.com_DQFS;
			this.timer1.Enabled = true;
			this.but_DuQu.Enabled = false;
			this.but_DCJCQDZ.Enabled = false;
			this.timer1.Enabled = false;
		}
		private void Form_CeShi_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Ends the TimeXH loop, which would otherwise keep polling after the window is gone.
			this.iftc = true;
		}
		private int sbfz;
		/// <summary>
		/// Current TimeSJ state: 1 header, 2 poll, 3 take jszl, 4 wait, 5 timeout, -1 finish, 0
		/// idle.
		/// </summary>
		private int dq_index = 0;
		/// <summary>
		/// Zero-based index of the meter being polled; it is also the grid row index.
		/// </summary>
		private int yb_index = 0;
		/// <summary>
		/// Meter count, taken from header bytes 19 and 20 as a big-endian pair; for example 0x00,
		/// 0x05 gives 5.
		/// </summary>
		private int pzl = 0;
		/// <summary>
		/// Milliseconds left before a repeat pass, counted down by 100 per step in state 4.
		/// </summary>
		private int dqjg = 0;
		/// <summary>
		/// Third byte from the end of the header reply; 0 selects the word-swapped float order in
		/// byteToFloat. It is also passed to the export dialog.
		/// </summary>
		private byte sjgs = 0;
		/// <summary>
		/// Header byte 18; 0 selects function 03 for meter reads, and any other value selects 04
		/// and adds a wait when reading is stopped.
		/// </summary>
		private byte gzms = 0;
		/// <summary>
		/// Modbus station address used in every request; defaults to 255 and is replaced by text_ID
		/// when that box is not empty.
		/// </summary>
		private byte czdz = 255;
		/// <summary>
		/// Stop flag for the TimeXH loop. It is set by the close handler, by the stop button and by
		/// state -1.
		/// </summary>
		private bool iftc = false;
		private void timer1_Tick(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// State machine stepped by TimeXH about every 100 ms. States: 1 reads the gateway header
		/// (14 registers at 5005), 2 polls the next meter, 3 takes jszl if it is set and otherwise
		/// reports a timeout, 4 counts down the repeat interval, 5 shows the timeout, -1 finishes,
		/// 0 is idle. Any exception is swallowed, so the state stays put and is retried on the next
		/// step.
		/// </summary>
		private void TimeSJ()
		{
			try
			{
				if (this.dq_index == 1)
				{
					// Convert.ToByte throws above 255; the catch below then leaves the state at 1,
					// so the read is tried again on the next step. Writing the value back shows
					// which address was used.
					this.czdz = ((this.text_ID.Text.Length > 0) ? Convert.ToByte(this.text_ID.Text) : this.czdz);
					this.text_ID.Text = this.czdz.ToString();
					byte[] jsD = this.FaSong(this.GetZhiLing_03(5005, 14, this.czdz));
					// A reply longer than 20 bytes is required so that indices 18 to 20 exist; a
					// shorter or null reply ends the run through state -1.
					if (jsD != null && jsD.Length > 20)
					{
						this.sbfz = jsD[6];
						this.pzl = jsD[19] * 256 + jsD[20];
						this.sjgs = jsD[jsD.Length - 3];
						this.gzms = jsD[18];
						this.progressBar1.Maximum = this.pzl;
						this.progressBar1.Value = 0;
						this.yb_index = 0;
						this.dq_index = 2;
					}
					else
					{
						this.dq_index = -1;
					}
				}
				else if (this.dq_index == 2)
				{
					if (this.yb_index < this.pzl)
					{
						// Rows are added only when the grid holds too few, so a repeat pass
						// rewrites the rows of the previous pass instead of adding new ones.
						if (this.dataGridView1.Rows.Count - 1 <= this.yb_index)
						{
							this.dataGridView1.Rows.Add();
						}
						this.progressBar1.Value++;
						this.dataGridView1.Rows[this.yb_index].Cells["dqzt"].Value = "正在读取";
						this.dataGridView1.Rows[this.yb_index].Cells["id"].Value = this.yb_index + 1;
						byte[] zl;
						if (this.gzms == 0)
						{
							// Each meter owns a 50-register block: meter 0 starts at register 1,
							// meter 1 at 51, meter 2 at 101.
							zl = this.GetZhiLing_03(Convert.ToUInt16(this.yb_index * 50 + 1), 50, this.czdz);
						}
						else
						{
							zl = this.GetZhiLing_04(Convert.ToUInt16(this.yb_index * 50 + 1), 50, this.czdz);
						}
						byte[] jsD = this.FaSong(zl);
						if (jsD != null)
						{
							// Only replies longer than 100 bytes are decoded, because JieXi reads
							// up to byte 90. A shorter reply fills the row with zeros. Either way
							// the state stays at 2 and the next meter follows.
							if (jsD != null && jsD.Length > 2  && jsD.Length > 100)
							{
								this.JieXi(jsD, this.yb_index, 0);
								// jszl is cleared so an earlier buffer is not taken by state 3 for
								// a later meter.
								this.jszl = null;
								this.dataGridView1.Rows[this.yb_index].Cells["dqzt"].Value = "已读取";
								this.yb_index++;
								this.dq_index = 2;
								this.lab_ShiJian.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
							}
							else
							{
								this.JieXi_False(jsD, this.yb_index, 0);
								this.jszl = null;
								this.dataGridView1.Rows[this.yb_index].Cells["dqzt"].Value = "读取失败";
								this.yb_index++;
								this.dq_index = 2;
							}
						}
						else
						{
							// A null reply means every write failed. State 3 takes jszl if it is
							// set and otherwise reports a timeout.
							this.dq_index = 3;
						}
					}
					else
					{
						// The pass is over. Mode 1 repeats after the interval box's seconds, so
						// "60" gives 60000 ms, or 600 steps of 100 ms. Any other mode finishes.
						this.but_DCJCQDZ.Enabled = true;
						if (this.com_DQFS.SelectedIndex == 1)
						{
							this.dqjg = Convert.ToInt32(this.text_DQJG.Text) * 1000;
							this.dq_index = 4;
						}
						else
						{
							this.dq_index = -1;
						}
					}
				}
				else if (this.dq_index == 3)
				{
					// jszl is read once into a local, so the null check and the decode use the
					// same array.
					byte[] jszl = this.jszl;
					if (jszl != null)
					{
						if (jszl.Length > 2 && jszl.Length > 100)
						{
							this.JieXi(jszl, this.yb_index, 0);
							this.jszl = null;
							this.dataGridView1.Rows[this.yb_index].Cells["dqzt"].Value = "已读取";
							this.yb_index++;
							this.dq_index = 2;
							this.lab_ShiJian.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
						}
						else
						{
							this.JieXi_False(jszl, this.yb_index, 0);
							this.jszl = null;
							this.dataGridView1.Rows[this.yb_index].Cells["dqzt"].Value = "读取失败";
							this.yb_index++;
							this.dq_index = 2;
						}
					}
					else
					{
						this.dq_index = 5;
					}
				}
				else if (this.dq_index == 4)
				{
					// One step is about 100 ms of sleep plus the time FaSong takes, so the real
					// wait is at least the interval.
					this.dqjg -= 100;
					if (this.dqjg <= 0)
					{
						// The repeat starts again at meter 0 but keeps pzl from the first header;
						// the header is not read again.
						this.progressBar1.Maximum = this.pzl;
						this.progressBar1.Value = 0;
						this.yb_index = 0;
						this.dq_index = 2;
					}
				}
				else if (this.dq_index == 5)
				{
					MessageBox.Show(this, "读取超时!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.dq_index = -1;
				}
				else if (this.dq_index == -1)
				{
					// Resets the UI for a new run. Setting iftc makes TimeXH leave its loop after
					// this step, and state 0 keeps any further step from doing anything.
					this.but_DuQu.Text = "读取数据";
					MessageBox.Show(this, "读取结束!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.iftc = true;
					this.dq_index = 0;
					this.but_OpenCOM.Enabled = true;
					this.but_DCJCQDZ.Enabled = true;
					this.com_DQFS.Enabled = true;
					this.progressBar1.Value = 0;
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Runs on the thread started by but_DuQu_Click. It calls TimeSJ, then sleeps 100 ms, until
		/// iftc becomes true.
		/// </summary>
		private void TimeXH()
		{
			while (!this.iftc)
			{
				this.TimeSJ();
				System.Threading.Thread.Sleep(100);
			}
		}
		/// <summary>
		/// Decodes one meter reply into its row. Offsets count from data_tou, which callers pass as
		/// 0. The first 3 bytes are skipped, one-byte codes are the low byte of a 2-byte register,
		/// and floats span 4 bytes. Worked offsets: xylx is byte 4, ybbh byte 6, the 8-byte address
		/// starts at 9, and gw at 21. Later fields follow in order up to gzsj at 83, with its unit
		/// at 88 and mztz at 90.
		/// </summary>
		private void JieXi(byte[] data, int yb_index, int data_tou)
		{
			this.dataGridView1.Rows[yb_index].Cells["id"].Value = yb_index + 1;
			data_tou += 3;
			byte xylx = data[data_tou + 1];
			data_tou += 2;
			byte ybbh = data[data_tou + 1];
			this.dataGridView1.Rows[yb_index].Cells["ybtype"].Value = this.GetYBLX(ybbh);
			data_tou += 2;
			data_tou += 2;
			this.dataGridView1.Rows[yb_index].Cells["ybdz"].Value = this.GetBiaoDiZhi(data, data_tou, xylx);
			// Skips the 8 address bytes, then two more registers, so gw starts at byte 21.
			data_tou += 8;
			data_tou += 2;
			data_tou += 2;
			this.dataGridView1.Rows[yb_index].Cells["gw"].Value = this.byteToFloat(data, data_tou);
			data_tou += 4;
			this.dataGridView1.Rows[yb_index].Cells["hw"].Value = this.byteToFloat(data, data_tou);
			data_tou += 4;
			this.dataGridView1.Rows[yb_index].Cells["wc"].Value = this.byteToFloat(data, data_tou);
			data_tou += 4;
			this.dataGridView1.Rows[yb_index].Cells["ssll"].Value = this.byteToFloat(data, data_tou);
			data_tou += 4;
			this.dataGridView1.Rows[yb_index].Cells["sslldw"].Value = this.SSLL_DW(data[data_tou + 1]);
			data_tou += 2;
			this.dataGridView1.Rows[yb_index].Cells["ssrl"].Value = this.byteToFloat(data, data_tou);
			data_tou += 4;
			this.dataGridView1.Rows[yb_index].Cells["ssrldw"].Value = this.RL_DW(data[data_tou + 1]);
			data_tou += 2;
			this.dataGridView1.Rows[yb_index].Cells["ljll"].Value = this.byteToFloat(data, data_tou);
			data_tou += 4;
			this.dataGridView1.Rows[yb_index].Cells["ljlldw"].Value = this.LJLL_DW(data[data_tou + 1]);
			data_tou += 2;
			this.dataGridView1.Rows[yb_index].Cells["ljrl"].Value = this.byteToFloat(data, data_tou);
			data_tou += 4;
			this.dataGridView1.Rows[yb_index].Cells["ljrldw"].Value = this.LJRL_DW(data[data_tou + 1]);
			data_tou += 2;
			this.dataGridView1.Rows[yb_index].Cells["ljlengl"].Value = this.byteToFloat(data, data_tou);
			data_tou += 4;
			// The cold total, settlement heat and their units use the LJRL_DW table; the water and
			// gas totals below use LJLL_DW.
			this.dataGridView1.Rows[yb_index].Cells["ljlengldw"].Value = this.LJRL_DW(data[data_tou + 1]);
			data_tou += 2;
			this.dataGridView1.Rows[yb_index].Cells["jsrrl"].Value = this.byteToFloat(data, data_tou);
			data_tou += 4;
			this.dataGridView1.Rows[yb_index].Cells["jsrrldw"].Value = this.LJRL_DW(data[data_tou + 1]);
			data_tou += 2;
			this.dataGridView1.Rows[yb_index].Cells["cwm"].Value = this.CWDM(data[data_tou + 1]);
			data_tou += 2;
			this.dataGridView1.Rows[yb_index].Cells["ljsl"].Value = this.byteToFloat(data, data_tou);
			data_tou += 4;
			this.dataGridView1.Rows[yb_index].Cells["ljsldw"].Value = this.LJLL_DW(data[data_tou + 1]);
			data_tou += 2;
			this.dataGridView1.Rows[yb_index].Cells["ljql"].Value = this.byteToFloat(data, data_tou);
			data_tou += 4;
			this.dataGridView1.Rows[yb_index].Cells["ljqldw"].Value = this.LJLL_DW(data[data_tou + 1]);
			data_tou += 2;
			this.dataGridView1.Rows[yb_index].Cells["gzsj"].Value = this.byteToFloat(data, data_tou);
			data_tou += 4;
			this.dataGridView1.Rows[yb_index].Cells["gzsjdw"].Value = this.SJ_DW(data[data_tou + 1]);
			data_tou += 2;
			this.dataGridView1.Rows[yb_index].Cells["mztz"].Value = this.ZTZ(data[data_tou + 1]);
		}
		/// <summary>
		/// Writes 0 to every value and unit column of a failed row. ybdz and ybtype are left alone,
		/// so on a repeat pass they keep the values from an earlier good read.
		/// </summary>
		private void JieXi_False(byte[] data, int yb_index, int data_tou)
		{
			this.dataGridView1.Rows[yb_index].Cells["id"].Value = yb_index + 1;
			this.dataGridView1.Rows[yb_index].Cells["gw"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["hw"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["wc"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["ssll"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["sslldw"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["ssrl"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["ssrldw"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["ljll"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["ljlldw"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["ljrl"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["ljrldw"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["ljlengl"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["ljlengldw"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["jsrrl"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["jsrrldw"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["cwm"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["ljsl"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["ljsldw"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["ljql"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["ljqldw"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["gzsj"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["gzsjdw"].Value = 0;
			this.dataGridView1.Rows[yb_index].Cells["mztz"].Value = 0;
		}
		/// <summary>
		/// Requires a station address, maps the parity text (偶校验 to Even, 奇校验 to Odd, anything else
		/// to None) and calls Form1's COM. The button's text after the call, "关闭串口", is read as
		/// meaning the port is open, and the controls are enabled or locked to match.
		/// </summary>
		private void but_OpenCOM_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.text_ID.Text.Length == 0)
				{
					MessageBox.Show(this, "请输入MODBUS站址!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					Parity parity = Parity.None;
					if (this.com_JYW.Text == "偶校验")
					{
						parity = Parity.Even;
					}
					else
					{
						if (this.com_JYW.Text == "奇校验")
						{
							parity = Parity.Odd;
						}
					}
					int bl = Convert.ToInt32(this.com_BTL.SelectedItem);
					this.COM(this.but_OpenCOM, bl, parity);
					if (this.but_OpenCOM.Text == "关闭串口")
					{
						this.but_DuQu.Enabled = true;
						this.m_Button1.Enabled = true;
						this.com_BTL.Enabled = false;
						this.com_JYW.Enabled = false;
						this.text_ID.Enabled = false;
					}
					else
					{
						this.m_Button1.Enabled = false;
						this.com_BTL.Enabled = true;
						this.com_JYW.Enabled = true;
						this.text_ID.Enabled = true;
						this.but_DuQu.Enabled = false;
						this.but_DCJCQDZ.Enabled = false;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		/// <summary>
		/// Toggles on the button text. Starting sets state 1, clears iftc and jszl, locks the
		/// settings and starts a new TimeXH thread. Stopping sets iftc, so the loop ends after its
		/// current step.
		/// </summary>
		private void but_DuQu_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.but_DuQu.Text == "读取数据")
				{
					this.jszl = null;
					this.iftc = false;
					// Empty text is replaced by the default 10 seconds in the box.
					string text = (this.text_DQJG.Text.Length > 0) ? this.text_DQJG.Text : this.GetMRDQJG();
					this.but_OpenCOM.Enabled = false;
					this.but_DCJCQDZ.Enabled = false;
					this.com_DQFS.Enabled = false;
					this.dq_index = 1;
					this.but_DuQu.Text = "停止读取";
					this.text_DQJG.Enabled = false;
					// A thread made this way is a foreground thread, so it keeps running until
					// iftc is set, for example by closing the form.
					System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.TimeXH));
					thread.Start();
				}
				else
				{
					this.jscs = 0;
					this.iftc = true;
					this.but_OpenCOM.Enabled = true;
					this.but_DCJCQDZ.Enabled = true;
					this.com_DQFS.Enabled = true;
					this.text_DQJG.Enabled = true;
					if (this.gzms != 0)
					{
						// With function 04 the UI thread sleeps before reporting the end. At 9600
						// baud the wait is 3982000 / 9600 = 414 (integer division), plus 6200,
						// giving 6614 ms.
						int ddsj = 3982000 / Convert.ToInt32(this.com_BTL.SelectedItem.ToString());
						ddsj += 6200;
						MessageBox.Show(this, "请耐心等待!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						System.Threading.Thread.Sleep(ddsj);
					}
					this.jszl = null;
					MessageBox.Show(this, "读取结束!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.but_DuQu.Text = "读取数据";
					this.progressBar1.Value = 0;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		/// <summary>
		/// Writes the default interval "10" into the box and returns it.
		/// </summary>
		private string GetMRDQJG()
		{
			this.text_DQJG.Text = "10";
			return "10";
		}
		/// <summary>
		/// Collects the ybdz text of the first pzl rows. A missing row or an empty cell throws and
		/// is shown as a message. The dialog result is not used.
		/// </summary>
		private void but_DCJCQDZ_Click(object sender, EventArgs e)
		{
			try
			{
				string[] dz = new string[this.pzl];
				for (int i = 0; i < this.pzl; i++)
				{
					dz[i] = this.dataGridView1.Rows[i].Cells["ybdz"].Value.ToString();
				}
				Form_BCSJDZ form_BCSJDZ = new Form_BCSJDZ(this.pzl, dz, this.sjgs, this.gzms);
				if (form_BCSJDZ.ShowDialog() == DialogResult.OK)
				{
				}
				form_BCSJDZ.Close();
				form_BCSJDZ.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		/// <summary>
		/// Changing the mode clears the grid. Index 0 (single pass) disables the interval box and
		/// index 1 (repeat) enables it.
		/// </summary>
		private void com_DQFS_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.dataGridView1.Rows.Clear();
			if (this.com_DQFS.SelectedIndex == 0)
			{
				this.text_DQJG.Enabled = false;
			}
			else
			{
				if (this.com_DQFS.SelectedIndex == 1)
				{
					this.text_DQJG.Enabled = true;
				}
			}
		}
		/// <summary>
		/// With sjgs 0, the bytes of each 16-bit word are swapped before conversion: A B C D at tou
		/// becomes B A D C for DataTo.ByteToFloat. Any other sjgs hands the raw bytes to
		/// DataTo.ByteToFloat_.
		/// </summary>
		private float byteToFloat(byte[] data, int tou)
		{
			byte[] bt = new byte[4];
			if (this.sjgs == 0)
			{
				bt[0] = data[tou + 1];
				bt[1] = data[tou];
				bt[2] = data[tou + 3];
				bt[3] = data[tou + 2];
			}
			else
			{
				return DataTo.ByteToFloat_(data, tou);
			}
			return DataTo.ByteToFloat(bt, 0);
		}
		/// <summary>
		/// Reverses the four bytes, so A B C D becomes D C B A, before DataTo.ByteToUInt32.
		/// </summary>
		private uint byteToUInt32(byte[] data, int tou)
		{
			byte[] bt = new byte[]
			{
				data[tou + 3],
				data[tou + 2],
				data[tou + 1],
				data[tou]
			};
			return DataTo.ByteToUInt32(bt, 0);
		}
		/// <summary>
		/// Flow-rate unit codes 0 to 5; any other code gives 错误代码.
		/// </summary>
		private string SSLL_DW(byte dwbh)
		{
			string result;
			if (dwbh == 0)
			{
				result = "m3/h";
			}
			else
			{
				if (dwbh == 1)
				{
					result = "m3/min";
				}
				else
				{
					if (dwbh == 2)
					{
						result = "m3/s";
					}
					else
					{
						if (dwbh == 3)
						{
							result = "L/h";
						}
						else
						{
							if (dwbh == 4)
							{
								result = "GAL/min";
							}
							else
							{
								if (dwbh == 5)
								{
									result = "GAL/h";
								}
								else
								{
									result = "错误代码";
								}
							}
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Heat-rate unit codes 0 to 5; any other code gives 错误代码.
		/// </summary>
		private string RL_DW(byte dwbh)
		{
			string result;
			if (dwbh == 0)
			{
				result = "W";
			}
			else
			{
				if (dwbh == 1)
				{
					result = "Kw";
				}
				else
				{
					if (dwbh == 2)
					{
						result = "Mw";
					}
					else
					{
						if (dwbh == 3)
						{
							result = "J/h";
						}
						else
						{
							if (dwbh == 4)
							{
								result = "KJ/h";
							}
							else
							{
								if (dwbh == 5)
								{
									result = "GJ/h";
								}
								else
								{
									result = "错误代码";
								}
							}
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Volume unit codes 0 to 3; any other code gives 错误代码.
		/// </summary>
		private string LJLL_DW(byte dwbh)
		{
			string result;
			if (dwbh == 0)
			{
				result = "m3";
			}
			else
			{
				if (dwbh == 1)
				{
					result = "L";
				}
				else
				{
					if (dwbh == 2)
					{
						result = "GAL";
					}
					else
					{
						if (dwbh == 3)
						{
							result = "ft3";
						}
						else
						{
							result = "错误代码";
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Energy unit table indexed by code; any code of 7 or more gives 错误代码.
		/// </summary>
		private string LJRL_DW(byte dwbh)
		{
			string[] dw = new string[]
			{
				"J",
				"KJ",
				"MJ",
				"GJ",
				"Wh",
				"KWh",
				"MWh"
			};
			if (dwbh >= dw.Length)
			{
				return "错误代码";
			}
			return dw[dwbh];
		}
		/// <summary>
		/// Time unit codes 0 to 3; any other code gives 错误代码.
		/// </summary>
		private string SJ_DW(byte dwbh)
		{
			string result;
			if (dwbh == 0)
			{
				result = "s";
			}
			else
			{
				if (dwbh == 1)
				{
					result = "min";
				}
				else
				{
					if (dwbh == 2)
					{
						result = "h";
					}
					else
					{
						if (dwbh == 3)
						{
							result = "day";
						}
						else
						{
							result = "错误代码";
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Status code 0 is normal and 1 is abnormal; any other code gives 错误代码.
		/// </summary>
		private string ZTZ(byte dwbh)
		{
			string result;
			if (dwbh == 0)
			{
				result = "正常";
			}
			else
			{
				if (dwbh == 1)
				{
					result = "异常";
				}
				else
				{
					result = "错误代码";
				}
			}
			return result;
		}
		/// <summary>
		/// Code 0 means no error.
		/// </summary>
		private string CWDM(byte dwbh)
		{
			string result;
			if (dwbh == 0)
			{
				result = "无错误";
			}
			else
			{
				// Bands are 1–10, 11–20, 21–27 and 28–31. Every other value gives 错误代码.
				if (dwbh > 0 && dwbh <= 10)
				{
					result = "DIF Error";
				}
				else
				{
					if (dwbh >= 11 && dwbh <= 20)
					{
						result = "VIF Error";
					}
					else
					{
						if (dwbh >= 21 && dwbh <= 27)
						{
							result = "DataError";
						}
						else
						{
							if (dwbh >= 28 && dwbh <= 31)
							{
								result = "Other Error";
							}
							else
							{
								result = "错误代码";
							}
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Wired to both text_DQJG and text_ID; it rejects every typed character except digits and
		/// backspace.
		/// </summary>
		private void text_DQJG_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar != '\b' && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}
		/// <summary>
		/// An empty box passes the digit pattern and is skipped. Non-digits or a value outside MinZ
		/// to MaxZ clear the box; for text_ID, "0" and "256" are both cleared. Clearing raises
		/// TextChanged again with empty text, which then passes.
		/// </summary>
		public void CheckTextBox(TextBox txtbox, int MaxZ, int MinZ)
		{
			string pattern = "^[0-9]*$";
			System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(txtbox.Text, pattern);
			if (!match.Success)
			{
				MessageBox.Show(this, "请输入数字!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				txtbox.Clear();
			}
			else
			{
				if (txtbox.Text.Trim() != "")
				{
					if (Convert.ToInt32(txtbox.Text) > MaxZ || Convert.ToInt32(txtbox.Text) < MinZ)
					{
						MessageBox.Show(this, "您输入的地址不在指定区间，请重新输入!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						txtbox.Clear();
					}
				}
			}
		}
		private void text_ID_TextChanged(object sender, EventArgs e)
		{
			this.CheckTextBox(this.text_ID, 255, 1);
		}
		private void but_OpenCOM_MouseEnter(object sender, EventArgs e)
		{
			this.but_OpenCOM.BackColor = System.Drawing.Color.Yellow;
		}
		private void but_OpenCOM_MouseLeave(object sender, EventArgs e)
		{
			this.but_OpenCOM.BackColor = System.Drawing.Color.WhiteSmoke;
		}
		private void but_DuQu_MouseEnter(object sender, EventArgs e)
		{
			this.but_DuQu.BackColor = System.Drawing.Color.Yellow;
		}
		private void but_DuQu_MouseLeave(object sender, EventArgs e)
		{
			this.but_DuQu.BackColor = System.Drawing.Color.WhiteSmoke;
		}
		private void but_DCJCQDZ_MouseEnter(object sender, EventArgs e)
		{
			this.but_DCJCQDZ.BackColor = System.Drawing.Color.Yellow;
		}
		private void but_DCJCQDZ_MouseLeave(object sender, EventArgs e)
		{
			this.but_DCJCQDZ.BackColor = System.Drawing.Color.WhiteSmoke;
		}
		/// <summary>
		/// Opens the raw M-Bus monitor, giving it this form through GetForm.
		/// </summary>
		private void m_Button1_Click(object sender, EventArgs e)
		{
			try
			{
				Form_MBUSJS form_MBUSJS = new Form_MBUSJS();
				form_MBUSJS.GetForm(this);
				if (form_MBUSJS.ShowDialog() == DialogResult.OK)
				{
				}
				form_MBUSJS.Close();
				form_MBUSJS.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		private void m_Button1_MouseEnter(object sender, EventArgs e)
		{
			this.m_Button1.BackColor = System.Drawing.Color.Yellow;
		}
		private void m_Button1_MouseLeave(object sender, EventArgs e)
		{
			this.m_Button1.BackColor = System.Drawing.Color.WhiteSmoke;
		}
		/// <summary>
		/// sendKQ, sendGB and receivedata are public pass-throughs to Form1's SendData_KQ,
		/// SendData_GB and ReceiveData, so they can be called from outside this class.
		/// </summary>
		public void sendKQ()
		{
			this.SendData_KQ();
		}
		public void sendGB()
		{
			this.SendData_GB();
		}
		public byte[] receivedata()
		{
			return this.ReceiveData();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the layout. The column Name values here are the keys that TimeSJ, JieXi and
		/// JieXi_False use in Cells[...]. The defaults set here are an interval of "60", a station
		/// address of "255" and a 200 ms interval for timer1.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(M_busToModbusPeiZhi.Form_CeShi));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.lab_ShiJian = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dqzt = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ybdz = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ybtype = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.hw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.wc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ssll = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sslldw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ssrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ssrldw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ljll = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ljlldw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ljrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ljrldw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ljlengl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ljlengldw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.jsrrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.jsrrldw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cwm = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ljsl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ljsldw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ljql = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ljqldw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gzsj = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gzsjdw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mztz = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.m_Button1 = new M_Button();
			this.but_DCJCQDZ = new M_Button();
			this.label1 = new System.Windows.Forms.Label();
			this.but_DuQu = new M_Button();
			this.text_DQJG = new System.Windows.Forms.TextBox();
			this.com_DQFS = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.but_OpenCOM = new M_Button();
			this.com_COM = new System.Windows.Forms.ComboBox();
			this.text_ID = new System.Windows.Forms.TextBox();
			this.com_JYW = new System.Windows.Forms.ComboBox();
			this.com_BTL = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataGridView1).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			this.timer1.Interval = 200;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.groupBox5.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.groupBox5.Controls.Add(this.progressBar1);
			this.groupBox5.Location = new System.Drawing.Point(13, 522);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(602, 55);
			this.groupBox5.TabIndex = 8;
			this.groupBox5.TabStop = false;
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressBar1.Location = new System.Drawing.Point(3, 17);
			this.progressBar1.Margin = new System.Windows.Forms.Padding(2);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(596, 35);
			this.progressBar1.TabIndex = 4;
			this.groupBox4.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.groupBox4.Controls.Add(this.lab_ShiJian);
			this.groupBox4.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.groupBox4.ForeColor = System.Drawing.Color.Red;
			this.groupBox4.Location = new System.Drawing.Point(620, 1);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(272, 59);
			this.groupBox4.TabIndex = 7;
			this.groupBox4.TabStop = false;
			this.lab_ShiJian.AutoSize = true;
			this.lab_ShiJian.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.lab_ShiJian.Location = new System.Drawing.Point(22, 25);
			this.lab_ShiJian.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lab_ShiJian.Name = "lab_ShiJian";
			this.lab_ShiJian.Size = new System.Drawing.Size(65, 19);
			this.lab_ShiJian.TabIndex = 5;
			this.lab_ShiJian.Text = "读取时间";
			this.groupBox3.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.groupBox3.Controls.Add(this.dataGridView1);
			this.groupBox3.Location = new System.Drawing.Point(12, 2);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(603, 522);
			this.groupBox3.TabIndex = 6;
			this.groupBox3.TabStop = false;
			this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new DataGridViewColumn[]
			{
				this.id,
				this.dqzt,
				this.ybdz,
				this.ybtype,
				this.gw,
				this.hw,
				this.wc,
				this.ssll,
				this.sslldw,
				this.ssrl,
				this.ssrldw,
				this.ljll,
				this.ljlldw,
				this.ljrl,
				this.ljrldw,
				this.ljlengl,
				this.ljlengldw,
				this.jsrrl,
				this.jsrrldw,
				this.cwm,
				this.ljsl,
				this.ljsldw,
				this.ljql,
				this.ljqldw,
				this.gzsj,
				this.gzsjdw,
				this.mztz
			});
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(3, 17);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.Size = new System.Drawing.Size(597, 502);
			this.dataGridView1.TabIndex = 5;
			this.id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.id.HeaderText = "编号";
			this.id.Name = "id";
			this.id.ReadOnly = true;
			this.dqzt.HeaderText = "状态";
			this.dqzt.Name = "dqzt";
			this.dqzt.ReadOnly = true;
			this.ybdz.HeaderText = "仪表地址";
			this.ybdz.Name = "ybdz";
			this.ybdz.ReadOnly = true;
			this.ybtype.HeaderText = "仪表类型";
			this.ybtype.Name = "ybtype";
			this.ybtype.ReadOnly = true;
			this.gw.HeaderText = "供温(℃)";
			this.gw.Name = "gw";
			this.gw.ReadOnly = true;
			this.hw.HeaderText = "回温(℃)";
			this.hw.Name = "hw";
			this.hw.ReadOnly = true;
			this.wc.HeaderText = "温差(℃)";
			this.wc.Name = "wc";
			this.wc.ReadOnly = true;
			this.ssll.HeaderText = "瞬时流量";
			this.ssll.Name = "ssll";
			this.ssll.ReadOnly = true;
			this.sslldw.HeaderText = "瞬时流量单位";
			this.sslldw.Name = "sslldw";
			this.sslldw.ReadOnly = true;
			this.sslldw.Width = 150;
			this.ssrl.HeaderText = "瞬时热量";
			this.ssrl.Name = "ssrl";
			this.ssrl.ReadOnly = true;
			this.ssrldw.HeaderText = "瞬时热量单位";
			this.ssrldw.Name = "ssrldw";
			this.ssrldw.ReadOnly = true;
			this.ssrldw.Width = 150;
			this.ljll.HeaderText = "累计流量";
			this.ljll.Name = "ljll";
			this.ljll.ReadOnly = true;
			this.ljlldw.HeaderText = "累计流量单位";
			this.ljlldw.Name = "ljlldw";
			this.ljlldw.ReadOnly = true;
			this.ljlldw.Width = 150;
			this.ljrl.HeaderText = "累计热量";
			this.ljrl.Name = "ljrl";
			this.ljrl.ReadOnly = true;
			this.ljrldw.HeaderText = "累计热量单位";
			this.ljrldw.Name = "ljrldw";
			this.ljrldw.ReadOnly = true;
			this.ljrldw.Width = 150;
			this.ljlengl.HeaderText = "累计冷量";
			this.ljlengl.Name = "ljlengl";
			this.ljlengl.ReadOnly = true;
			this.ljlengldw.HeaderText = "累计冷量单位";
			this.ljlengldw.Name = "ljlengldw";
			this.ljlengldw.ReadOnly = true;
			this.ljlengldw.Width = 150;
			this.jsrrl.HeaderText = "结算热量";
			this.jsrrl.Name = "jsrrl";
			this.jsrrl.ReadOnly = true;
			this.jsrrldw.HeaderText = "结算热量单位";
			this.jsrrldw.Name = "jsrrldw";
			this.jsrrldw.ReadOnly = true;
			this.jsrrldw.Width = 150;
			this.cwm.HeaderText = "错误代码";
			this.cwm.Name = "cwm";
			this.cwm.ReadOnly = true;
			this.ljsl.HeaderText = "累计水量";
			this.ljsl.Name = "ljsl";
			this.ljsl.ReadOnly = true;
			this.ljsldw.HeaderText = "累计水量单位";
			this.ljsldw.Name = "ljsldw";
			this.ljsldw.ReadOnly = true;
			this.ljsldw.Width = 150;
			this.ljql.HeaderText = "累计气量";
			this.ljql.Name = "ljql";
			this.ljql.ReadOnly = true;
			this.ljqldw.HeaderText = "累计气量单位";
			this.ljqldw.Name = "ljqldw";
			this.ljqldw.ReadOnly = true;
			this.ljqldw.Width = 150;
			this.gzsj.HeaderText = "累计工作时间";
			this.gzsj.Name = "gzsj";
			this.gzsj.ReadOnly = true;
			this.gzsj.Width = 150;
			this.gzsjdw.HeaderText = "累计工作时间单位";
			this.gzsjdw.Name = "gzsjdw";
			this.gzsjdw.ReadOnly = true;
			this.gzsjdw.Width = 150;
			this.mztz.HeaderText = "状态字";
			this.mztz.Name = "mztz";
			this.mztz.ReadOnly = true;
			this.groupBox2.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
			this.groupBox2.Controls.Add(this.m_Button1);
			this.groupBox2.Controls.Add(this.but_DCJCQDZ);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.but_DuQu);
			this.groupBox2.Controls.Add(this.text_DQJG);
			this.groupBox2.Controls.Add(this.com_DQFS);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.groupBox2.Location = new System.Drawing.Point(620, 276);
			this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox2.Size = new System.Drawing.Size(271, 301);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Step 2";
			this.m_Button1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_Button1.Enabled = false;
			this.m_Button1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(152, 152, 152);
			this.m_Button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_Button1.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.m_Button1.Location = new System.Drawing.Point(25, 211);
			this.m_Button1.Margin = new System.Windows.Forms.Padding(2);
			this.m_Button1.Name = "m_Button1";
			this.m_Button1.Size = new System.Drawing.Size(224, 40);
			this.m_Button1.TabIndex = 11;
			this.m_Button1.Text = "M-BUS总线(原始数据监视)";
			this.m_Button1.UseVisualStyleBackColor = true;
			this.m_Button1.Click += new System.EventHandler(this.m_Button1_Click);
			this.m_Button1.MouseEnter += new System.EventHandler(this.m_Button1_MouseEnter);
			this.m_Button1.MouseLeave += new System.EventHandler(this.m_Button1_MouseLeave);
			this.but_DCJCQDZ.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.but_DCJCQDZ.Cursor = System.Windows.Forms.Cursors.Hand;
			this.but_DCJCQDZ.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(152, 152, 152);
			this.but_DCJCQDZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.but_DCJCQDZ.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.but_DCJCQDZ.Location = new System.Drawing.Point(25, 165);
			this.but_DCJCQDZ.Margin = new System.Windows.Forms.Padding(2);
			this.but_DCJCQDZ.Name = "but_DCJCQDZ";
			this.but_DCJCQDZ.Size = new System.Drawing.Size(224, 40);
			this.but_DCJCQDZ.TabIndex = 8;
			this.but_DCJCQDZ.Text = "导出寄存器列表";
			this.but_DCJCQDZ.UseVisualStyleBackColor = true;
			this.but_DCJCQDZ.Click += new System.EventHandler(this.but_DCJCQDZ_Click);
			this.but_DCJCQDZ.MouseEnter += new System.EventHandler(this.but_DCJCQDZ_MouseEnter);
			this.but_DCJCQDZ.MouseLeave += new System.EventHandler(this.but_DCJCQDZ_MouseLeave);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(44, 137);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(194, 20);
			this.label1.TabIndex = 9;
			this.label1.Tag = "";
			this.label1.Text = "Protocol Addresses (Base 0)";
			this.but_DuQu.Cursor = System.Windows.Forms.Cursors.Hand;
			this.but_DuQu.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(152, 152, 152);
			this.but_DuQu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.but_DuQu.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.but_DuQu.Location = new System.Drawing.Point(128, 98);
			this.but_DuQu.Margin = new System.Windows.Forms.Padding(2);
			this.but_DuQu.Name = "but_DuQu";
			this.but_DuQu.Size = new System.Drawing.Size(120, 30);
			this.but_DuQu.TabIndex = 7;
			this.but_DuQu.Text = "读取数据";
			this.but_DuQu.UseVisualStyleBackColor = true;
			this.but_DuQu.Click += new System.EventHandler(this.but_DuQu_Click);
			this.but_DuQu.MouseEnter += new System.EventHandler(this.but_DuQu_MouseEnter);
			this.but_DuQu.MouseLeave += new System.EventHandler(this.but_DuQu_MouseLeave);
			this.text_DQJG.Enabled = false;
			this.text_DQJG.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.text_DQJG.Location = new System.Drawing.Point(128, 60);
			this.text_DQJG.Margin = new System.Windows.Forms.Padding(2);
			this.text_DQJG.MaxLength = 5;
			this.text_DQJG.Name = "text_DQJG";
			this.text_DQJG.Size = new System.Drawing.Size(95, 26);
			this.text_DQJG.TabIndex = 6;
			this.text_DQJG.Text = "60";
			this.text_DQJG.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_DQJG_KeyPress);
			this.com_DQFS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.com_DQFS.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.com_DQFS.FormattingEnabled = true;
			this.com_DQFS.ItemHeight = 20;
			this.com_DQFS.Location = new System.Drawing.Point(128, 21);
			this.com_DQFS.Margin = new System.Windows.Forms.Padding(2);
			this.com_DQFS.Name = "com_DQFS";
			this.com_DQFS.Size = new System.Drawing.Size(120, 28);
			this.com_DQFS.TabIndex = 5;
			this.com_DQFS.SelectedIndexChanged += new System.EventHandler(this.com_DQFS_SelectedIndexChanged);
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("宋体", 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label5.Location = new System.Drawing.Point(229, 65);
			this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(22, 15);
			this.label5.TabIndex = 0;
			this.label5.Text = "秒";
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("微软雅黑", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label7.Location = new System.Drawing.Point(22, 65);
			this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(87, 19);
			this.label7.TabIndex = 0;
			this.label7.Text = "数据读取间隔";
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("微软雅黑", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label8.Location = new System.Drawing.Point(22, 26);
			this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(87, 19);
			this.label8.TabIndex = 0;
			this.label8.Text = "数据读取方式";
			this.groupBox1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Controls.Add(this.but_OpenCOM);
			this.groupBox1.Controls.Add(this.com_COM);
			this.groupBox1.Controls.Add(this.text_ID);
			this.groupBox1.Controls.Add(this.com_JYW);
			this.groupBox1.Controls.Add(this.com_BTL);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.groupBox1.Location = new System.Drawing.Point(620, 63);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox1.Size = new System.Drawing.Size(271, 213);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Step 1";
			this.pictureBox1.Image = global::M_busToModbusPeiZhi.Properties.Resources.but_ShuaXin1;
			this.pictureBox1.Location = new System.Drawing.Point(223, 135);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(2);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(25, 25);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 11;
			this.pictureBox1.TabStop = false;
			this.but_OpenCOM.Cursor = System.Windows.Forms.Cursors.Hand;
			this.but_OpenCOM.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(152, 152, 152);
			this.but_OpenCOM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.but_OpenCOM.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.but_OpenCOM.Location = new System.Drawing.Point(25, 170);
			this.but_OpenCOM.Margin = new System.Windows.Forms.Padding(2);
			this.but_OpenCOM.Name = "but_OpenCOM";
			this.but_OpenCOM.Size = new System.Drawing.Size(224, 30);
			this.but_OpenCOM.TabIndex = 4;
			this.but_OpenCOM.Text = "打开串口";
			this.but_OpenCOM.UseVisualStyleBackColor = true;
			this.but_OpenCOM.Click += new System.EventHandler(this.but_OpenCOM_Click);
			this.but_OpenCOM.MouseEnter += new System.EventHandler(this.but_OpenCOM_MouseEnter);
			this.but_OpenCOM.MouseLeave += new System.EventHandler(this.but_OpenCOM_MouseLeave);
			this.com_COM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.com_COM.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.com_COM.FormattingEnabled = true;
			this.com_COM.ItemHeight = 20;
			this.com_COM.Location = new System.Drawing.Point(128, 134);
			this.com_COM.Margin = new System.Windows.Forms.Padding(2);
			this.com_COM.Name = "com_COM";
			this.com_COM.Size = new System.Drawing.Size(90, 28);
			this.com_COM.TabIndex = 3;
			this.text_ID.Enabled = false;
			this.text_ID.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.text_ID.Location = new System.Drawing.Point(128, 96);
			this.text_ID.Margin = new System.Windows.Forms.Padding(2);
			this.text_ID.MaxLength = 3;
			this.text_ID.Name = "text_ID";
			this.text_ID.Size = new System.Drawing.Size(54, 26);
			this.text_ID.TabIndex = 3;
			this.text_ID.Tag = "";
			this.text_ID.Text = "255";
			this.text_ID.TextChanged += new System.EventHandler(this.text_ID_TextChanged);
			this.text_ID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_DQJG_KeyPress);
			this.com_JYW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.com_JYW.Enabled = false;
			this.com_JYW.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.com_JYW.FormattingEnabled = true;
			this.com_JYW.ItemHeight = 20;
			this.com_JYW.Location = new System.Drawing.Point(128, 56);
			this.com_JYW.Margin = new System.Windows.Forms.Padding(2);
			this.com_JYW.Name = "com_JYW";
			this.com_JYW.Size = new System.Drawing.Size(120, 28);
			this.com_JYW.TabIndex = 2;
			this.com_BTL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.com_BTL.Enabled = false;
			this.com_BTL.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.com_BTL.FormattingEnabled = true;
			this.com_BTL.ItemHeight = 20;
			this.com_BTL.Location = new System.Drawing.Point(128, 18);
			this.com_BTL.Margin = new System.Windows.Forms.Padding(2);
			this.com_BTL.Name = "com_BTL";
			this.com_BTL.Size = new System.Drawing.Size(120, 28);
			this.com_BTL.TabIndex = 1;
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("微软雅黑", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label6.Location = new System.Drawing.Point(22, 139);
			this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(74, 19);
			this.label6.TabIndex = 0;
			this.label6.Text = "选择串口号";
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("微软雅黑", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label10.Location = new System.Drawing.Point(182, 100);
			this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(77, 19);
			this.label10.TabIndex = 0;
			this.label10.Text = "（1~255）";
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("微软雅黑", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label4.Location = new System.Drawing.Point(22, 100);
			this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(86, 19);
			this.label4.TabIndex = 0;
			this.label4.Text = "Modbus站址";
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("微软雅黑", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label3.Location = new System.Drawing.Point(22, 61);
			this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(99, 19);
			this.label3.TabIndex = 0;
			this.label3.Text = "Modbus校验位";
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.label2.Location = new System.Drawing.Point(22, 22);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(99, 19);
			this.label2.TabIndex = 0;
			this.label2.Text = "Modbus波特率";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.BackColor = System.Drawing.SystemColors.ActiveCaption;
			base.ClientSize = new System.Drawing.Size(900, 585);
			base.Controls.Add(this.groupBox5);
			base.Controls.Add(this.groupBox4);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox1);
			base.Cursor = System.Windows.Forms.Cursors.Default;
			base.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Name = "Form_CeShi";
            base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			base.Load += new System.EventHandler(this.Form_CeShi_Load);
			base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_CeShi_FormClosed);
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.dataGridView1).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
		}
	}
}
