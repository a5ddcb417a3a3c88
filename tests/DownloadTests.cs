/*
 * Checks the two download windows, configuration (Form_PeiZhi) and firmware (Form_ShengJi),
 * against a simulated gateway. A file is chosen and written frame by frame, and the recorded
 * frames are checked for CRC, function, start register and payload. A refusing gateway answers the
 * first frame with a Modbus exception, after which nothing more may be sent. The file-list window
 * Form_OpenFile, through which the configuration download picks its file, is also tested on its
 * own.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace M_busToModbusPeiZhi.Tests
{
    public class DownloadTests
    {
        static byte[] File_(int length)
        {
            // Byte i is (7i + 3) mod 256, so a dropped, repeated or reordered chunk changes the
            // result.
            return Enumerable.Range(0, length).Select(i => (byte)(i * 7 + 3)).ToArray();
        }

        /// <summary>The payloads of the write frames, in order, checked against function and register.</summary>
        static byte[] Payloads(PtyPeer peer, byte function)
        {
            var frames = peer.Received;
            for (int i = 0; i < frames.Count; i++)
            {
                // Each frame must end in its own CRC, recomputed by Rtu.
                Assert.Equal(Rtu.WithCrc(frames[i].Take(frames[i].Length - 2).ToArray()), frames[i]);
                // Frame i must go to station FF with the given function and start register i ×
                // 100, high byte first; e.g. frame 1 starts at 00 64.
                Assert.Equal(new byte[] { 0xFF, function, (byte)(i * 100 >> 8), (byte)(i * 100) }, frames[i].Take(4));
            }
            // Byte 6 holds the payload length and the payload follows from byte 7, so joining the
            // payloads rebuilds what the program sent.
            return frames.SelectMany(f => f.Skip(7).Take(f[6])).ToArray();
        }

        static void EmptyPeizhi()
        {
            // Tests share the relative peizhi folder in the working directory, so it is emptied
            // before use.
            Directory.CreateDirectory("peizhi");
            foreach (string f in Directory.GetFiles("peizhi")) File.Delete(f);
        }

        static void Download(Form form, PtyPeer peer, Ui ui, string choose, string write)
        {
            form.Show();
            Ui.OpenPort(form, peer);
            // The write button must stay disabled until a file is chosen.
            Assert.False(Ui.Get<Button>(form, write).Enabled);
            Ui.Click(form, choose);
            // The whole transfer, including its closing message box, finishes inside this click,
            // since the assertions that follow do not wait.
            Ui.Click(form, write);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Configuration_goes_to_the_gateway_frame_by_frame(bool refused)
        {
            EmptyPeizhi();
            byte[] file = File_(301);
            File.WriteAllBytes(Path.Combine("peizhi", "a.khconfig"), file);
            // b.txt has the same bytes but another extension and must not be listed.
            File.WriteAllBytes(Path.Combine("peizhi", "b.txt"), file);
            var gateway = Rtu.Gateway(null);
            // 0x90 is function 16 with the exception bit set, followed by code 4.
            using (var peer = new PtyPeer(f => refused ? Rtu.WithCrc(0xFF, 0x90, 4) : gateway(f)))
            using (var ui = new Ui())
            {
                ui.On<Form_OpenFile>(f =>
                {
                    var list = Ui.Get<ListBox>(f, "list_FileName");
                    // Only the .khconfig file is offered.
                    Assert.Equal(new[] { Path.Combine("peizhi", "a.khconfig") }, list.Items.Cast<string>());
                    list.SelectedIndex = 0;
                    Ui.Click(f, "but_QD");
                });
                var pz = new Form_PeiZhi();
                Download(pz, peer, ui, "but_XuanZe", "but_XieRu");
                if (refused)
                {
                    Assert.Equal(new[] { "型号不符！", "配置失败!" }, ui.Messages);
                    // The refusal stops the download after its first frame.
                    Assert.Single(peer.Received);
                }
                else
                {
                    Assert.Equal(new[] { "配置成功!" }, ui.Messages);
                    // The configuration goes out as the file plus one trailing 0 byte: 302 bytes
                    // for a 301-byte file.
                    Assert.Equal(file.Concat(new byte[] { 0 }), Payloads(peer, 16));
                }
                pz.Close();
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Firmware_goes_to_the_gateway_with_function_9(bool refused)
        {
            string firmware = Path.Combine(Path.GetTempPath(), "firmware.bin");
            byte[] file = File_(3000);
            File.WriteAllBytes(firmware, file);
            var gateway = Rtu.Gateway(null);
            // 0x89 is function 9 with the exception bit set, followed by code 1.
            using (var peer = new PtyPeer(f => refused ? Rtu.WithCrc(0xFF, 0x89, 1) : gateway(f)))
            using (var ui = new Ui())
            {
                // Firmware is chosen through a file dialog, which is answered with this path.
                ui.FileToChoose = firmware;
                var sj = new Form_ShengJi();
                Download(sj, peer, ui, "but_XuanZe", "but_XieRu");
                if (refused)
                {
                    Assert.Equal(new[] { "低于当前版本号！", "升级失败!" }, ui.Messages);
                    Assert.Single(peer.Received);
                }
                else
                {
                    Assert.Equal(new[] { "升级成功!" }, ui.Messages);
                    // Firmware goes out unchanged, with no trailing byte.
                    Assert.Equal(file, Payloads(peer, 9));
                    // The progress bar ends at 3000, the file's length.
                    Assert.Equal(3000, Ui.Get<ProgressBar>(sj, "progressBar1").Value);
                }
                sj.Close();
            }
        }

        [Fact]
        public void File_list_shows_configuration_files_and_follows_a_rename()
        {
            EmptyPeizhi();
            File.WriteAllText(Path.Combine("peizhi", "x.khconfig"), "x");
            File.WriteAllText(Path.Combine("peizhi", "y.bin"), "y");
            using (var ui = new Ui())
            {
                var of = new Form_OpenFile();
                of.Show();
                var list = Ui.Get<ListBox>(of, "list_FileName");
                // Only .khconfig files are listed, so y.bin is left out.
                Assert.Equal(new[] { Path.Combine("peizhi", "x.khconfig") }, list.Items.Cast<string>());
                Ui.Click(of, "but_QD");
                // Confirming with nothing selected only shows this one message.
                Assert.Equal(new[] { "请选择文件!" }, ui.Messages);
                // Mono reports a rename as Deleted and Created; Windows raises Renamed, given here.
                var watcher = Ui.Get<FileSystemWatcher>(of, "fileSystemWatcher1");
                // Stopped so the move below raises no real watcher events and only the direct
                // handler call counts.
                watcher.EnableRaisingEvents = false;
                File.Move(Path.Combine("peizhi", "y.bin"), Path.Combine("peizhi", "y.khconfig"));
                Ui.Call(of, "fileSystemWatcher1_Renamed", watcher, new RenamedEventArgs(WatcherChangeTypes.Renamed, "peizhi", "y.khconfig", "y.bin"));
                // The renamed file now has the listed extension and joins the list.
                Assert.Equal(2, list.Items.Count);
                of.Close();
            }
        }
    }
}
