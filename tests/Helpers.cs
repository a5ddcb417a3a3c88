/*
 * Test plumbing shared by every test class. PtyPeer plays the device at the other end of the
 * serial line, Rtu builds and answers Modbus RTU frames without using the program's code, and Ui
 * handles the program's windows from the UI thread. Tests create the peer, then Ui and the form.
 * They then pump messages with Ui.Until while the peer's thread records frames and answers them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace M_busToModbusPeiZhi.Tests
{
    /// <summary>
    /// The other end of a serial line: a pseudo-terminal linked as /dev/ttyUSBn. Each burst of
    /// bytes the program writes is one frame; Answer's reply (if any) is written back.
    /// </summary>
    sealed class PtyPeer : IDisposable
    {
        /// <summary>
        /// libc calls used to create the pseudo-terminal, move bytes on it and link it into /dev.
        /// </summary>
        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int read(int fd, byte[] buf, int n);
        [DllImport("libc")] static extern int write(int fd, byte[] buf, int n);
        [DllImport("libc")] static extern int poll(int[] fds, int n, int timeout);
        [DllImport("libc")] static extern int symlink(string target, string link);
        [DllImport("libc")] static extern int unlink(string path);

        /// <summary>
        /// The path the program finds in its port list; a symlink to the slave side.
        /// </summary>
        public readonly string Link;
        /// <summary>
        /// Every frame received, in order; locked on itself because Run appends from the peer
        /// thread.
        /// </summary>
        public readonly List<byte[]> Frames = new List<byte[]>();
        readonly Func<byte[], byte[]> answer;
        readonly int slave;
        /// <summary>
        /// Not readonly because HangUp sets it to -1.
        /// </summary>
        int master;
        readonly Thread thread;
        /// <summary>
        /// volatile so that Run sees a stop set by Dispose or HangUp from another thread.
        /// </summary>
        volatile bool stop;

        public PtyPeer(Func<byte[], byte[]> answer, string link = "/dev/ttyUSB7")
        {
            this.answer = answer;
            Link = link;
            // Opens a new pseudo-terminal master, then grants and unlocks it so that its slave
            // device can be opened by name.
            master = posix_openpt(2 | 0x100);
            grantpt(master);
            unlockpt(master);
            string name = Marshal.PtrToStringAnsi(ptsname(master));
            slave = open(name, 2 | 0x100);
            // Any link already at this path is removed first, since symlink does not replace an
            // existing file.
            unlink(link);
            symlink(name, link);
            // A background thread, so a peer that is not disposed cannot keep the test process
            // alive.
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Writes straight to the master, so the bytes reach the program's port as if the device
        /// had sent them.
        /// </summary>
        public void Send(byte[] data) { write(master, data, data.Length); }

        /// <summary>Drops the line as an unplugged adapter does: the program's writes then fail.</summary>
        public void HangUp() { stop = true; close(master); master = -1; }

        /// <summary>
        /// Returns a copy, so callers can iterate while Run keeps appending.
        /// </summary>
        public List<byte[]> Received { get { lock (Frames) return Frames.ToList(); } }

        /// <summary>
        /// Splits the byte stream into frames by silence: bytes are gathered while poll keeps
        /// reporting input, and a 40 ms poll with nothing to read ends the frame, which is recorded
        /// and passed to answer.
        /// </summary>
        void Run()
        {
            var buf = new List<byte>();
            var chunk = new byte[4096];
            while (!stop)
            {
                // Laid out as one struct pollfd: fd, then on a little-endian host the second int
                // packs events = 1 (POLLIN) and revents = 0.
                var fds = new[] { master, 1 };
                if (poll(fds, 1, 40) > 0)
                {
                    int n = read(master, chunk, chunk.Length);
                    if (n > 0) buf.AddRange(chunk.Take(n));
                    // Reads again without the frame check, so a frame is cut only after a full
                    // quiet poll.
                    continue;
                }
                // A quiet poll with nothing buffered just polls again.
                if (buf.Count == 0) continue;
                byte[] frame = buf.ToArray();
                buf.Clear();
                lock (Frames) Frames.Add(frame);
                // answer runs on this thread and may call HangUp; a null reply sends nothing.
                byte[] reply = answer(frame);
                if (reply != null) Send(reply);
            }
        }

        public void Dispose()
        {
            stop = true;
            // Join waits about one poll interval plus any answer in progress, as the loop checks
            // stop every 40 ms.
            thread.Join();
            // The link is removed so the next peer can create it again.
            unlink(Link);
            close(slave);
            close(master);
        }
    }

    /// <summary>Modbus RTU replies worked out independently of the program's own code.</summary>
    static class Rtu
    {
        public static byte[] WithCrc(params byte[] d)
        {
            // CRC-16 as Modbus RTU uses it: start at 0xFFFF, use the reflected polynomial 0xA001
            // and append the low byte first; e.g. 01 03 13 8D 00 0E gives 50 A1, as StartTests
            // expects.
            int c = 0xFFFF;
            foreach (byte b in d)
            {
                c ^= b;
                for (int i = 0; i < 8; i++) c = (c & 1) != 0 ? (c >> 1) ^ 0xA001 : c >> 1;
            }
            return d.Concat(new[] { (byte)c, (byte)(c >> 8) }).ToArray();
        }

        /// <summary>Answers 03/04 reads from regs and echoes 09/16 writes.</summary>
        public static Func<byte[], byte[]> Gateway(Dictionary<int, int> regs)
        {
            return f =>
            {
                if (f[1] == 3 || f[1] == 4)
                {
                    // The start address is big-endian from bytes 2–3; only byte 5, the low byte of
                    // the count, is used.
                    int start = f[2] << 8 | f[3], n = f[5];
                    // Reply: station, function, byte count 2n, then each register high byte first.
                    var data = new List<byte> { f[0], f[1], (byte)(2 * n) };
                    for (int r = start; r < start + n; r++)
                    {
                        // Registers missing from regs read as 0; regs may be null only when no 03
                        // or 04 request arrives, as in the download tests.
                        int v; regs.TryGetValue(r, out v);
                        data.Add((byte)(v >> 8)); data.Add((byte)v);
                    }
                    return WithCrc(data.ToArray());
                }
                // Any other function is echoed as its first six bytes (station, function, start
                // register, count) with a new CRC, the usual write acknowledgement.
                return WithCrc(f.Take(6).ToArray());
            };
        }

        /// <summary>A float in two registers: sjgs 0 low-order register first, 1 high-order first.</summary>
        public static void Float(Dictionary<int, int> regs, int reg, float v, int sjgs)
        {
            // On a little-endian host b[0] is the lowest byte: 65.5f is 0x42830000, so hi = 0x4283
            // and lo = 0x0000.
            byte[] b = BitConverter.GetBytes(v);
            int hi = b[3] << 8 | b[2], lo = b[1] << 8 | b[0];
            regs[reg] = sjgs == 0 ? lo : hi;
            regs[reg + 1] = sjgs == 0 ? hi : lo;
        }
    }

    /// <summary>
    /// Runs the program's windows: closes message boxes (recording their text), answers file
    /// dialogs with FileToChoose, and hands each new window of a type given to On to its handler.
    /// </summary>
    sealed class Ui : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public string FileToChoose;
        /// <summary>
        /// One handler per window type; a second On for the same type replaces the first.
        /// </summary>
        readonly Dictionary<Type, Action<Form>> handlers = new Dictionary<Type, Action<Form>>();
        /// <summary>
        /// Holds the first exception thrown by a handler, and later ones are dropped; Dispose
        /// rethrows it.
        /// </summary>
        Exception failure;
        /// <summary>
        /// Every window already handled, plus those open when Ui was created, which are never
        /// handled.
        /// </summary>
        readonly HashSet<Form> seen;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread only while messages are pumped, whether by
        /// Until or by a modal loop such as a message box's.
        /// </summary>
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        public Ui()
        {
            seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Tick += Tick;
            timer.Start();
        }

        void Tick(object sender, EventArgs e)
        {
            // ToList takes a snapshot, since closing a form changes OpenForms during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Add returns false for a window seen before, so each window is handled once.
                if (!seen.Add(f)) continue;
                string type = f.GetType().Name;
                // A message box is found by its type name; its text is read from a non-public
                // field and the box is closed, which lets the MessageBox call return.
                if (type == "MessageBoxForm")
                {
                    lock (Messages) Messages.Add((string)Get(f, "msgbox_text"));
                    f.Close();
                }
                else if (type == "DialogForm")
                {
                    // For a file dialog, the form's owner field holds the dialog; its file-name
                    // box gets FileToChoose and its open/save button is clicked.
                    object dialog = Get(f, "owner");
                    ((ComboBox)Get(dialog, "fileNameComboBox")).Text = FileToChoose;
                    ((Button)Get(dialog, "openSaveButton")).PerformClick();
                }
                else if (handlers.ContainsKey(f.GetType()))
                {
                    // Run outside the tick: Mono does not fire a timer again while its tick runs.
                    Action<Form> handler = handlers[f.GetType()];
                    f.BeginInvoke((MethodInvoker)(() =>
                    {
                        // A failing handler closes its window, so a call waiting on that window
                        // returns and Dispose can report the failure.
                        try { handler(f); }
                        catch (Exception ex) { failure = failure ?? ex; f.Close(); }
                    }));
                }
            }
        }

        /// <summary>
        /// The cast wrapper lets handlers for any form type share one dictionary.
        /// </summary>
        public void On<T>(Action<T> handler) where T : Form { handlers[typeof(T)] = f => handler((T)f); }

        public bool HasMessage(string text) { lock (Messages) return Messages.Contains(text); }

        /// <summary>Pumps the message loop until cond holds or ms pass.</summary>
        public static bool Until(Func<bool> cond, int ms = 10000)
        {
            var sw = Stopwatch.StartNew();
            // Each pass pumps pending messages, so timer ticks and BeginInvoke calls run, then
            // sleeps 20 ms.
            while (!cond() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // cond is checked once more, so a condition met right at the deadline still counts.
            return cond();
        }

        public static object Get(object o, string name)
        {
            // Walks up the base types because GetField does not return private fields declared in
            // a base class; a Form1 field is found this way from a Form_Update.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (fi != null) return fi.GetValue(o);
            }
            // The exception names the object's own type, not the type where the search ended.
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static T Get<T>(object o, string name) { return (T)Get(o, name); }

        public static void Click(object form, string button) { Get<Button>(form, button).PerformClick(); }

        /// <summary>Chooses the peer's port in the window's list and opens it.</summary>
        public static void OpenPort(Form form, PtyPeer peer)
        {
            // The link must already be in the form's port list, or the assertion below fails.
            var list = Get<ComboBox>(form, "com_COM");
            list.SelectedItem = peer.Link;
            Assert.Equal(peer.Link, list.SelectedItem);
            Click(form, "but_OpenCOM");
            // The button text changing is the sign that the port opened.
            Assert.Equal("关闭串口", Get<Button>(form, "but_OpenCOM").Text);
        }

        public static object Call(object o, string method, params object[] args)
        {
            // The method is matched on the runtime types of args, so a null argument fails at
            // GetType.
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
        }

        public void Dispose()
        {
            // Stops the timer first so nothing new is handled, then turns any handler exception
            // into a test failure.
            timer.Dispose();
            if (failure != null) throw new Exception("in a dialog", failure);
        }
    }
}
