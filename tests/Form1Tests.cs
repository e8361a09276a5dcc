/*
 * Tests Form1 by reaching its private controls through reflection, then clicking or pressing Enter
 * and reading the chat log. The greeting, blank input and the Bruno answer need no network. The
 * speech synthesizer writes each spoken line to standard output, so capturing the console shows
 * what was spoken and when. The last test starts the ChatApi echo server as a separate process and
 * points the form at it through an environment variable.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Parazit.Tests
{
    public class Form1Tests
    {
        const string BrunoAnswer = "Bruno ist mein Onkel und beste freund von mein Master. der musst auch beschützt werden";

        /// <summary>
        /// Looks up a private instance field of Form1 by its exact name; a misspelled name makes
        /// GetField return null, so GetValue throws.
        /// </summary>
        static T Field<T>(Form1 form, string name) =>
            (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Showing the form raises its Load event and creates the control handles that the clicks
        /// and text changes need.
        /// </summary>
        static Form1 Shown()
        {
            var form = new Form1();
            form.Show();
            return form;
        }

        // Runs the window's messages until done holds, for at most 20 seconds.
        static void PumpUntil(Func<bool> done)
        {
            // On timeout this returns without error; the assertion that follows then reports the
            // failure.
            var waited = Stopwatch.StartNew();
            while (!done() && waited.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void StartGreetsOnceInTheLog()
        {
            using (var form = Shown())
            {
                Assert.Equal("Parazit © Developed by JALNOTRA", form.Text);
                string log = Field<TextBox>(form, "ChatLogTextBox").Text;
                Assert.StartsWith("Parazit: Mein Master?", log);
                Assert.Equal(log.IndexOf("Mein Master?"), log.LastIndexOf("Mein Master?"));
            }
        }

        // Holds each spoken line until Gate is set, as a long reading would.
        class HeldSpeech : StringWriter
        {
            public readonly ManualResetEventSlim Gate = new ManualResetEventSlim();

            public override void WriteLine(string value)
            {
                // Waits at most five seconds, then writes anyway, so a gate that is never set
                // cannot hang the test forever.
                Gate.Wait(TimeSpan.FromSeconds(5));
                base.WriteLine(value);
            }
        }

        [Fact]
        public void SendButtonLogsTrimmedMessageAndSpeaksCannedAnswerWithoutFreezing()
        {
            var spoken = new HeldSpeech();
            var stdout = Console.Out;
            // The synthesizer writes with Console.WriteLine(string), so redirecting the console
            // routes each spoken line through HeldSpeech.
            Console.SetOut(spoken);
            try
            {
                using (var form = Shown())
                {
                    var input = Field<TextBox>(form, "UserInputTextBox");
                    input.Text = "  BRUNO ";
                    Field<Button>(form, "SendButton").PerformClick();

                    string log = Field<TextBox>(form, "ChatLogTextBox").Text;
                    Assert.Contains("You: BRUNO" + Environment.NewLine + "Parazit: " + BrunoAnswer, log);
                    Assert.Equal("", input.Text);
                    // If speech ran on the UI thread, PerformClick would block at the gate for
                    // five seconds and then return with text already written; empty output proves
                    // the click returned first.
                    Assert.Equal("", spoken.ToString());

                    spoken.Gate.Set();
                    PumpUntil(() => spoken.ToString() != "");
                }
            }
            finally
            {
                // Restored in finally so later tests do not write into this captured writer.
                Console.SetOut(stdout);
            }
            // Speak formats the culture name, gender and age before the text, which gives "[speech
            // de-DE Female Adult] " followed by the answer.
            Assert.Contains("[speech de-DE Female Adult] " + BrunoAnswer, spoken.ToString());
        }

        [Fact]
        public void OnlySpacesLogNothing()
        {
            using (var form = Shown())
            {
                var log = Field<TextBox>(form, "ChatLogTextBox");
                string before = log.Text;
                // Three spaces trim to an empty string, so the log must stay exactly as it was
                // before.
                Field<TextBox>(form, "UserInputTextBox").Text = "   ";
                Field<Button>(form, "SendButton").PerformClick();
                Assert.Equal(before, log.Text);
            }
        }

        [Fact]
        public void EnterInTheInputBoxSendsLikeTheButton()
        {
            using (var form = Shown())
            {
                var input = Field<TextBox>(form, "UserInputTextBox");
                input.Text = "Bruno";
                // OnKeyDown is protected, so it is invoked by reflection; it raises the box's
                // KeyDown handlers as a real key press would.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(input, new object[] { new KeyEventArgs(Keys.Enter) });

                Assert.Contains("You: Bruno" + Environment.NewLine + "Parazit: " + BrunoAnswer, Field<TextBox>(form, "ChatLogTextBox").Text);
                Assert.Equal("", input.Text);
            }
        }

        [Fact]
        public void OtherMessagesGetTheModelsFirstChoice()
        {
            int FreePort()
            {
                // Port 0 lets the OS choose a free port, which is read and then released; another
                // process could take it before it is used.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int free = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                return free;
            }
            int port = FreePort();
            var server = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ChatApi.exe")}\" {port}")
                { UseShellExecute = false, RedirectStandardOutput = true });
            var context = SynchronizationContext.Current;
            try
            {
                // Reads the "Listening on" line first, so the listener is running before any
                // request is sent.
                server.StandardOutput.ReadLine();
                // Without a Windows Forms context, work that the form posts back after a request
                // would not be delivered as window messages, and PumpUntil pumps only those.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                using (var form = Shown())
                {
                    var log = Field<TextBox>(form, "ChatLogTextBox");
                    // The right path answers; a wrong path gets an error status, and the free port refuses the request.
                    foreach (var (url, reply) in new[] {
                        ($"http://127.0.0.1:{port}/v1/chat/completions", "Parazit: Echo: Hallo Welt"),
                        ($"http://127.0.0.1:{port}/v1/missing", "Parazit: Fehler: 404"),
                        ($"http://127.0.0.1:{FreePort()}/v1/chat/completions", "Parazit: Fehler: ") })
                    {
                        // Set before each click so that send uses this case's URL; the refused
                        // case checks only the "Fehler: " prefix.
                        Environment.SetEnvironmentVariable("PARAZIT_API_URL", url);
                        // Clearing the log keeps the previous case's reply from satisfying this
                        // case's checks.
                        log.Clear();
                        Field<TextBox>(form, "UserInputTextBox").Text = "Hallo Welt";
                        Field<Button>(form, "SendButton").PerformClick();
                        PumpUntil(() => log.Text.Contains(reply));
                        Assert.Contains("You: Hallo Welt" + Environment.NewLine + reply, log.Text);
                    }
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                Environment.SetEnvironmentVariable("PARAZIT_API_URL", null);
                // Killing the server in finally stops it from outliving the test, even when an
                // assertion fails.
                server.Kill();
            }
        }
    }
}
