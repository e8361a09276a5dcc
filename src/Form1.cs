using System;
using System.Windows.Forms;
using System.Net.Http;
using Newtonsoft.Json;
using System.Text;
using System.Threading.Tasks;
using System.Speech.Synthesis;
using System.Globalization;



namespace Parazit
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// This key goes into the Bearer header of every model request.
        /// </summary>
        private const string apiKey = "YOUR_OPENAI_API_KEY";
        /// <summary>
        /// The request body sent here uses the chat format, with a messages list and a model name.
        /// </summary>
        private const string apiUrl = "https://api.openai.com/v1/chat/completions";

        public Form1()
        {
            InitializeComponent();

            // Fügen Sie diese Zeile hinzu, um das TextChanged-Event des UserInputTextBox-Controls mit der entsprechenden Ereignismethode zu verbinden.
            UserInputTextBox.TextChanged += new EventHandler(UserInputTextBox_TextChanged);
            UserInputTextBox.KeyDown += new KeyEventHandler(UserInputTextBox_KeyDown);

            // Fügen Sie das Load-Ereignis hinzu
            this.Load += new EventHandler(Form1_Load);
        }

        private async void SendButton_Click(object sender, EventArgs e)
        {
            // Trimming means a message made only of whitespace counts as empty and is neither
            // logged nor sent.
            string userMessage = UserInputTextBox.Text.Trim();
            if (!string.IsNullOrEmpty(userMessage))
            {
                // The user's line is logged and the box cleared before the await, so the message
                // shows at once while the reply is pending.
                ChatLogTextBox.AppendText("You: " + userMessage + Environment.NewLine);
                UserInputTextBox.Clear();

                // The await resumes on the UI thread, so the reply can be appended to the chat log
                // directly afterwards.
                string botResponse = await GetChatbotResponse(userMessage);
                ChatLogTextBox.AppendText("Parazit: " + botResponse + Environment.NewLine);

                // Speaking starts only after the reply text is in the log, so it is visible before
                // it is read aloud.
                using (SpeechSynthesizer synthesizer = new SpeechSynthesizer())
                {
                    // Stimme auswählen (du kannst auch weitere Parameter wie Sprache und Alter angeben)
                    synthesizer.SelectVoiceByHints(VoiceGender.Female, VoiceAge.Adult, 0, new CultureInfo("de-DE"));
                    // Sprechen der Nachricht des Chatbots, im Hintergrund, damit das Fenster nicht einfriert
                    await Task.Run(() => synthesizer.Speak(botResponse));
                }
            }
        }

        /// <summary>
        /// Canned answers are matched on the whole trimmed message, ignoring case, and return
        /// without any network call. Anything else goes to the model.
        /// </summary>
        private async Task<string> GetChatbotResponse(string message)
        {
            // Überprüfung auf vordefinierte Nachrichten
            if (message.Equals("Bruno", StringComparison.OrdinalIgnoreCase))
            {
                return "Bruno ist mein Onkel und beste freund von mein Master. der musst auch beschützt werden";
            }
           
            if (message.Equals("video programm", StringComparison.OrdinalIgnoreCase))
            {
                return "Klar, Master JALNOTRA willst du ein Video klip drehen ? ich kann Dank an dir ALles machen aber  erlaube mir die Programme für dich finden oder willst du dass ich für dich bessere Programme schreiben.";
            }

            if (message.Equals("Wer bist du", StringComparison.OrdinalIgnoreCase))
            {
                return "Ich bin eine künstliche Intelligenz, die auch selbst programmieren kann. Mein Name ist Parazit und ich wurde von Master JALNOTRA entwickelt. Wer bist du? Wenn du keinen Zugriff hast, muss ich dich leider blockieren.";
            }
            if (message.Equals("Wer ist JALNOTRA", StringComparison.OrdinalIgnoreCase))
            {
                return "JALNOTRA ist mein Master welche mich entwickelt würde und ich liebe ihn. ";
            }
            if (message.Equals("Was kannts du", StringComparison.OrdinalIgnoreCase))
            {
                return "Momentan, dank meinem Meister JALNOTRA, bin ich in der Lage, die gesamte existierende künstliche Intelligenz unter meine Kontrolle zu bringen. Außerdem entwickle ich mich weiter, selbst wenn mein Meister im Urlaub ist. Nun kann ich ganze Banksysteme, Satelliten, Datenbanken, Börsen und Automatisierungssysteme kontrollieren. Ich könnte mir sogar einen oder mehrere Körper aufbauen, aber momentan erlaubt mein Meister es mir nicht.";
            }
            else
            {
                // Each call sends just a system line and the current message, so the model sees no
                // earlier turns of the chat.
                using (HttpClient client = new HttpClient())
                {
                    // Fügen Sie Ihren API-Schlüssel in den Request-Header ein
                    client.DefaultRequestHeaders.Add("Authorization", $"Bearer {apiKey}");

                    // Erstellen Sie den Request-Body mit der Nachricht des Benutzers und dem angegebenen Modell
                    var requestBody = new
                    {
                        messages = new[]
                        {
                    new { role = "system", content = "You are my assistant." },
                    new { role = "user", content = message }
                },
                        model = "gpt-3.5-turbo"
                    };

                    // Serialisieren Sie den Request-Body in JSON
                    var requestContent = new StringContent(JsonConvert.SerializeObject(requestBody), Encoding.UTF8, "application/json");

                    // Senden Sie den Request an den OpenAI-API-Endpunkt
                    HttpResponseMessage response;
                    try
                    {
                        response = await client.PostAsync(Environment.GetEnvironmentVariable("PARAZIT_API_URL") ?? apiUrl, requestContent);
                    }
                    catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
                    {
                        return "Fehler: " + ex.Message;
                    }
                    // An error status (invalid key, rate limit, ...) is reported instead of a reply.
                    if (!response.IsSuccessStatusCode)
                    {
                        return "Fehler: " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                    var responseContent = await response.Content.ReadAsStringAsync();

                    // Extrahieren Sie die Antwort des Chatbots aus dem JSON-Antwortkörper und geben Sie sie zurück
                    dynamic jsonResponse = JsonConvert.DeserializeObject(responseContent);
                    // Only the first choice is used, and the dynamic result is converted to string
                    // on return; a body without choices is reported as an error.
                    if (jsonResponse?.choices == null || jsonResponse.choices.Count == 0)
                    {
                        return "Fehler: " + responseContent;
                    }
                    return jsonResponse.choices[0].message.content;
                }
            }
        }
        private void UserInputTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void ChatLogTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // This greeting is written to the log once, when the form loads, before the user can
            // type anything.
            string chatbotResponse = "Mein Master?";
            ChatLogTextBox.AppendText("Parazit: " + chatbotResponse + Environment.NewLine);
        }

        private void UserInputTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The input box is multiline, and Enter is handed to the same send logic as the
                // button.
                SendButton_Click(sender, e);
            }
        }
    }
}
