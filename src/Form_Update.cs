/*
 * A fixed 360×175 window titled 更新, derived from Form1, with maximize and minimize turned off.
 */
namespace M_busToModbusPeiZhi
{
	/// <summary>
	/// 更新：没有更新服务，只是一个空窗口（主窗口的“更新”标签隐藏且不可用）。
	/// </summary>
	public class Form_Update : Form1
	{
		public Form_Update()
		{
			this.InitializeComponent();
		}
		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.ClientSize = new System.Drawing.Size(360, 175);
			base.Cursor = System.Windows.Forms.Cursors.Default;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Form_Update";
			base.Text = "更新";
			base.ResumeLayout(false);
		}
	}
}
