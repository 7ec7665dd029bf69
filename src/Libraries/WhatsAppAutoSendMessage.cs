/*
 * Drives one shared Chrome session through Selenium to auto-reply to WhatsApp Web chats from
 * stored keyword rules. StartChrome creates or reuses the static savedWebDriver, and
 * CheckWhatsappIsLoadedAndLogin polls until a known header control appears. AutoReplyChecking
 * scans the open chat and then the chat list for unread conversations, opening each one and
 * passing it to AutoReplyMessageHandle. That method picks a reply set (exact keyword, contained
 * keyword, first contact or unknown) from the repositories and hands the ordered messages to
 * WhatsAppAutoSendSteps. Flags in VariableClass and the isMarkAsUnread field are state shared
 * between these calls, and ForceStopSendMessage can interrupt a send run between messages.
 */
using TordeTec.Databases;
using TordeTec.Models;
using TordeTec.Repositories;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Interactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Keys = OpenQA.Selenium.Keys;

namespace TordeTec.Libraries
{
    public class WhatsAppAutoSendMessage
    {
        /// <summary>
        /// The one browser session shared by every static method here; it is null until StartChrome
        /// launches Chrome and again after CloseChrome or an unreachable-browser reset.
        /// </summary>
        public static IWebDriver savedWebDriver;

        /// <summary>
        /// Reuses savedWebDriver while the browser still answers, or launches a new Chrome when
        /// none is saved; failures end in a message box and a null return.
        /// </summary>
        public static IWebDriver StartChrome()
        {
            try
            {
                ChromeDriverService chromeDriverService = ChromeDriverService.CreateDefaultService();
                // Keeps the chromedriver console window from appearing next to the desktop app.
                chromeDriverService.HideCommandPromptWindow = true;
                if (savedWebDriver == null)
                {
                    ChromeOptions chromeOptions = new ChromeOptions();
                    string localFolder = AppDomain.CurrentDomain.BaseDirectory;
                    // The user-data-dir flag points Chrome at a "chrome" profile folder under the
                    // app's base directory, so cookies and the logged-in session persist between
                    // launches.
                    chromeOptions.AddArguments("user-data-dir=" + localFolder + "chrome");

                    savedWebDriver = new ChromeDriver(chromeDriverService, chromeOptions);
                    // Opens the "WhatsAppUrl" app setting, or the built-in default address when
                    // that key is absent from the configuration.
                    savedWebDriver.Navigate().GoToUrl(System.Configuration.ConfigurationManager.AppSettings["WhatsAppUrl"] ?? "https://web.whatsapp.com");
                    Thread.Sleep(2000);
                }
                else
                {
                    try
                    {
                        // Reading Title is used only as a probe: it throws if the browser behind
                        // the saved driver has gone away.
                        string websiteTitle = savedWebDriver.Title;
                        return savedWebDriver;
                    }
                    catch (Exception exception)
                    {
                        // Only the "chrome not reachable" error clears the saved driver and
                        // retries from scratch; any other exception here falls through without
                        // touching savedWebDriver and the method returns null.
                        if (exception.ToString().Contains("chrome not reachable"))
                        {
                            savedWebDriver = null;
                            Thread.Sleep(1000);
                            // The recursive call takes the launch branch, because savedWebDriver
                            // was just set to null.
                            return StartChrome();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Thread.Sleep(1000);
                MessageBox.Show("Unable to open chrome, please close all application, if still can't, kindly restart your PC. Error message: " + exception.Message.ToString());
            }
            return null;
        }

        /// <summary>
        /// Moves the browser window to the screen origin before a send run; WhatsAppAutoSendSteps
        /// calls this first.
        /// </summary>
        public static void SetChromeActive(IWebDriver driver)
        {
            driver.Manage().Window.Position = new System.Drawing.Point(0, 0);
        }

        /// <summary>
        /// Polls for the header control every 2000 ms against a 300000 ms budget, so up to 150
        /// checks (about five minutes) before giving up and returning false.
        /// </summary>
        public static bool CheckWhatsappIsLoadedAndLogin(IWebDriver driver)
        {
            int totalCheckingTime = 300000;

            try
            {
                while (totalCheckingTime > 0)
                {
                    if (driver.FindElements(By.CssSelector("#side header div:nth-child(2) div span div:nth-child(2) div[role='button']")).Count > 0)
                    {
                        return true;
                    }

                    totalCheckingTime -= 2000;
                    Thread.Sleep(2000);
                }
            }
            catch (Exception exception)
            {
                // A refused connection means the driver process cannot be reached, so the user is
                // asked to launch Chrome; any other error gets the generic restart prompt, and
                // both paths return false.
                if (exception.ToString().Contains("No connection could be made because the target machine actively refused it"))
                {
                    MessageBox.Show("Please launch the Chrome");
                }
                else
                {
                    MessageBox.Show("Error when connecting Chrome, please restart system.");
                }
            }

            return false;
        }

        /// <summary>
        /// Quits the browser and clears the static reference so the next StartChrome launches a
        /// fresh session.
        /// </summary>
        public static void CloseChrome()
        {
            if (savedWebDriver != null)
            {
                savedWebDriver.Quit();
                savedWebDriver = null;
            }
        }

        /// <summary>
        /// Injects a hidden anchor with id "sender" into the side panel header; checking for that
        /// id first means repeated calls add it only once.
        /// </summary>
        public static void AddSenderLink(IWebDriver driver)
        {
            if (driver.FindElements(By.Id("sender")).Count == 0)
            {
                driver.Scripts().ExecuteScript("document.querySelector(\"#side header > div\").innerHTML += '<a href=\"https://api.whatsapp.com/send?phone=\" id=\"sender\" class=\"executor\" style=\"display:none;\">.</a>';");
                Thread.Sleep(1500);
            }
        }
        /// <summary>
        /// Sets the shared flag that WhatsAppAutoSendSteps checks before each message, so a running
        /// send stops at the next message boundary.
        /// </summary>
        public static void ForceStopSendMessage()
        {
            VariableClass.ForceStopSendMessage = true;
        }

        /// <summary>
        /// One polling pass: handles the open chat first, then walks unread chats found in the
        /// list; scrollTime carries the scroll count through recursive calls, and every exit path
        /// clears IsAutoReplyChecking.
        /// </summary>
        public static async Task<string> AutoReplyChecking(IWebDriver driver, int scrollTime = 0)
        {
            try
            {
                VariableClass.IsAutoReplyChecking = true;
                if (driver == null)
                {
                    VariableClass.IsAutoReplyChecking = false;
                    return "";
                }

                // First throws when no "Mark as unread" setting row exists; the outer catch turns
                // that into the error string. The value is reloaded on every pass, so a changed
                // setting takes effect on the next check.
                var isMarkAsUnreadSettings = SettingRepository.Read("AND name = 'Mark as unread'").First();
                isMarkAsUnread = isMarkAsUnreadSettings.value == "true";

                if (driver.FindElements(By.CssSelector(".focusable-list-item")).Count > 0)
                {
                    // replace .message-in to have backward compatibility on old version.
                    var isFirstTimeCheck = true;
                    // When the polite live region is present, the open chat is marked unread first
                    // and isFirstTimeCheck becomes false; AutoReplyMessageHandle then receives
                    // currentChatBox = false and may mark the chat unread again if nothing is
                    // sent.
                    if (driver.FindElements(By.CssSelector("[aria-live='polite']")).Count > 0)
                    {
                        await WhatsAppSetAsUnread(driver);
                        isFirstTimeCheck = false;
                        await Task.Delay(500);
                    }

                    // Only a chat whose last list item carries the message-in class is handled, so
                    // a chat that ends with our own outgoing message is left alone.
                    if (HasClass(driver.FindElement(By.CssSelector(".focusable-list-item:last-child")), "message-in"))
                    {
                        await AutoReplyMessageHandle(driver, isFirstTimeCheck);
                    }
                }

                string websiteTitle = driver.Title;
                // Matches a parenthesised count in the page title, for example "(3) ..." has one
                // match, which the code takes as the signal that unread chats exist.
                Regex r = new Regex(@"\(\d+\)");

                if (r.Matches(websiteTitle).Count > 0)
                {
                    Random rnd = new Random();

                    // main chat
                    var unreadSpans = driver.FindElements(By.CssSelector("span[aria-label*='unread message']"));
                    if (unreadSpans.Count == 0)
                    {
                        // When the first selector finds nothing, the other label variants are
                        // tried in turn; the first non-empty result is used.
                        unreadSpans = driver.FindElements(By.CssSelector("span[aria-label*='条未读信息']"));
                    }

                    if (unreadSpans.Count == 0)
                    {
                        unreadSpans = driver.FindElements(By.CssSelector("span[aria-label*='個未讀訊息']"));
                    }

                    if (unreadSpans.Count == 0)
                    {
                        unreadSpans = driver.FindElements(By.CssSelector("span[aria-label*='mesej belum dibaca']"));
                    }

                    if (unreadSpans.Count > 0)
                    {
                        foreach (IWebElement unreadElement in unreadSpans)
                        {
                            await Task.Delay(rnd.Next(100, 500));
                            // Climbs six parent levels from the unread badge to reach a clickable
                            // element of the chat row, which opens that chat.
                            unreadElement
                            .FindElement(By.XPath(".."))
                            .FindElement(By.XPath(".."))
                            .FindElement(By.XPath(".."))
                            .FindElement(By.XPath(".."))
                            .FindElement(By.XPath(".."))
                            .FindElement(By.XPath(".."))
                            .Click();

                            // The random pause gives the opened chat time to render before its
                            // messages are read.
                            await Task.Delay(rnd.Next(500, 1000));
                            await AutoReplyMessageHandle(driver);
                        }
                    }
                    else
                    {
                        IJavaScriptExecutor js = (IJavaScriptExecutor)driver;
                        // No badge was found, so the chat list pane is scrolled down to bring more
                        // rows into view.
                        js.ExecuteScript("document.getElementById('pane-side').scrollTop += 1000");

                        // Trace: passes with scrollTime 1, 2 and 3 recurse; the fourth increment
                        // gives 4 > 3, resets it to 0, and the pass ends.
                        scrollTime += 1;
                        if (scrollTime > 3)
                        {
                            js.ExecuteScript("document.getElementById('pane-side').scrollTop = 0");
                            scrollTime = 0;
                        }

                        // No unread badge is visible yet, but the title still shows a count. The
                        // list is scrolled 1000px and checked again. After more than 3 scrolls it
                        // returns to the top and the pass ends, so the list is walked in at most
                        // four steps; the next pass starts over.
                        if (scrollTime > 0)
                        {
                            return await AutoReplyChecking(driver, scrollTime);
                        }
                    }
                }

                VariableClass.IsAutoReplyChecking = false;
                return "";
            }
            catch (Exception exception)
            {
                VariableClass.IsAutoReplyChecking = false;
                return "Failed with error " + exception.Message.ToString();
            }
        }

        /// <summary>
        /// Chooses and sends one reply set for the chat now open; currentChatBox = true stops it
        /// from marking the chat unread when nothing was sent.
        /// </summary>
        public static async Task<string> AutoReplyMessageHandle(IWebDriver driver, bool currentChatBox = false)
        {
            try
            {
                //main chat
                if (driver.FindElements(By.CssSelector(".message-out:last-child")).Count > 0)
                {
                    // The newest item is our own outgoing message, so nothing is answered.
                    return "";
                }

                // Get last message. (replace .message-in to have backward compatibility on old version.)
                var lastInMessage = driver.FindElements(By.CssSelector(".message-in")).Last();
                string userPhone = "";

                // Works out a phone key for follow-up and rate-limit records; any error inside
                // leaves userPhone empty (or partly set), and later steps skip phone-based
                // bookkeeping when it is empty.
                try
                {
                    string profileAvatarSrc = driver.FindElement(By.CssSelector("#main img")).GetAttribute("src");
                    // Example: an avatar src holding "u=12 34" gives "12 34"; a value containing
                    // "-" is discarded and userPhone becomes empty.
                    string matchPatternPhoneNumber = @"u=[\d| ]+-?[\d| ]+";
                    Match m = Regex.Match(profileAvatarSrc, matchPatternPhoneNumber, RegexOptions.IgnoreCase);
                    if (m.Success)
                    {
                        userPhone = m.Groups[0].ToString().Replace("u=", "");
                        if (userPhone.Contains("-"))
                        {
                            userPhone = "";
                        }
                    }
                    else if (profileAvatarSrc.Contains("data:image/jpeg;base64"))
                    {
                        string dataID = lastInMessage.GetAttribute("data-id");
                        // Takes the text between the first "_" and the first "@" of data-id; for
                        // example "false_12345@x" gives IndexOf("_") = 5 and IndexOf("@") = 11, so
                        // Substring(6, 5) = "12345".
                        userPhone = dataID.Substring(dataID.IndexOf("_") + 1, dataID.IndexOf("@") - dataID.IndexOf("_") - 1);
                    }
                    else
                    {
                        var profileGroupName = driver.FindElement(By.CssSelector("#main [dir='auto']")).GetAttribute("title");
                        // With neither pattern available, the chat title is used with a "group-"
                        // prefix as the key.
                        userPhone = "group-" + profileGroupName;
                    }
                }
                catch (Exception exception)
                {
                }

                // Only text messages take part in keyword matching; a last message without
                // selectable text goes straight to the unknown-message handler.
                if (lastInMessage.FindElements(By.CssSelector(".selectable-text")).Count > 0)
                {
                    var userRequestContent = lastInMessage.FindElement(By.CssSelector(".selectable-text")).Text;

                    // only exact match for first check
                    var sqlQuery = new SqlQuery();
                    // COLLATE NOCASE is appended so the exact keyword comparison ignores case.
                    sqlQuery.Where("keywords.keyword", userRequestContent)
                        .AdditionalSQL("COLLATE NOCASE");
                    List<KeywordModel> keywordMatchIfExactMatch = KeywordRepository.Read(sqlQuery);

                    if (keywordMatchIfExactMatch.Count > 0)
                    {
                        KeywordModel keywordMatch = keywordMatchIfExactMatch.First();
                        // A follow-up keyword records the phone once; the Read check keeps
                        // duplicate phone rows from being added.
                        if (keywordMatch.is_followup && userPhone != "")
                        {
                            var followupSql = new SqlQuery();
                            followupSql.Where("followUps.phone", userPhone ?? "");
                            if (FollowUpRepository.Read(followupSql).Count == 0)
                            {
                                FollowUpRepository.Add(userPhone);
                            }
                        }

                        // ordering ASC fixes the send order of the keyword's messages.
                        List<MessageModel> messages = MessageRepository.Read($"AND keyword_id = {keywordMatch.id} ORDER BY ordering ASC ");
                        if (messages.Count > 0)
                        {
                            await WhatsAppAutoSendSteps(driver, messages);
                        }

                        // After found match one, return it.
                        return "";
                    }

                    // contain check
                    var sqlQueryForContain = new SqlQuery();
                    // Loads every keyword of type "contain"; they are tested in the order the
                    // repository returns them, and the first match wins.
                    sqlQueryForContain.Where("keywords.type", "contain")
                        .AdditionalSQL("COLLATE NOCASE");
                    List<KeywordModel> containKeywords = KeywordRepository.Read(sqlQueryForContain);

                    if (containKeywords.Count > 0)
                    {
                        var allMessages = driver.FindElements(By.CssSelector("#main .focusable-list-item"));
                        string combineAllIncomingMessage = "";
                        // Collects incoming text newest first, stopping at the first outgoing
                        // message or after 10 items. Example: with 15 items, none outgoing, i runs
                        // 14 down to 5 and breaks at 4; if item 11 is outgoing, only items 14, 13
                        // and 12 are joined.
                        var totalScanMessage = 10;
                        for (int i = allMessages.Count - 1; i >= 0; i--)
                        {
                            var message = allMessages[i];
                            if (message.GetAttribute("class").Contains("message-out") || i < allMessages.Count - totalScanMessage)
                            {
                                break;
                            }

                            if (message.FindElements(By.CssSelector(".selectable-text")).Count > 0)
                            {
                                combineAllIncomingMessage += message.FindElement(By.CssSelector(".selectable-text")).Text + " ";
                            }
                        }

                        foreach (KeywordModel keywordMatch in containKeywords)
                        {
                            // string.Contains is an ordinal, case-sensitive test against the
                            // joined text, unlike the NOCASE exact match above.
                            if (combineAllIncomingMessage.Contains(keywordMatch.keyword))
                            {
                                if (keywordMatch.is_followup && userPhone != "")
                                {
                                    var followupSql = new SqlQuery();
                                    followupSql.Where("followUps.phone", userPhone ?? "");
                                    if (FollowUpRepository.Read(followupSql).Count == 0)
                                    {
                                        FollowUpRepository.Add(userPhone);
                                    }
                                }

                                List<MessageModel> messages = MessageRepository.Read($"AND keyword_id = {keywordMatch.id} ORDER BY ordering ASC ");
                                if (messages.Count > 0)
                                {
                                    await WhatsAppAutoSendSteps(driver, messages);
                                }

                                // After found match one, return it.
                                return "";
                            }
                        }
                    }

                    bool hasClientMessage = false;
                    // A chat showing the lock-small icon and holding no outgoing message is
                    // treated as first contact and gets the first-keyword reply set.
                    int contactUserCheck = driver.FindElements(By.CssSelector("[data-icon='lock-small']")).Count;
                    int hasProviderChatBefore = driver.FindElements(By.CssSelector(".message-out")).Count;
                    if (contactUserCheck > 0 && hasProviderChatBefore == 0)
                    {
                        SqlQuery sqlQueryForFirstKeyword = new SqlQuery();
                        sqlQueryForFirstKeyword.Where("keywords.first_keyword", "1");

                        // First throws if no keyword is flagged first_keyword, which ends in the
                        // outer catch's error string.
                        var firstMessageKeyword = KeywordRepository.Read(sqlQueryForFirstKeyword).First();
                        List<MessageModel> messages = MessageRepository.Read($"AND keyword_id = {firstMessageKeyword.id} ORDER BY ordering ASC ");
                        if (messages.Count > 0)
                        {
                            await WhatsAppAutoSendSteps(driver, messages);
                            hasClientMessage = true;
                        }
                    }
                    else
                    {
                        hasClientMessage = await UnknownMessageHandler(driver, userPhone);
                    }

                    // When no reply went out and this is not the chat that was already open, the
                    // chat is marked unread so it stays visible as unanswered.
                    if (!hasClientMessage && !currentChatBox)
                    {
                        await WhatsAppSetAsUnread(driver);
                    }
                }
                else // Not contain text
                {
                    await UnknownMessageHandler(driver, userPhone);
                }

                return "";
            }
            catch (Exception exception)
            {
                return "Failed with error " + exception.Message.ToString();
            }
        }

        /// <summary>
        /// Loaded from the "Mark as unread" setting at the start of each AutoReplyChecking pass;
        /// when false, WhatsAppSetAsUnread does nothing.
        /// </summary>
        public static bool isMarkAsUnread = true;
        /// <summary>
        /// Sends the unknown-keyword reply set, limited per phone and day by the "Unknown sent"
        /// setting; returns true only when messages were actually sent.
        /// </summary>
        private static async Task<bool> UnknownMessageHandler(IWebDriver driver, string userPhone)
        {
            bool hasSentMessage = false;
            SqlQuery sqlQueryForUnknownKeyword = new SqlQuery();
            sqlQueryForUnknownKeyword.Where("keywords.unknown_keyword", "1");

            // First throws when no keyword is flagged unknown_keyword; callers catch it in their
            // outer handlers.
            var unknownKeyword = KeywordRepository.Read(sqlQueryForUnknownKeyword).First();
            List<MessageModel> messages = MessageRepository.Read($"AND keyword_id = {unknownKeyword.id} ORDER BY ordering ASC ");
            if (messages.Count > 0)
            {
                bool sendUnknownMessage = true;

                // With no phone key there is nothing to count against, so the limit is skipped and
                // the message is always sent.
                if (userPhone != "")
                {
                    //read unknown sent setting
                    int unknownSentSetting = Convert.ToInt32(SettingRepository.Read("AND name = 'Unknown sent'").First().value);
                    // A setting of 0 or less means no daily limit.
                    if (unknownSentSetting > 0)
                    {
                        string dateToday = DateTime.Now.ToString("yyyy-MM-dd");

                        //read to limit unknown msg
                        SqlQuery sqlQueryUnknownSent = new SqlQuery();
                        sqlQueryUnknownSent.Where("date", dateToday)
                            .Where("phone", userPhone);
                        List<UnknownSentModel> unknownSentModels = UnknownSentRepository.Read(sqlQueryUnknownSent);
                        if (unknownSentModels.Count > 0)
                        {
                            UnknownSentModel unknownSentModel = unknownSentModels.First();
                            // Example with the setting at 2: the first reply creates a row with
                            // count 1, the second raises it to 2, and the third sees 2 >= 2 and
                            // sends nothing. The count is stored before sending, so a failed send
                            // still uses up one allowance.
                            if (unknownSentModel.count >= unknownSentSetting)
                            {
                                sendUnknownMessage = false;
                            }
                            else
                            {
                                unknownSentModel.count += 1;
                                UnknownSentRepository.Update(unknownSentModel);
                            }
                        }
                        else
                        {
                            UnknownSentRepository.Create(new UnknownSentModel
                            {
                                date = dateToday,
                                phone = userPhone,
                                count = 1
                            });
                        }
                    }
                }

                if (sendUnknownMessage)
                {
                    await WhatsAppAutoSendSteps(driver, messages);

                    hasSentMessage = true;
                }
            }
            return hasSentMessage;
        }

        /// <summary>
        /// Right-clicks the selected chat row and clicks the last entry of the menu that opens; any
        /// error is ignored, so a missing row or menu just leaves the chat as it was.
        /// </summary>
        private static async Task WhatsAppSetAsUnread(IWebDriver driver)
        {
            if (!isMarkAsUnread)
            {
                return;
            }

            try
            {
                Actions actions = new Actions(driver);
                var targetElement = driver.FindElement(By.CssSelector("[aria-selected='true'][role='row']"));
                actions.ContextClick(targetElement).Perform();
                // The random pause lets the context menu render before its last item is looked up.
                await Task.Delay(new Random().Next(400, 600));
                driver.FindElement(By.CssSelector("div.app-wrapper-web ul li:last-child")).Click();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Sends the given messages in order into the open chat; returns "" on success or a failure
        /// text, which stops the remaining messages.
        /// </summary>
        private static async Task<string> WhatsAppAutoSendSteps(IWebDriver driver, List<MessageModel> messages)
        {
            // Clears any stop request left from earlier, so only a stop raised during this run
            // interrupts it.
            VariableClass.ForceStopSendMessage = false;
            try
            {
                Random rnd = new Random();

                SetChromeActive(driver);
                await Task.Delay(rnd.Next(100, 200));
                // A visible send icon before anything is typed means a preview is already open;
                // the parent of the "x" icon is clicked to dismiss it first.
                if (driver.FindElements(By.CssSelector("span[data-icon='send']")).Count >= 1)
                {
                    driver.FindElement(By.CssSelector("span[data-icon='x']"))
                        .FindElement(By.XPath(".."))
                        .Click();

                    await Task.Delay(rnd.Next(1000, 2000));
                }
                await Task.Delay(rnd.Next(100, 200));

                Actions builder = new Actions(driver);
                foreach (MessageModel message in messages)
                {
                    //check if force break from heavy loads
                    if (VariableClass.ForceStopSendMessage)
                    {
                        VariableClass.ForceStopSendMessage = false;
                        return "Force stopped";
                    }

                    await Task.Delay(100);
                    if (message.message_type == MessageModel.MessageType.Text.ToString())
                    {
                        //click on the text area
                        driver.FindElement(By.CssSelector("#main footer .selectable-text"))
                                .Click();

                        await Task.Delay(rnd.Next(200, 500));

                        builder = new Actions(driver);

                        // Text is pasted through the clipboard rather than typed; the previous
                        // clipboard text is saved and restored after the paste.
                        string content = message.message_text;
                        string clipboardData = string.Empty;
                        try
                        {
                            // Clipboard access needs an STA thread; when it throws here, the
                            // fallback sets the text on a dedicated STA thread and waits for it.
                            clipboardData = Clipboard.GetText();
                            Clipboard.SetText(content);
                        }
                        catch (System.Exception exp)
                        {
                            // happen in rare scenario
                            Thread staThread = new Thread(() => Clipboard.SetText(content));
                            staThread.SetApartmentState(ApartmentState.STA);
                            staThread.Start();
                            staThread.Join();
                            await Task.Delay(rnd.Next(500, 1000));
                        }

                        builder
                            .KeyDown(Keys.Control)
                            .SendKeys("v")
                            .KeyUp(Keys.Control)
                            .Build()
                            .Perform();

                        await Task.Delay(rnd.Next(500, 800));

                        new Actions(driver)
                            .SendKeys(Keys.Enter)
                            .Build()
                            .Perform();

                        // Restoring is skipped when the previous clipboard text was empty or could
                        // not be read, so the reply text then stays on the clipboard.
                        if (!string.IsNullOrEmpty(clipboardData))
                        {
                            Clipboard.SetText(clipboardData);
                        }

                        await Task.Delay(rnd.Next(200, 500));
                    }
                    else if (message.message_type == MessageModel.MessageType.Attachment.ToString())
                    {
                        // Budget for the send button to appear after choosing the file; each wait
                        // takes 1000 to 2000 ms, so roughly 10 to 20 checks.
                        int attachmentTimeOut = 20000;
                        await Task.Delay(500);

                        driver.FindElement(By.CssSelector("span[data-icon='clip']"))
                            .Click();

                        await Task.Delay(rnd.Next(500, 1000));

                        driver.FindElement(By.CssSelector("span[data-icon='attach-image'] + input"))
                            .SendKeys(System.IO.Directory.GetCurrentDirectory() + "/" + message.message_text);

                        await Task.Delay(rnd.Next(1000, 2000));

                        while (driver.FindElements(By.CssSelector("span[data-icon='send']")).Count == 0 && attachmentTimeOut > 0)
                        {
                            int attachmentWaitTime = rnd.Next(1000, 2000);
                            await Task.Delay(attachmentWaitTime);
                            attachmentTimeOut -= attachmentWaitTime;
                        }

                        // The send control never appeared within the budget, so the run ends and
                        // the remaining messages are not sent.
                        if (attachmentTimeOut <= 0)
                        {
                            return "Failed to send attachment";
                        }

                        driver
                            .FindElement(By.CssSelector("span[data-icon='send']"))
                            .FindElement(By.XPath(".."))
                            .Click();

                        await Task.Delay(rnd.Next(500, 1000));
                    }
                    else if (message.message_type == MessageModel.MessageType.Audio.ToString()) // Upload as voice note
                    {
                        // Budget of 120000 ms polled in 500 ms steps, so up to 240 checks while
                        // waiting for the sound load to complete.
                        int attachmentTimeOut = 120000;
                        await Task.Delay(500);

                        driver.FindElement(By.CssSelector("span[data-icon='ptt']"))
                            .FindElement(By.XPath(".."))
                            .Click();

                        await Task.Delay(rnd.Next(500, 1000));

                        var soundPlayer = new SoundPlayer();
                        soundPlayer.SoundLocation = System.IO.Directory.GetCurrentDirectory() + "/" + message.message_text;
                        // PlaySync blocks until the file has finished playing before the send
                        // button is looked for.
                        soundPlayer.PlaySync();

                        bool audioSent = false;
                        while (!audioSent && attachmentTimeOut > 0)
                        {
                            if (soundPlayer.IsLoadCompleted)
                            {
                                audioSent = true;
                                // Two selectors are tried for the send button; if neither is
                                // present the loop still ends, because audioSent is already true,
                                // and nothing is clicked.
                                if (driver.FindElements(By.CssSelector("button[aria-label='Send']")).Count > 0)
                                {
                                    driver
                                    .FindElement(By.CssSelector("button[aria-label='Send']"))
                                    .Click();
                                }
                                else if (driver.FindElements(By.CssSelector("button[data-testid='ptt-send-btn']")).Count > 0)
                                {
                                    driver
                                    .FindElement(By.CssSelector("button[data-testid='ptt-send-btn']"))
                                    .Click();
                                }
                            }
                            else
                            {
                                int attachmentWaitTime = 500;
                                await Task.Delay(attachmentWaitTime);
                                attachmentTimeOut -= attachmentWaitTime;
                            }
                        }
                        soundPlayer.Dispose();

                        if (attachmentTimeOut <= 0)
                        {
                            return "Failed to send audio";
                        }

                        await Task.Delay(rnd.Next(500, 1000));
                    }
                }
                await Task.Delay(rnd.Next(100, 500));
                return "";
            }
            catch (Exception exception)
            {
                return "Failed with error " + exception.Message.ToString();
            }
        }

        /// <summary>
        /// Exact token match on the class attribute split by single spaces; for
        /// "focusable-list-item message-in", "message-in" is true but "message" is false.
        /// </summary>
        public static bool HasClass(IWebElement element, string className)
        {
            string[] classes = element.GetAttribute("class").Split(' ');
            foreach (string c in classes)
            {
                if (c == className)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Small helper that lets callers write driver.Scripts().ExecuteScript.
    /// </summary>
    public static class StaticWebDriverExtension
    {
        public static IJavaScriptExecutor Scripts(this IWebDriver driver)
        {
            // A plain cast, so it throws InvalidCastException for a driver that does not implement
            // IJavaScriptExecutor.
            return (IJavaScriptExecutor)driver;
        }

    }
}
