/*
 * Tests that MessageTemplate reads a Windows-1252 file, taking the first line as the subject and
 * the rest as message lines. It also checks that each line gets a newline, that SetMessage
 * replaces the lines, and that a missing file raises IOException.
 */
using System.IO;
using System.Text;
using meeticMailing;
using Xunit;

namespace meeticMailing.Tests
{
    public class MessageTemplateTests
    {
        [Fact]
        public void ReadFromFile_ReadsSubjectAndLinesInWindows1252()
        {
            string file = Path.GetTempFileName();
            try
            {
                // Code page 1252 stores 'í' as a single byte, so the assertion on "días" only
                // passes if the reader decodes with that same code page.
                File.WriteAllLines(file, new[] { "Hola", "Buenos días,", "un saludo" }, Encoding.GetEncoding(1252));
                MessageTemplate template = new MessageTemplate();

                template.ReadFromFile(file);

                Assert.Equal("Hola", template.GetSubject());
                Assert.Equal(new[] { "Buenos días,", "un saludo" }, template.MessageLines);
                // Every line is followed by '\n', including the last, so two lines give 24
                // characters ending in a newline.
                Assert.Equal("Buenos días,\nun saludo\n", template.GetMessage());
                template.SetMessage(new[] { "otro" });
                Assert.Equal("otro\n", template.GetMessage());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ReadFromFile_ThrowsIOExceptionForMissingFile()
        {
            // xUnit's Assert.Throws matches the exact type, so a FileNotFoundException escaping
            // unchanged would fail this test.
            Assert.Throws<IOException>(() => new MessageTemplate().ReadFromFile(Path.Combine(Path.GetTempPath(), "no-such-template.txt")));
        }
    }
}
