/*
 * Dialog that fills three labels from the assembly's product name, version and company attribute
 * and closes with OK when its button is clicked.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace M_busToModbusPeiZhi
{
	/// <summary>
	/// 关于：程序名称、版本和厂家，取自程序集的属性。
	/// </summary>
	public class Form_About : Form1
	{
		private Label lab_MingCheng;
		private Label lab_BanBen;
		private Label lab_ChangJia;
		private M_Button but_QD;
		public Form_About()
		{
			this.InitializeComponent();
			this.lab_MingCheng.Text = this.ProductName;
			this.lab_BanBen.Text = "版本：" + this.ProductVersion;
			// Mono's Control.CompanyName does not read this assembly, so the attribute is read directly.
			this.lab_ChangJia.Text = ((AssemblyCompanyAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0]).Company;
		}
		private void but_QD_Click(object sender, EventArgs e)
		{
			// Setting DialogResult on a form shown with ShowDialog closes it and hands that result
			// to the caller.
			this.DialogResult = DialogResult.OK;
		}
		private void InitializeComponent()
		{
			this.lab_MingCheng = new System.Windows.Forms.Label();
			this.lab_BanBen = new System.Windows.Forms.Label();
			this.lab_ChangJia = new System.Windows.Forms.Label();
			this.but_QD = new M_Button();
			base.SuspendLayout();
			this.lab_MingCheng.AutoSize = true;
			this.lab_MingCheng.Font = new System.Drawing.Font("微软雅黑", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.lab_MingCheng.Location = new System.Drawing.Point(20, 20);
			this.lab_MingCheng.Name = "lab_MingCheng";
			this.lab_MingCheng.TabIndex = 0;
			this.lab_BanBen.AutoSize = true;
			this.lab_BanBen.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lab_BanBen.Location = new System.Drawing.Point(20, 60);
			this.lab_BanBen.Name = "lab_BanBen";
			this.lab_BanBen.TabIndex = 1;
			this.lab_ChangJia.AutoSize = true;
			this.lab_ChangJia.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.lab_ChangJia.Location = new System.Drawing.Point(20, 90);
			this.lab_ChangJia.Name = "lab_ChangJia";
			this.lab_ChangJia.TabIndex = 2;
			this.but_QD.Font = new System.Drawing.Font("微软雅黑", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.but_QD.Image = global::M_busToModbusPeiZhi.Properties.Resources.but_qd;
			this.but_QD.Location = new System.Drawing.Point(250, 130);
			this.but_QD.Name = "but_QD";
			this.but_QD.Size = new System.Drawing.Size(90, 29);
			this.but_QD.TabIndex = 3;
			this.but_QD.Text = " 确定";
			this.but_QD.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.but_QD.Click += new System.EventHandler(this.but_QD_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.ClientSize = new System.Drawing.Size(360, 175);
			base.Controls.Add(this.lab_MingCheng);
			base.Controls.Add(this.lab_BanBen);
			base.Controls.Add(this.lab_ChangJia);
			base.Controls.Add(this.but_QD);
			base.Cursor = System.Windows.Forms.Cursors.Default;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Form_About";
			base.Text = "关于";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
