/*
 * Runs the program's auto-reply pass end to end against a chat page served over HTTP. Each test
 * seeds keywords, replies or settings through the repositories, posts incoming messages to the
 * page's server, runs a pass, then reads the server's record of each chat back as "dir kind text"
 * strings. Check reuses or opens the browser driver and keeps the message loop turning until the
 * pass task ends, because the pass needs the UI thread. Some tests read AutoReplyThreading's
 * private licence counter by reflection to see whether the timed loop reached its licence check.
 * All tests share one database and one browser, so each undoes the settings and built-in replies
 * it changes.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenQA.Selenium;
using TordeTec.Databases;
using TordeTec.Forms;
using TordeTec.Libraries;
using TordeTec.Models;
using TordeTec.Repositories;
using Xunit;

namespace TordeTec.Tests
{
    /// <summary>
    /// Real Chromium, driven by the program's own WhatsAppAutoSendMessage against the WhatsApp Web
    /// stand-in, with the message loop pumping as the program's own loop does (text replies are
    /// pasted through the clipboard). These begin behind the licence by calling AutoReplyChecking.
    /// </summary>
    [Collection("Program")]
    public class ChromeTests
    {
        /// <summary>
        /// The helpers append "incoming" and "chats" straight onto this value, and one test
        /// compares it with the browser's address, so it is used exactly as configured.
        /// </summary>
        private static readonly string Url = ConfigurationManager.AppSettings["WhatsAppUrl"];
        /// <summary>
        /// One client serves every helper; each call blocks on Result so the tests stay
        /// synchronous.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient();

        /// <summary>
        /// Serializes an anonymous object such as { chat, text } plus optional flags (new_contact,
        /// picture, group) to JSON. EnsureSuccessStatusCode throws on a non-success answer, so a
        /// rejected post fails the test at once.
        /// </summary>
        private static void Incoming(object message)
        {
            Http.PostAsync(Url + "incoming", new StringContent(JsonConvert.SerializeObject(message), Encoding.UTF8)).Result.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Fetches every chat as a JSON array and picks the one with this name. Single throws when
        /// there is none or more than one, which is why each test uses its own chat name.
        /// </summary>
        private static JObject Chat(string name)
        {
            return JArray.Parse(Http.GetStringAsync(Url + "chats").Result).Cast<JObject>().Single(c => (string)c["name"] == name);
        }

        /// <summary>
        /// Flattens each message to one string, for example "out image tt-prices.jpg", so a whole
        /// conversation compares as a single array.
        /// </summary>
        private static string[] Messages(string name)
        {
            return Chat(name)["messages"].Select(m => m["dir"] + " " + m["kind"] + " " + m["text"]).ToArray();
        }

        /// <summary>
        /// Gives the loop a second before the pass starts. It then waits for the pass task by
        /// pumping in 20 ms steps instead of blocking, because blocking the UI thread would stop
        /// the pass.
        /// </summary>
        private static string Check()
        {
            Ui.Pump(1000);
            // StartChrome answers null on the call that opens Chrome, and its driver after that.
            var pass = WhatsAppAutoSendMessage.AutoReplyChecking(WhatsAppAutoSendMessage.StartChrome() ?? WhatsAppAutoSendMessage.StartChrome());
            while (!pass.IsCompleted) Ui.Pump(20);
            // One more second of pumping before returning, so callers read the chats only after
            // it. Tests compare the pass's string result with "".
            Ui.Pump(1000);
            return pass.Result;
        }

        /// <summary>
        /// Text replies get orderings 0, 1, 2 and so on, in the order given. The id is returned so
        /// callers can add more replies after them, as the first test does with orderings 1 to 3.
        /// </summary>
        private static long Keyword(string keyword, string type, bool followUp, params string[] texts)
        {
            long id = KeywordRepository.Create(new KeywordModel { keyword = keyword, type = type, is_followup = followUp });
            for (int i = 0; i < texts.Length; i++) Reply(id, MessageModel.MessageType.Text, texts[i], i);
            return id;
        }

        /// <summary>
        /// The message type is stored as its enum name, for example "Attachment".
        /// </summary>
        private static void Reply(long keywordId, MessageModel.MessageType type, string text, int ordering)
        {
            MessageRepository.Create(new MessageModel { keyword_id = keywordId, message_type = type.ToString(), message_text = text, ordering = ordering });
        }

        /// <summary>
        /// The string is a fragment appended to the repository's query. Every reply of the keyword
        /// is deleted, not only the ones a test added, so built-in keywords 1 and 2 are left with
        /// no replies.
        /// </summary>
        private static void ClearReplies(long keywordId)
        {
            MessageRepository.Read($"AND keyword_id = {keywordId}").ForEach(m => MessageRepository.Delete(m));
        }

        /// <summary>
        /// The setting is found by its name and its value is overwritten.
        /// </summary>
        private static void Setting(string name, string value)
        {
            SettingRepository.Update(new SettingModel { name = name, value = value });
        }

        /// <summary>
        /// Building MainForm also opens the version notice, which is closed here so it does not sit
        /// in front of later clicks.
        /// </summary>
        private static MainForm ShowMainForm()
        {
            var main = Ui.Show(new MainForm());
            Application.OpenForms.OfType<VersionUpdateForm>().ToList().ForEach(notice => notice.Close());
            return main;
        }

        // Failed licence checks of the auto reply loop, counted by AutoReplyThreading.
        private static readonly FieldInfo FailedLicenceChecks = typeof(AutoReplyThreading).GetField("licenseExpiredMaximumCheck", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>A tenth of a second of silence, for the voice note's player.</summary>
        private static void WriteWav(string path)
        {
            // The header follows the RIFF/WAVE layout; every size in it must agree with the 800
            // data bytes.
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                // RIFF chunk size: the 36 header bytes that follow this field up to the data, plus
                // the 800 data bytes.
                writer.Write(36 + 800);
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                // fmt chunk: 16 bytes long, format 1 (PCM), one channel, 8000 samples a second,
                // 8000 bytes a second and a block of 1, because each 8-bit sample is one byte.
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(8000);
                writer.Write(8000);
                writer.Write((short)1);
                writer.Write((short)8);
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write(800);
                // 128 is the zero level of unsigned 8-bit PCM, and 800 samples at 8000 a second
                // make the tenth of a second.
                writer.Write(Enumerable.Repeat((byte)128, 800).ToArray());
            }
        }

        [Fact]
        public void ExactKeywordInAnotherCaseGetsItsTextAttachmentAndVoiceInOrder()
        {
            // The keyword is stored as "TT Price List" with type "", and the incoming text differs
            // only in case. Its replies are then ordered 0 to 3 as text, attachment, audio and
            // text.
            long id = Keyword("TT Price List", "", false, "Our prices:\nA 10, B 20");
            // Both folders are created first because the test writes its files into them before
            // the program might.
            Directory.CreateDirectory(VariableClass.AttachmentDirectory);
            File.WriteAllText(VariableClass.AttachmentDirectory + "tt-prices.jpg", "prices");
            Reply(id, MessageModel.MessageType.Attachment, VariableClass.AttachmentDirectory + "tt-prices.jpg", 1);
            Directory.CreateDirectory(VariableClass.AudioDirectory);
            WriteWav(VariableClass.AudioDirectory + "tt-prices.wav");
            Reply(id, MessageModel.MessageType.Audio, VariableClass.AudioDirectory + "tt-prices.wav", 2);
            Reply(id, MessageModel.MessageType.Text, "Thank you", 3);

            Incoming(new { chat = "60120000001", text = "tt price LIST" });
            Assert.Equal("", Check());

            // The page reports the jpg as an image and the wav as a voice note, and all four
            // replies must arrive in their ordering.
            Assert.Equal(new[] { "in text tt price LIST", "out text Our prices:\nA 10, B 20", "out image tt-prices.jpg", "out voice voice note", "out text Thank you" },
                Messages("60120000001"));
        }

        [Fact]
        public void ContainKeywordIsFoundInTheLastIncomingBurst()
        {
            Keyword("tt-brochure", "contain", false, "Here is our brochure");
            Incoming(new { chat = "60120000002", text = "hello" });
            // This first pass consumes "hello", so the next pass sees only the two later messages
            // as new.
            Check();
            Incoming(new { chat = "60120000002", text = "do you have a tt-brochure?" });
            Incoming(new { chat = "60120000002", text = "and the prices" });
            // The keyword is in the earlier of two messages that arrived between passes. The reply
            // proves that a "contain" keyword is searched across the whole burst, not only in the
            // newest message.
            Assert.Equal("", Check());

            Assert.Equal(new[] { "in text hello", "in text do you have a tt-brochure?", "in text and the prices", "out text Here is our brochure" }, Messages("60120000002"));
        }

        [Fact]
        public void NewContactGetsTheFirstKeywordsMessages()
        {
            // Keyword 1 is the built-in first keyword. The message carries new_contact, so its
            // reply must go out even though "hi" matches no keyword.
            Reply(1, MessageModel.MessageType.Text, "Welcome to TordeTec", 0);
            try
            {
                Incoming(new { chat = "60120000003", text = "hi", new_contact = true });
                Check();
                Assert.Equal(new[] { "in text hi", "out text Welcome to TordeTec" }, Messages("60120000003"));
            }
            finally
            {
                ClearReplies(1);
            }
        }

        [Fact]
        public void UnmatchedMessagesGetTheUnknownMessagesUntilThePhonesDailyCapIsUsed()
        {
            // Keyword 2 is the built-in unknown keyword. Setting "Unknown sent" to "1" lets each
            // phone get its reply once a day.
            Reply(2, MessageModel.MessageType.Text, "Sorry, we did not get that", 0);
            Setting("Unknown sent", "1");
            try
            {
                Incoming(new { chat = "60120000004", text = "blah" });
                Check();
                Incoming(new { chat = "60120000004", text = "blah again" });
                Check();
                // The second unmatched message gets no reply because the cap of 1 is used up.
                Assert.Equal(new[] { "in text blah", "out text Sorry, we did not get that", "in text blah again" }, Messages("60120000004"));
                var sent = UnknownSentRepository.Read(new SqlQuery().Where("phone", "60120000004")).Single();
                // The phone's row holds today's local date in yyyy-MM-dd form and a count of 1.
                Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd") + " 1", sent.date + " " + sent.count);
            }
            finally
            {
                Setting("Unknown sent", "0");
                ClearReplies(2);
            }
        }

        [Fact]
        public void FollowUpKeywordRecordsEachChatOnceByAvatarPhoneMessagePhoneOrGroupName()
        {
            Keyword("tt-call me", "", true, "We will call you");
            // The table is emptied so that only this test's records are compared.
            FollowUpRepository.Truncate();
            Incoming(new { chat = "60120000005", text = "tt-call me" });
            Check();
            Incoming(new { chat = "60120000005", text = "tt-call me" });
            Incoming(new { chat = "60120000006", text = "tt-call me", picture = false });
            Incoming(new { chat = "TT Family", text = "tt-call me", group = true });
            // The second pass sees a repeat from 60120000005, a chat whose picture flag is false,
            // and a group chat.
            Check();

            // A repeat adds no second record, while a group is recorded as "group-" followed by
            // its name.
            Assert.Equal(new[] { "60120000005", "60120000006", "group-TT Family" }, FollowUpRepository.Read(new SqlQuery()).Select(f => f.phone).OrderBy(p => p));
            // The repeat is still answered, so that chat gets the reply twice.
            Assert.Equal(2, Messages("60120000005").Count(m => m == "out text We will call you"));
            FollowUpRepository.Truncate();
        }

        [Fact]
        public void ChatThatGotNoReplyIsMarkedUnreadWhenTheSettingIsOn()
        {
            Incoming(new { chat = "60120000007", text = "nothing matches this" });
            Check();
            // No keyword matches, so with the setting at its default the chat is left marked
            // unread.
            Assert.True((bool)Chat("60120000007")["marked_unread"]);

            Setting("Mark as unread", "false");
            try
            {
                Incoming(new { chat = "60120000008", text = "nothing matches this either" });
                Check();
                Assert.False((bool)Chat("60120000008")["marked_unread"]);
            }
            finally
            {
                Setting("Mark as unread", "true");
            }
            // The first chat holds only its incoming message, so no reply was sent to it.
            Assert.Single(Messages("60120000007"));
        }

        [Fact]
        public void UnreadCountWithNoBadgeTheSelectorsReadEndsThePassAfterOneWalkOfTheList()
        {
            Ui.Pump(1000);
            var driver = WhatsAppAutoSendMessage.StartChrome() ?? WhatsAppAutoSendMessage.StartChrome();
            // The page no longer draws its chat rows, so the title counts a chat with no badge.
            ((IJavaScriptExecutor)driver).ExecuteScript("renderRow = function () {}; document.querySelectorAll('.badge').forEach(function (b) { b.remove(); });");
            try
            {
                Incoming(new { chat = "60120000010", text = "hello" });
                Ui.Pump(1000);
                Assert.StartsWith("(1)", driver.Title);
                // The timer runs a pass off the UI thread, as here.
                var pass = Task.Run(() => WhatsAppAutoSendMessage.AutoReplyChecking(driver));
                // At most 1000 rounds of 20 ms. If the pass does not end, the assertion below
                // fails instead of the test hanging.
                for (int i = 0; i < 1000 && !pass.IsCompleted; i++) Ui.Pump(20);
                Assert.True(pass.IsCompleted);
                Assert.Equal("", pass.Result);
            }
            finally
            {
                // Reloading restores the page's own renderRow and badges for the tests that
                // follow.
                driver.Navigate().Refresh();
            }
        }

        [Fact]
        public void StartButtonRunsTheLoopWhoseRefusedLicenceSendsNothingAndStopEndsIt()
        {
            Keyword("tt-loop", "", false, "Loop reply");
            Incoming(new { chat = "60120000009", text = "tt-loop" });
            var main = ShowMainForm();
            var button = Ui.Find<Button>(main, "ButtonStartAutoReply");
            // The counter is zeroed so the refused checks of this run can be counted.
            FailedLicenceChecks.SetValue(null, 0);

            Ui.Click(main, "ButtonStartAutoReply");
            Assert.Equal("Stop Auto Reply", button.Text);
            // Seven seconds lets the timer start one or two passes; each is refused at the licence
            // check, which the counter records.
            Ui.Pump(7000);
            Ui.Click(main, "ButtonStartAutoReply");
            Assert.Equal("Start Auto Reply", button.Text);
            // The counter is read right after Stop and compared after six more seconds. An
            // unchanged value shows that no pass ran after the loop was stopped.
            int failed = (int)FailedLicenceChecks.GetValue(null);
            Ui.Pump(6000);
            main.Hide();

            Assert.InRange(failed, 1, 2);
            Assert.Equal(failed, (int)FailedLicenceChecks.GetValue(null));
            Assert.False(VariableClass.IsAutoReplyChecking);
            // Because the licence was refused, the keyword's reply was never sent.
            Assert.Equal(new[] { "in text tt-loop" }, Messages("60120000009"));
        }

        [Fact]
        public void ScheduleWindowThatExcludesNowStopsTheLoopBeforeTheLicenceCheck()
        {
            // Every setting is saved so the finally block can put the schedule and both times
            // back.
            var saved = SettingRepository.Read("");
            var main = ShowMainForm();
            Setting("Schedule time", "true");
            try
            {
                // A same-day window and an overnight one; each holds only a minute before midnight.
                foreach (var window in new[] { new[] { "23:58:00", "23:59:00" }, new[] { "23:59:00", "00:00:00" } })
                {
                    Setting("Start time", window[0]);
                    Setting("End time", window[1]);
                    // The counter is set to 7. It must read 0 after the run, so no check was
                    // counted on top of it while the schedule kept the loop out.
                    FailedLicenceChecks.SetValue(null, 7);
                    Ui.Click(main, "ButtonStartAutoReply");
                    Ui.Pump(6500);
                    Ui.Click(main, "ButtonStartAutoReply");
                    Assert.Equal(0, (int)FailedLicenceChecks.GetValue(null));
                }

                // A start time that can't be read ends each pass before the licence check, and
                // leaves no pass counted as running.
                Setting("Start time", "never");
                // Across both clicks and 16.5 seconds of pumping the counter stays at 7, so an
                // unreadable start time neither resets it nor adds a check.
                FailedLicenceChecks.SetValue(null, 7);
                Ui.Click(main, "ButtonStartAutoReply");
                Ui.Pump(11000);
                // No pass is counted as running, even though each pass ends early.
                Assert.False(VariableClass.IsAutoReplyChecking);
                Ui.Click(main, "ButtonStartAutoReply");
                Ui.Pump(5500);
                Assert.Equal(7, (int)FailedLicenceChecks.GetValue(null));
            }
            finally
            {
                saved.ForEach(s => SettingRepository.Update(s));
                main.Hide();
            }
        }

        [Fact]
        public void ChromeButtonOpensTheWhatsAppStandInWithItsProfileBesideTheProgram()
        {
            // Chrome is closed first, so the button itself has to open a new browser.
            WhatsAppAutoSendMessage.CloseChrome();
            var main = ShowMainForm();
            Ui.Click(main, "ButtonChrome");
            main.Hide();

            Assert.Equal(Url, WhatsAppAutoSendMessage.savedWebDriver.Url);
            Assert.Contains("WhatsApp", WhatsAppAutoSendMessage.savedWebDriver.Title);
            // The browser profile is kept in a "chrome" folder beside the program, and Chrome
            // creates its Default profile inside it.
            Assert.True(Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "chrome/Default"));
        }

        [Fact]
        public void ClosingTheMainWindowQuitsChromeAndEndsTheProgram()
        {
            // Runs the test assembly itself under mono in a process of its own. Its entry point
            // opens the main window, opens Chrome, prints the page title and closes the window.
            var child = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TordeTec.Tests.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = ProgramFixture.WorkFolder
            });
            // ReadToEnd returns only after the child closes its output, so the wait below mostly
            // covers a child that is slow to exit.
            string output = child.StandardOutput.ReadToEnd();
            Assert.True(child.WaitForExit(60000));

            Assert.Contains("WhatsApp", output);
            Assert.Equal(0, child.ExitCode);
            string profile = "user-data-dir=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "chrome");
            // Numeric names under /proc are process ids. Any process whose command line still
            // holds this profile's user-data-dir would mean the browser outlived the program.
            Assert.DoesNotContain(Directory.GetDirectories("/proc").Where(d => char.IsDigit(Path.GetFileName(d)[0])), d =>
            {
                // A process that ends during the scan makes the read throw an IOException, and it
                // counts as no match.
                try { return File.ReadAllText(d + "/cmdline").Contains(profile); }
                catch (IOException) { return false; }
            });
        }
    }
}
