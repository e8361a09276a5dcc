using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Parazit.Tests
{
    public class Form1Tests
    {
        static TextBox Box(Form1 form, string name) =>
            (TextBox)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        [Fact]
        public void StartGreetsOnceInTheLog()
        {
            using (var form = new Form1())
            {
                form.Show();
                Assert.Equal("Parazit © Developed by JALNOTRA", form.Text);
                string log = Box(form, "ChatLogTextBox").Text;
                Assert.StartsWith("Parazit: Mein Master?", log);
                Assert.Equal(log.IndexOf("Mein Master?"), log.LastIndexOf("Mein Master?"));
            }
        }
    }
}
