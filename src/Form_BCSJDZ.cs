/*
 * Builds a read-only grid with one row per meter and named value, giving the register address,
 * register count, data type and function code, and can save the grid as a CSV file. The
 * constructor takes the meter count, the meter address strings and two flags: the first picks the
 * float label and the second picks function code 03 or 04. Every meter has a block of 50
 * registers. Each of the 24 names is paired with the offset at the same index in the second array.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace M_busToModbusPeiZhi
{
	/// <summary>
	/// 导出寄存器列表：每块表每个数据的 Modbus 寄存器地址（基址0）。
	/// </summary>
	public class Form_BCSJDZ : Form1
	{
		private DataGridView dataGridView1;
		private DataGridViewTextBoxColumn bh;
		private DataGridViewTextBoxColumn ybdz;
		private DataGridViewTextBoxColumn mc;
		private DataGridViewTextBoxColumn jcqdz;
		private DataGridViewTextBoxColumn jcqsl;
		private DataGridViewTextBoxColumn lx;
		private DataGridViewTextBoxColumn gnm;
		private M_Button but_DaoChu;
		private M_Button but_GuanBi;
		/// <summary>
		/// 测试窗口表格的列名和该数据在每块表50个寄存器中的偏移，与 Form_CeShi.JieXi 的读取位置一致。
		/// 偏移为负表示两个寄存器的浮点数。
		/// </summary>
		private static readonly string[] mingcheng = { "仪表类型", "供温(℃)", "回温(℃)", "温差(℃)", "瞬时流量", "瞬时流量单位",
			"瞬时热量", "瞬时热量单位", "累计流量", "累计流量单位", "累计热量", "累计热量单位", "累计冷量", "累计冷量单位",
			"结算热量", "结算热量单位", "错误代码", "累计水量", "累计水量单位", "累计气量", "累计气量单位",
			"累计工作时间", "累计工作时间单位", "状态字" };
		private static readonly int[] pianyi = { 1, -9, -11, -13, -15, 17, -18, 20, -21, 23, -24, 26, -27, 29,
			-30, 32, 33, -34, 36, -37, 39, -40, 42, 43 };
		public Form_BCSJDZ(int pzl, string[] dz, byte sjgs, byte gzms)
		{
			this.InitializeComponent();
			// Zero gives "float", and any other value gives "float inverse".
			string fuDian = (sjgs == 0) ? "float" : "float inverse";
			string gongNengMa = (gzms == 0) ? "03" : "04";
			// dz needs at least pzl entries, and pzl of zero leaves the grid empty.
			for (int i = 0; i < pzl; i++)
			{
				for (int j = 0; j < mingcheng.Length; j++)
				{
					bool sfFuDian = pianyi[j] < 0;
					// Address is i*50 + 1 + |offset|: the second meter (i = 1) with offset -9
					// gives 50 + 1 + 9 = 60, two registers, float type.
					this.dataGridView1.Rows.Add(i + 1, dz[i], mingcheng[j], i * 50 + 1 + Math.Abs(pianyi[j]),
						sfFuDian ? 2 : 1, sfFuDian ? fuDian : "低字节", gongNengMa);
				}
			}
		}
		private void but_DaoChu_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = "CSV|*.csv";
				if (sfd.ShowDialog(this) == DialogResult.OK)
				{
					StringBuilder sb = new StringBuilder();
					foreach (DataGridViewColumn c in this.dataGridView1.Columns)
					{
						// A comma comes before every column except the first, so the header line
						// has no leading or trailing separator.
						sb.Append(c.Index > 0 ? "," : "").Append(c.HeaderText);
					}
					sb.Append("\r\n");
					foreach (DataGridViewRow r in this.dataGridView1.Rows)
					{
						foreach (DataGridViewCell c in r.Cells)
						{
							// Cell values are written as they are, without quotes.
							sb.Append(c.ColumnIndex > 0 ? "," : "").Append(c.Value);
						}
						sb.Append("\r\n");
					}
					// UTF8Encoding(true) writes a byte order mark ahead of the text.
					File.WriteAllText(sfd.FileName, sb.ToString(), new UTF8Encoding(true));
					MessageBox.Show(this, "导出成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				sfd.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		private void but_GuanBi_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		private void InitializeComponent()
		{
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.bh = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ybdz = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.jcqdz = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.jcqsl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lx = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gnm = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.but_DaoChu = new M_Button();
			this.but_GuanBi = new M_Button();
			((System.ComponentModel.ISupportInitialize)this.dataGridView1).BeginInit();
			base.SuspendLayout();
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.bh, this.ybdz, this.mc, this.jcqdz, this.jcqsl, this.lx, this.gnm });
			this.dataGridView1.Location = new System.Drawing.Point(12, 12);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.Size = new System.Drawing.Size(720, 420);
			this.dataGridView1.TabIndex = 0;
			this.bh.HeaderText = "表号";
			this.bh.Name = "bh";
			this.ybdz.HeaderText = "仪表地址";
			this.ybdz.Name = "ybdz";
			this.mc.HeaderText = "名称";
			this.mc.Name = "mc";
			this.mc.Width = 150;
			this.jcqdz.HeaderText = "寄存器地址";
			this.jcqdz.Name = "jcqdz";
			this.jcqsl.HeaderText = "寄存器数量";
			this.jcqsl.Name = "jcqsl";
			this.lx.HeaderText = "类型";
			this.lx.Name = "lx";
			this.gnm.HeaderText = "功能码";
			this.gnm.Name = "gnm";
			this.but_DaoChu.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.but_DaoChu.Location = new System.Drawing.Point(486, 440);
			this.but_DaoChu.Name = "but_DaoChu";
			this.but_DaoChu.Size = new System.Drawing.Size(120, 30);
			this.but_DaoChu.TabIndex = 1;
			this.but_DaoChu.Text = "导出";
			this.but_DaoChu.Click += new System.EventHandler(this.but_DaoChu_Click);
			this.but_GuanBi.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.but_GuanBi.Location = new System.Drawing.Point(612, 440);
			this.but_GuanBi.Name = "but_GuanBi";
			this.but_GuanBi.Size = new System.Drawing.Size(120, 30);
			this.but_GuanBi.TabIndex = 2;
			this.but_GuanBi.Text = "关闭";
			this.but_GuanBi.Click += new System.EventHandler(this.but_GuanBi_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.ClientSize = new System.Drawing.Size(745, 480);
			base.Controls.Add(this.dataGridView1);
			base.Controls.Add(this.but_DaoChu);
			base.Controls.Add(this.but_GuanBi);
			base.Cursor = System.Windows.Forms.Cursors.Default;
			base.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Form_BCSJDZ";
			base.Text = "导出寄存器列表";
			((System.ComponentModel.ISupportInitialize)this.dataGridView1).EndInit();
			base.ResumeLayout(false);
		}
	}
}
