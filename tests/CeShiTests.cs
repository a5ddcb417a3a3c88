/*
 * Drives the test window Form_CeShi end to end against a simulated gateway on a pseudo-terminal.
 * Each test opens the form and opens the port on the peer's link, then clicks buttons. It then
 * checks the grid, the message-box texts Ui collected and the raw request frames the peer
 * recorded. TwoMeters builds the gateway's register map, Rtu.Gateway answers reads from it, and
 * PtyPeer feeds the replies back to the program. Ui is alive while the form is open, so message
 * boxes and registered child windows are handled, and each test closes the form before the peer
 * and Ui are disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace M_busToModbusPeiZhi.Tests
{
    public class CeShiTests
    {
        /// <summary>Meter 1: heat meter 12345678; meter 2: water meter at primary address 5.</summary>
        static Dictionary<int, int> TwoMeters(int gzms, int sjgs)
        {
            // Header registers 5006, 5012, 5013 and 5018 lie in the 5005–5018 range the first
            // request reads; gzms goes into 5012 and sjgs into 5018, and any register not set
            // reads back as 0.
            var r = new Dictionary<int, int> { { 5006, 1 }, { 5012, gzms }, { 5013, 2 }, { 5018, sjgs } };
            // Meter 1's block starts at register 1; 0x7856 and 0x3412 come out as bytes 78 56 34
            // 12, which the read test expects to see as address 12345678.
            r[1] = 2; r[2] = 4; r[4] = 0x7856; r[5] = 0x3412;
            // Floats are stored in the word order sjgs picks, so both InlineData cases must decode
            // to the same values; e.g. 65.5f is 0x42830000, so registers 10/11 hold 0x0000/0x4283
            // for sjgs 0 and 0x4283/0x0000 for sjgs 1.
            Rtu.Float(r, 10, 65.5f, sjgs);
            Rtu.Float(r, 16, 1.5f, sjgs);
            // Offsets within a 50-register meter block: offset 17 holds the flow unit (3 is
            // expected to show as L/h) and offset 43 the state word (1 is expected to show as 异常).
            r[18] = 3; r[44] = 1;
            // Meter 2's block starts at 51, one block later; 0x0500 reads out as bytes 05 00,
            // which is shown as address 5.
            r[51] = 1; r[52] = 7; r[54] = 0x0500;
            // Register 60 is offset 9 of meter 2, the same offset as meter 1's 65.5 at register
            // 10.
            Rtu.Float(r, 60, -12.25f, sjgs);
            // Offset 33 of meter 2 holds 21, which CWDM maps to DataError.
            r[84] = 21;
            return r;
        }

        static Form_CeShi Open(PtyPeer peer)
        {
            var cs = new Form_CeShi();
            cs.Show();
            Ui.OpenPort(cs, peer);
            return cs;
        }

        /// <summary>
        /// Convert.ToString turns a null cell into an empty string, so an empty cell compares as
        /// "".
        /// </summary>
        static string Cell(Form_CeShi cs, int row, string col)
        {
            return Convert.ToString(Ui.Get<DataGridView>(cs, "dataGridView1").Rows[row].Cells[col].Value);
        }

        [Theory]
        [InlineData(0, 0)]
        [InlineData(1, 1)]
        public void Read_shows_each_meter_of_the_gateway(int gzms, int sjgs)
        {
            using (var peer = new PtyPeer(Rtu.Gateway(TwoMeters(gzms, sjgs))))
            using (var ui = new Ui())
            {
                var cs = Open(peer);
                Ui.Click(cs, "but_DuQu");
                Assert.True(Ui.Until(() => ui.HasMessage("读取结束!"), 30000));
                // Row 0 is meter 1; columns are picked by name, and the expected texts follow from
                // the registers set in TwoMeters.
                Assert.Equal(new[] { "已读取", "12345678", "热量表", "65.5", "1.5", "L/h", "异常" },
                    new[] { "dqzt", "ybdz", "ybtype", "gw", "ssll", "sslldw", "mztz" }.Select(c => Cell(cs, 0, c)));
                Assert.Equal(new[] { "已读取", "5", "水表", "-12.25", "DataError" },
                    new[] { "dqzt", "ybdz", "ybtype", "gw", "cwm" }.Select(c => Cell(cs, 1, c)));
                var sent = peer.Received;
                // First request: station FF, function 03, 14 registers from 5005 (0x138D), which
                // covers every header register TwoMeters sets.
                Assert.Equal(Rtu.WithCrc(0xFF, 3, 0x13, 0x8D, 0, 14), sent[0]);
                // Third request reads meter 2's 50 registers from 51 (0x33, 0x32); gzms 0 must
                // select function 03 and gzms 1 function 04.
                Assert.Equal(Rtu.WithCrc(0xFF, (byte)(gzms == 0 ? 3 : 4), 0, 51, 0, 50), sent[2]);
                cs.Close();
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Repeated_read_waits_the_interval_until_stopped_or_closed(bool closed)
        {
            using (var peer = new PtyPeer(Rtu.Gateway(TwoMeters(0, 0))))
            using (var ui = new Ui())
            {
                var cs = Open(peer);
                // Index 1 of com_DQFS is the mode this test expects to repeat, with 1 typed as the
                // interval.
                Ui.Get<ComboBox>(cs, "com_DQFS").SelectedIndex = 1;
                Ui.Get<TextBox>(cs, "text_DQJG").Text = "1";
                Ui.Click(cs, "but_DuQu");
                // A round is three requests in the first test, so six frames mean that a second
                // round went out after the interval.
                Assert.True(Ui.Until(() => peer.Received.Count >= 6, 8000));
                // A non-empty interval is left as typed.
                Assert.Equal("1", Ui.Get<TextBox>(cs, "text_DQJG").Text);
                if (closed)
                {
                    ((Form)cs).Close();
                    // The close itself must set iftc; the field is checked at once, without
                    // pumping messages.
                    Assert.True(Ui.Get<bool>(cs, "iftc"));
                    return;
                }
                // A second click while repeating stops the reads: the end message and the button
                // text are checked right after the click, with no wait.
                Ui.Click(cs, "but_DuQu");
                Assert.Contains("读取结束!", ui.Messages);
                Assert.Equal("读取数据", Ui.Get<Button>(cs, "but_DuQu").Text);
                cs.Close();
            }
        }

        [Fact]
        public void Empty_interval_takes_the_default_and_a_silent_gateway_gives_no_rows()
        {
            // An answer that is always null never replies, so the read can only end with the
            // program giving up on each request.
            using (var peer = new PtyPeer(f => null))
            using (var ui = new Ui())
            {
                var cs = Open(peer);
                Ui.Get<TextBox>(cs, "text_DQJG").Text = "";
                Ui.Click(cs, "but_DuQu");
                // The empty interval becomes 10 during the click itself, before any message
                // pumping.
                Assert.Equal("10", Ui.Get<TextBox>(cs, "text_DQJG").Text);
                Assert.True(Ui.Until(() => ui.HasMessage("读取结束!"), 30000));
                // Only one row remains, which this test counts as no meter rows.
                Assert.Equal(1, Ui.Get<DataGridView>(cs, "dataGridView1").Rows.Count);
                cs.Close();
            }
        }

        [Fact]
        public void A_line_lost_after_the_header_ends_the_read_with_a_timeout()
        {
            // Declared first so the answer lambda can call HangUp on the peer it belongs to; the
            // lambda runs only on the peer's thread, after construction.
            PtyPeer peer = null;
            var gateway = Rtu.Gateway(TwoMeters(0, 0));
            // Only the header request (low start byte 0x8D, from 5005) is answered; the next
            // request drops the line unanswered.
            using (peer = new PtyPeer(f => { if (f[3] == 0x8D) return gateway(f); peer.HangUp(); return null; }))
            using (var ui = new Ui())
            {
                var cs = Open(peer);
                Ui.Click(cs, "but_DuQu");
                Assert.True(Ui.Until(() => ui.HasMessage("读取结束!"), 30000));
                // Exactly one timeout message followed by the end message, not one timeout per
                // meter.
                Assert.Equal(new[] { "读取超时!", "读取结束!" }, ui.Messages);
                // Meter 1 still gets a row, marked 读取失败, although its registers were never read.
                Assert.Equal("读取失败", Cell(cs, 0, "dqzt"));
                cs.Close();
            }
        }

        [Fact]
        public void Opening_the_port_needs_a_station_address_and_takes_the_parity()
        {
            using (var peer = new PtyPeer(f => null))
            using (var ui = new Ui())
            {
                // The port is opened by hand rather than through OpenPort, because the first click
                // is expected to fail.
                var cs = new Form_CeShi();
                cs.Show();
                Ui.Get<ComboBox>(cs, "com_COM").SelectedItem = peer.Link;
                // With an empty station address, opening is refused: one message, and the button
                // keeps its closed-port text.
                Ui.Get<TextBox>(cs, "text_ID").Text = "";
                Ui.Click(cs, "but_OpenCOM");
                Assert.Equal(new[] { "请输入MODBUS站址!" }, ui.Messages);
                Assert.Equal("打开串口", Ui.Get<Button>(cs, "but_OpenCOM").Text);
                Ui.Get<TextBox>(cs, "text_ID").Text = "1";
                Ui.Get<ComboBox>(cs, "com_JYW").SelectedIndex = 0;
                Ui.Click(cs, "but_OpenCOM");
                var port = Ui.Get<SerialPort>(cs, "serialPort1");
                Assert.True(port.IsOpen);
                // The same button toggles, so a second click closes the port.
                Ui.Click(cs, "but_OpenCOM");
                Assert.False(port.IsOpen);
                // Reopening with com_JYW index 2 must set Parity.Even on the port and show no
                // further messages.
                Ui.Get<ComboBox>(cs, "com_JYW").SelectedIndex = 2;
                Ui.Click(cs, "but_OpenCOM");
                Assert.Empty(ui.Messages.Skip(1));
                Assert.True(port.IsOpen);
                Assert.Equal(Parity.Even, port.Parity);
                cs.Close();
            }
        }

        [Fact]
        public void JieShou_tells_silence_bad_frames_exceptions_and_good_frames_apart()
        {
            using (var peer = new PtyPeer(f => null))
            using (var ui = new Ui())
            {
                var cs = Open(peer);
                // request is passed to every JieShou call; good is a valid reply carrying one
                // register with value 1.
                byte[] request = cs.GetZhiLing_03(0, 1), good = Rtu.WithCrc(0xFF, 3, 2, 0, 1);
                // Writes the bytes to the program's port, then reads them back through JieShou on
                // this thread.
                Func<byte[], byte[]> reply = bytes => { peer.Send(bytes); return cs.JieShou(request); };
                // Silence gives {0}.
                Assert.Equal(new byte[] { 0 }, cs.JieShou(request));
                // A frame with a wrong final CRC byte, a frame cut off before its CRC ends and a
                // cut-off exception frame all give {1}, with no message shown.
                Assert.Equal(new byte[] { 1 }, reply(good.Take(6).Concat(new byte[] { 0 }).ToArray()));
                Assert.Equal(new byte[] { 1 }, reply(good.Take(6).ToArray()));
                Assert.Equal(new byte[] { 1 }, reply(Rtu.WithCrc(0xFF, 0x83, 2).Take(4).ToArray()));
                Assert.Empty(ui.Messages);
                // A complete exception reply (function 0x83, code 2) gives {3, 2} and shows
                // 读取地址出错！.
                Assert.Equal(new byte[] { 3, 2 }, reply(Rtu.WithCrc(0xFF, 0x83, 2)));
                Assert.Contains("读取地址出错！", ui.Messages);
                // A valid frame comes back whole, CRC included.
                Assert.Equal(good, reply(good));
                cs.Close();
            }
        }

        [Fact]
        public void Unit_and_error_code_tables_at_their_band_edges()
        {
            var cs = new Form_CeShi();
            // Call picks methods by the runtime types of its arguments, so v is passed as a byte.
            Func<string, int, object> t = (m, v) => Ui.Call(cs, m, (byte)v);
            // Edges of each CWDM band: 0, 1–10, 11–20, 21–27 and 28–31, with 32 as the first value
            // outside them.
            Assert.Equal(new object[] { "无错误", "DIF Error", "DIF Error", "VIF Error", "VIF Error", "DataError", "DataError", "Other Error", "Other Error", "错误代码" },
                new[] { 0, 1, 10, 11, 20, 21, 27, 28, 31, 32 }.Select(v => t("CWDM", v)));
            // For each unit or state table, the highest value that has a text is checked, then the
            // next value, which falls back to 错误代码.
            Assert.Equal(new object[] { "GAL/h", "错误代码", "GJ/h", "错误代码", "ft3", "错误代码", "MWh", "错误代码", "day", "错误代码", "异常", "错误代码" },
                new object[] { t("SSLL_DW", 5), t("SSLL_DW", 6), t("RL_DW", 5), t("RL_DW", 6), t("LJLL_DW", 3), t("LJLL_DW", 4),
                    t("LJRL_DW", 6), t("LJRL_DW", 7), t("SJ_DW", 3), t("SJ_DW", 4), t("ZTZ", 1), t("ZTZ", 2) });
            cs.Dispose();
        }

        [Fact]
        public void Register_list_of_the_meters_read_is_shown_and_saved()
        {
            // Deleted first, so the file checked later can only come from this run.
            string csv = Path.Combine(Path.GetTempPath(), "jcq.csv");
            File.Delete(csv);
            List<string[]> rows = null;
            using (var peer = new PtyPeer(Rtu.Gateway(TwoMeters(1, 1))))
            using (var ui = new Ui())
            {
                // The save dialog that the export opens is answered with this path.
                ui.FileToChoose = csv;
                // Runs when the register-list window appears: copies every grid row as strings,
                // exports, then closes the window.
                ui.On<Form_BCSJDZ>(f =>
                {
                    rows = Ui.Get<DataGridView>(f, "dataGridView1").Rows.Cast<DataGridViewRow>()
                        .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToList();
                    Ui.Click(f, "but_DaoChu");
                    Ui.Click(f, "but_GuanBi");
                });
                var cs = Open(peer);
                Ui.Click(cs, "but_DuQu");
                Assert.True(Ui.Until(() => ui.HasMessage("读取结束!"), 30000));
                // Opens the register list for the meters just read; gzms 1 and sjgs 1 show up in
                // its rows as 04 and float inverse.
                Ui.Click(cs, "but_DCJCQDZ");
                Assert.Contains("导出成功!", ui.Messages);
                cs.Close();
            }
            // 48 rows in all for the two meters; rows is set only if the handler ran.
            Assert.Equal(48, rows.Count);
            // Register numbers match TwoMeters: meter 2's 供温 float at 60 (2 registers), meter 1's
            // flow unit at 18, and meter 2's state word at 94 = 51 + 43.
            Assert.Contains(new[] { "2", "5", "供温(℃)", "60", "2", "float inverse", "04" }, rows);
            Assert.Contains(new[] { "1", "12345678", "瞬时流量单位", "18", "1", "低字节", "04" }, rows);
            Assert.Contains(new[] { "2", "5", "状态字", "94", "1", "低字节", "04" }, rows);
            byte[] saved = File.ReadAllBytes(csv);
            // The saved file starts with the UTF-8 byte-order mark.
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, saved.Take(3));
            var lines = File.ReadAllLines(csv);
            Assert.Equal("表号,仪表地址,名称,寄存器地址,寄存器数量,类型,功能码", lines[0]);
            // After the header, each line is one grid row joined by commas, in grid order.
            Assert.Equal(rows.Select(r => string.Join(",", r)), lines.Skip(1));
        }

        [Fact]
        public void Bus_monitor_switches_the_relay_and_shows_the_raw_bytes()
        {
            string shown = null;
            using (var peer = new PtyPeer(f => null))
            using (var ui = new Ui())
            {
                // When the monitor window opens, the handler starts monitoring and waits for the
                // relay write. It feeds in one raw frame and checks that it is shown in hex, then
                // stops and waits for the second write.
                ui.On<Form_MBUSJS>(f =>
                {
                    Ui.Click(f, "but_JianShi");
                    Assert.True(Ui.Until(() => peer.Received.Count == 1));
                    peer.Send(new byte[] { 0x10, 0x7B, 0x05, 0x80, 0x16 });
                    var box = Ui.Get<TextBox>(f, "text_ShuJu");
                    Assert.True(Ui.Until(() => box.Text.Contains("10 7B 05 80 16")));
                    Ui.Click(f, "but_JianShi");
                    Assert.True(Ui.Until(() => peer.Received.Count == 2));
                    shown = box.Text;
                    f.Close();
                });
                var cs = Open(peer);
                // m_Button1 opens the monitor window, which the handler closes.
                Ui.Click(cs, "m_Button1");
                cs.Close();
                // The two writes use function 9 to register 0x1391 with one register of two bytes:
                // value 1 when monitoring starts and 0 when it stops.
                Assert.Equal(new[] { new byte[] { 0xFF, 9, 0x13, 0x91, 0, 1, 2, 0, 1, 0xD0, 0xD2 }, new byte[] { 0xFF, 9, 0x13, 0x91, 0, 1, 2, 0, 0, 0x11, 0x12 } },
                    peer.Received);
            }
            // The five bytes appear as a single line of text.
            Assert.Single(shown.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
