/*
 * Runs Form1 end to end on Linux: each test opens a pseudo-terminal, types the slave path into
 * comboBox1 and clicks buttons, while reading and writing the master side to act as the serial
 * device. xUnit builds a new instance per test, so the constructor and Dispose give every test its
 * own terminal and form. Sent drains what the form wrote, and Reply writes a device frame and
 * pumps messages until a label shows the expected text. Private handlers and fields are reached by
 * reflection for commands with no visible button and for the reader thread and port.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace UART_TEST.Tests
{
    /// <summary>
    /// Drives the real Form1 as a user does, while the test itself plays the device on the
    /// master side of a pseudo-terminal whose slave path is typed into the COM port box.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Linux open flags; O_NONBLOCK makes read on the master return at once when nothing is
        /// pending instead of blocking the test.
        /// </summary>
        private const int O_RDWR = 0x2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800;

        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        /// <summary>
        /// read and write return ssize_t, hence IntPtr; -1 means no data or failure.
        /// </summary>
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern int close(int fd);

        /// <summary>
        /// ISO-8859-1 maps each byte to one char and back, so control bytes such as 0x01 and 0xFF
        /// travel unchanged.
        /// </summary>
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        private readonly int device;
        private readonly string port;
        private Form1 form;

        public Form1Tests()
        {
            // grantpt and unlockpt must succeed before the slave path from ptsname can be opened
            // by the form.
            device = posix_openpt(O_RDWR | O_NOCTTY | O_NONBLOCK);
            Assert.True(device >= 0 && grantpt(device) == 0 && unlockpt(device) == 0);
            port = Marshal.PtrToStringAnsi(ptsname(device));
        }

        public void Dispose()
        {
            // The form is closed before the master is closed so that its port and reader end
            // first; tests that never call Open leave form null.
            if (form != null)
            {
                form.Close();
                form.Dispose();
            }
            close(device);
        }

        private void Open()
        {
            form = new Form1();
            form.Show();
        }

        /// <summary>
        /// Looks only among the form's direct child controls by Name.
        /// </summary>
        private Control Find(string name)
        {
            return form.Controls[name];
        }

        private object Field(string name)
        {
            // Throws if the private field name does not exist, failing the test.
            return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Handler(string name)
        {
            // Calls a private event handler as a click would, with the form as sender.
            typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        private void Start()
        {
            Find("comboBox1").Text = port;
            ((Button)Find("button1")).PerformClick();
            // "End" on button1 is the sign the session is open.
            Assert.Equal("End", Find("button1").Text);
        }

        private void Click(string button, string text)
        {
            Find("textBox1").Text = text;
            ((Button)Find(button)).PerformClick();
        }

        /// <summary>Returns what the form has written to the line since the last call.</summary>
        private string Sent()
        {
            byte[] buf = new byte[1024];
            // With the non-blocking master, an empty line gives -1 and so ""; at most 1024 bytes
            // are taken per call, which is enough for one command frame.
            long n = (long)read(device, buf, (IntPtr)buf.Length);
            return n > 0 ? Latin1.GetString(buf, 0, (int)n) : "";
        }

        private void Write(string frame)
        {
            byte[] bytes = Latin1.GetBytes(frame);
            write(device, bytes, (IntPtr)bytes.Length);
        }

        /// <summary>Writes the device's frame and pumps the UI until the label shows the text.</summary>
        private void Reply(string frame, string label, string text)
        {
            // Clearing first keeps an earlier identical text from ending the wait at once.
            Find(label).Text = "";
            Write(frame);
            WaitFor(() => Find(label).Text == text);
            Assert.Equal(text, Find(label).Text);
        }

        private static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls up to five seconds, pumping messages so the form can update its labels; on
            // timeout it returns quietly and the caller's assert reports the failure.
            while (!done() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void MainOpensTheMainWindow()
        {
            // Main runs on a thread of its own, whose message queue no earlier test has used.
            Form shown = null;
            Thread main = new Thread(() =>
            {
                // Idle fires on this thread once Main's message loop is running; closing the first
                // open form ends that loop so Join can return.
                Application.Idle += (sender, e) =>
                {
                    if (shown == null && Application.OpenForms.Count > 0)
                    {
                        shown = Application.OpenForms[0];
                        shown.Close();
                    }
                };
                typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
            });
            // Windows Forms needs a single-threaded apartment.
            main.SetApartmentState(ApartmentState.STA);
            main.Start();
            Assert.True(main.Join(10000));
            Assert.IsType<Form1>(shown);
        }

        [Fact]
        public void OpeningThePortListRebuildsItFromTheSystem()
        {
            Open();
            ComboBox box = (ComboBox)Find("comboBox1");
            box.Items.Add("stale");
            // Dropping the list down must replace all items, including "stale", with the system's
            // port names in the same order.
            box.DroppedDown = true;
            Assert.Equal(SerialPort.GetPortNames(), box.Items.Cast<string>().ToArray());
        }

        [Fact]
        public void StartEndAndStartAgainKeepOneReader()
        {
            Open();
            ((Button)Find("button1")).PerformClick();
            Assert.Equal("START", Find("button1").Text);

            // An unterminated fragment is left on the line before the port opens; the first reply
            // must still show "one".
            Write("GHR12,sta");
            Start();
            Thread first = (Thread)Field("uart_Thread");
            Reply("GHR12,one\r", "label4", "one");
            ((Button)Find("button1")).PerformClick();
            Assert.Equal("START", Find("button1").Text);
            // After End the first reader thread has to finish.
            Assert.True(first.Join(5000));

            Start();
            Reply("GHR12,two\r", "label4", "two");
            Assert.True(((Thread)Field("uart_Thread")).IsAlive);
        }

        [Fact]
        public void SetUrlOpensTheSessionAndShowsTheStatus()
        {
            Open();
            Find("comboBox1").Text = port;
            // SetURL opens the session itself when the port is not yet started, then writes code
            // 02 with the text.
            Click("SetURL", "http://a");
            Assert.Equal("End", Find("button1").Text);
            Assert.Equal("GHC02,http://a\r", Sent());
            Reply("GHR02,00\r", "label11", "URLSet Success");

            Click("SetURL_2", "http://b");
            Assert.Equal("GHC00,http://b\r", Sent());
            // A nonzero status is shown as "Error" followed by its two characters, here 05.
            Reply("GHR00,05\r", "label11", "URLSet Error05");
        }

        [Fact]
        public void GetUrlShowsTheDataOrNoData()
        {
            Open();
            Find("comboBox1").Text = port;
            Click("GetURL", "");
            Assert.Equal("End", Find("button1").Text);
            Assert.Equal("GHC12\r", Sent());
            // The 0x01 byte is dropped from the shown payload.
            Reply("GHR12,ht\u0001tp\r", "label4", "http");

            Click("GetURL_2", "");
            Assert.Equal("GHC10,\r", Sent());
            // An empty payload shows "No Data" instead of a blank.
            Reply("GHR10,\r", "label4", "No Data");
        }

        [Fact]
        public void CardIdmIsShown()
        {
            Open();
            Start();
            // A GHI frame carries the card IDm into label7 and sets label11.
            Reply("GHI01,0123456789ABCDEF\r", "label7", "0123456789ABCDEF");
            Assert.Equal("IDm Info", Find("label11").Text);
        }

        [Fact]
        public void HiddenCommandsWriteTheirFramesAndShowTheAnswers()
        {
            Open();
            // Each case is handler, input, expected frame; "" means the input is rejected and
            // nothing is written, as with a three-character key, a two-character mode or a
            // five-character password.
            string[][] cases =
            {
                new[] { "SetID_Click", "ab12", "GHC01,ab12\r" },
                new[] { "SetEnc_Click", "abcd", "GHC98,abcd\r" },
                new[] { "SetEnc_Click", "abc", "" },
                new[] { "SetMode_Click", "1", "GHC99,1\r" },
                new[] { "SetMode_Click", "12", "" },
                new[] { "SetPassWord_Click", "pass", "GHC97,pass\r" },
                new[] { "SetPassWord_Click", "passw", "" },
                new[] { "GetID_Click", "", "GHC11,\r" },
                new[] { "GetMode_Click", "", "GHC89\r" },
                new[] { "GetEnc_Click", "", "GHC88,\r" },
                new[] { "GetPassWord_Click", "", "GHC87\r" },
                new[] { "GetVersion_Click", "", "GHC86\r" },
            };
            // With no session, each frame is not written and the port's error is shown instead.
            // Mono shows a message box as a form nested in MessageBox; each one is closed when idle.
            // DoEvents first takes the quit that an earlier test's Application.Exit left pending,
            // which would otherwise end the first box's loop before it shows.
            int boxes = 0;
            EventHandler close = (sender, e) =>
            {
                // Message boxes are found by their form type being nested in MessageBox.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToArray())
                {
                    boxes++;
                    box.Close();
                }
            };
            Application.DoEvents();
            Application.Idle += close;
            foreach (string[] c in cases)
            {
                Find("textBox1").Text = c[1];
                Handler(c[0]);
            }
            Application.Idle -= close;
            // Nine boxes: only the three rejected inputs show no error.
            Assert.Equal(cases.Count(c => c[2] != ""), boxes);

            Start();
            foreach (string[] c in cases)
            {
                Find("textBox1").Text = c[1];
                Handler(c[0]);
                // Reading after each handler keeps one frame per assert rather than several run
                // together.
                Assert.Equal(c[2], Sent());
            }
            Reply("GHR98,00\r", "label11", "SetEnc Success");
            // A password of four 0xFF bytes is shown as "No PassWord".
            Reply("GHR87,\u00ff\u00ff\u00ff\u00ff\r", "label4", "No PassWord");
        }

        [Fact]
        public void FramingErrorsAreShown()
        {
            Open();
            Start();
            // A ';' instead of ',' or an ending other than '\r' counts as a maker error.
            Reply("GHR02;00\r", "label11", "Maker Error");
            Reply("GHR02,00X", "label11", "Maker Error");
            // 55 is a well-formed but unknown code.
            Reply("GHR55,00\r", "label11", "Command Code Error");
            // A command or status that is not hex must not stop the reader.
            Reply("GHRZ2,00\r", "label11", "Command Code Error");
            // A non-hex status is still shown as received.
            Reply("GHR02,0Z\r", "label11", "URLSet Error0Z");
            Reply("GHIZ1,00\r", "label11", "Command Code Error");
        }

        [Fact]
        public void ClosingTheWindowClosesThePortAndEndsTheReader()
        {
            Open();
            Start();
            Thread reader = (Thread)Field("uart_Thread");
            // Closing the window must close the port and let the reader thread end.
            form.Close();
            Assert.False(((SerialPort)Field("serialPort1")).IsOpen);
            Assert.True(reader.Join(5000));
        }
    }
}
