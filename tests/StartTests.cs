/*
 * Checks the start window Main and Form1's frame builders. It covers the start window's buttons
 * and icon and the log label handing the log folder to an explorer.exe found on PATH. It also
 * checks the About box showing values from the assembly's attributes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace M_busToModbusPeiZhi.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_window_shows_its_buttons()
        {
            var main = new Main();
            main.Show();
            Assert.NotNull(main.Icon);
            var texts = main.Controls.Cast<Control>().Select(c => c.Text).ToList();
            // Subset's first argument is the superset, so all six texts must appear among the
            // top-level controls' texts; other controls may carry other texts.
            Assert.Subset(texts.ToHashSet(), new[] { "配置", "测试", "升级", "日志", "关于", "示例仪器厂" }.ToHashSet());
            main.Close();
        }

        [Fact]
        public void Builders_end_in_the_modbus_crc()
        {
            var f = new Form1();
            // Station 1, function 03, start 5005 (0x138D) and 14 registers, followed by the CRC,
            // low byte first.
            Assert.Equal(new byte[] { 0x01, 0x03, 0x13, 0x8D, 0x00, 0x0E, 0x50, 0xA1 }, f.GetZhiLing_03(5005, 14, 1));
            // Function 16 with the default station FF: register 100 (0x0064); four data bytes make
            // two registers and byte count 4, followed by the data and the CRC.
            Assert.Equal(new byte[] { 0xFF, 0x10, 0x00, 0x64, 0x00, 0x02, 0x04, 0x11, 0x22, 0x33, 0x44, 0x72, 0x6A },
                f.GetZhiLing_10(100, new byte[] { 0x11, 0x22, 0x33, 0x44 }));
        }

        [Fact]
        public void Log_label_hands_the_log_folder_to_explorer()
        {
            string bin = Path.Combine(Path.GetTempPath(), "explorer-stub"), record = Path.Combine(bin, "asked");
            Directory.CreateDirectory(bin);
            // A shell script named explorer.exe that writes its first argument into record.
            File.WriteAllText(Path.Combine(bin, "explorer.exe"), "#!/bin/sh\necho \"$1\" > " + record + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "explorer.exe")).WaitForExit();
            // Removed first, so only this run's call can make it appear.
            File.Delete(record);
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepended so this script is found before any other explorer.exe; restored in
            // finally.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (new Ui())
                {
                    var main = new Main();
                    main.Show();
                    // The handler is called directly, with the form as sender.
                    Ui.Call(main, "lab_rz_Click", main, EventArgs.Empty);
                    Assert.True(Ui.Until(() => File.Exists(record), 5000));
                    main.Close();
                }
                string log = Path.Combine(Directory.GetCurrentDirectory(), "Log");
                // The folder is passed as the absolute Log path under the working directory with a
                // trailing slash, and it must exist afterwards.
                Assert.Equal(log + "/", File.ReadAllText(record).Trim());
                Assert.True(Directory.Exists(log));
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
        }

        [Fact]
        public void About_shows_name_version_and_maker_of_the_assembly()
        {
            Assembly asm = typeof(Main).Assembly;
            string[] shown = null;
            using (var ui = new Ui())
            {
                // Reads the three labels when the About box opens, then closes it with its OK
                // button.
                ui.On<Form_About>(f =>
                {
                    shown = new[] { "lab_MingCheng", "lab_BanBen", "lab_ChangJia" }.Select(n => Ui.Get<Label>(f, n).Text).ToArray();
                    Assert.Equal("关于", f.Text);
                    Ui.Click(f, "but_QD");
                });
                var main = new Main();
                main.Show();
                Ui.Call(main, "lab_gy_Click", main, EventArgs.Empty);
                main.Close();
            }
            // The name must equal the product attribute and the version label only has to contain
            // the informational version; the maker is fixed text.
            Assert.Equal(asm.GetCustomAttribute<AssemblyProductAttribute>().Product, shown[0]);
            Assert.Contains(asm.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, shown[1]);
            Assert.Equal("示例仪器厂", shown[2]);
        }
    }
}
