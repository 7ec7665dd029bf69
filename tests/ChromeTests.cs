using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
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
        private static readonly string Url = ConfigurationManager.AppSettings["WhatsAppUrl"];
        private static readonly HttpClient Http = new HttpClient();

        private static void Incoming(object message)
        {
            Http.PostAsync(Url + "incoming", new StringContent(JsonConvert.SerializeObject(message), Encoding.UTF8)).Result.EnsureSuccessStatusCode();
        }

        private static JObject Chat(string name)
        {
            return JArray.Parse(Http.GetStringAsync(Url + "chats").Result).Cast<JObject>().Single(c => (string)c["name"] == name);
        }

        private static string[] Messages(string name)
        {
            return Chat(name)["messages"].Select(m => m["dir"] + " " + m["kind"] + " " + m["text"]).ToArray();
        }

        private static string Check()
        {
            Ui.Pump(1000);
            // StartChrome answers null on the call that opens Chrome, and its driver after that.
            var pass = WhatsAppAutoSendMessage.AutoReplyChecking(WhatsAppAutoSendMessage.StartChrome() ?? WhatsAppAutoSendMessage.StartChrome());
            while (!pass.IsCompleted) Ui.Pump(20);
            Ui.Pump(1000);
            return pass.Result;
        }

        private static long Keyword(string keyword, string type, bool followUp, params string[] texts)
        {
            long id = KeywordRepository.Create(new KeywordModel { keyword = keyword, type = type, is_followup = followUp });
            for (int i = 0; i < texts.Length; i++) Reply(id, MessageModel.MessageType.Text, texts[i], i);
            return id;
        }

        private static void Reply(long keywordId, MessageModel.MessageType type, string text, int ordering)
        {
            MessageRepository.Create(new MessageModel { keyword_id = keywordId, message_type = type.ToString(), message_text = text, ordering = ordering });
        }

        /// <summary>A tenth of a second of silence, for the voice note's player.</summary>
        private static void WriteWav(string path)
        {
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(36 + 800);
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(8000);
                writer.Write(8000);
                writer.Write((short)1);
                writer.Write((short)8);
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write(800);
                writer.Write(Enumerable.Repeat((byte)128, 800).ToArray());
            }
        }

        [Fact]
        public void ExactKeywordInAnotherCaseGetsItsTextAttachmentAndVoiceInOrder()
        {
            long id = Keyword("TT Price List", "", false, "Our prices:\nA 10, B 20");
            Directory.CreateDirectory(VariableClass.AttachmentDirectory);
            File.WriteAllText(VariableClass.AttachmentDirectory + "tt-prices.jpg", "prices");
            Reply(id, MessageModel.MessageType.Attachment, VariableClass.AttachmentDirectory + "tt-prices.jpg", 1);
            Directory.CreateDirectory(VariableClass.AudioDirectory);
            WriteWav(VariableClass.AudioDirectory + "tt-prices.wav");
            Reply(id, MessageModel.MessageType.Audio, VariableClass.AudioDirectory + "tt-prices.wav", 2);
            Reply(id, MessageModel.MessageType.Text, "Thank you", 3);

            Incoming(new { chat = "60120000001", text = "tt price LIST" });
            Assert.Equal("", Check());

            Assert.Equal(new[] { "in text tt price LIST", "out text Our prices:\nA 10, B 20", "out image tt-prices.jpg", "out voice voice note", "out text Thank you" },
                Messages("60120000001"));
        }
    }
}
