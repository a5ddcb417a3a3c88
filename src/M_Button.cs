/*
 * Button subclass whose constructor gives every instance a flat style with a one-pixel gray
 * border.
 */
using System.Windows.Forms;

namespace M_busToModbusPeiZhi
{
    /// <summary>
    /// 继承局部变量公共自定义Button
    /// </summary>
    public class M_Button : Button
    {
        public M_Button()
        {
            this.FlatAppearance.BorderColor = System.Drawing.Color.Lime;
            this.FlatAppearance.BorderSize = 1;
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(152, 152, 152);
            // The FlatAppearance border settings above only take effect while FlatStyle is Flat.
            this.FlatStyle = FlatStyle.Flat;
        }
    }
}
