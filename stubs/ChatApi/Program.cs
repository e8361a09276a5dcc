// Stand-in for the chat-completions server, which can't be reached here (no network). It listens on
// http://127.0.0.1:<port>/, the port being its one argument, and answers POST /v1/chat/completions
// with one choice whose content is the last user message echoed back after "Echo: ".
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ChatApi
{
    static class Program
    {
        static void Main(string[] args)
        {
            string prefix = $"http://127.0.0.1:{args[0]}/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Listening on " + prefix);
            while (true)
            {
                var context = listener.GetContext();
                var response = context.Response;
                if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/v1/chat/completions")
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    var user = JObject.Parse(body)["messages"].Last(m => (string)m["role"] == "user");
                    var reply = new { choices = new[] { new { message = new { role = "assistant", content = "Echo: " + (string)user["content"] } } } };
                    byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
                    response.ContentType = "application/json";
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }
                response.Close();
            }
        }
    }
}
