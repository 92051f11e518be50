/*
 * Holds a mail template. The first line of the file is the subject and each remaining line is a
 * body line. ReadFromFile loads both from a Windows-1252 text file, SetMessage replaces the body,
 * and GetMessage joins the body lines. _lines must be set by ReadFromFile or SetMessage before
 * GetMessage is called, or its foreach throws on null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace meeticMailing
{
    class MessageTemplate
    {
        private string _subject;
        private string[] _lines;

        #region Public Properties

        public string[] MessageLines
        {
            get { return _lines; }
        }

        #endregion

        public string GetSubject()
        {
            return _subject;

        }

        public MessageTemplate()
        {

        }



        /// <summary>
        /// Each line, including the last, gets a trailing '\n'. {"Hi","Bye"} gives "Hi\nBye\n", and
        /// an empty array gives an empty string.
        /// </summary>
        public string GetMessage()
        {
            StringBuilder message = new StringBuilder();

            foreach (string line in _lines)
            {
                message.Append(line);
                message.Append('\n');
            }
            return message.ToString();
        }


        /// <summary>
        /// Keeps the caller's array by reference, so later changes the caller makes to it show up
        /// in GetMessage.
        /// </summary>
        public void SetMessage(string[] lines)
        {
            if (_lines != null)
                _lines.Initialize();
            _lines = lines;
        }


        /// <summary>
        /// Throws IOException if the file is absent. An empty file leaves the subject null and the
        /// body an empty array.
        /// </summary>
        public void ReadFromFile(string nameFile)
        {
            if (!File.Exists(nameFile))
                throw new IOException("File not exists");
            StreamReader srFileTemplate = new StreamReader(nameFile, System.Text.Encoding.GetEncoding(1252));
            try
            {
                _subject = srFileTemplate.ReadLine();
                _lines = new string[1000];
                List<string> lines = new List<string>();

                while (!(srFileTemplate.EndOfStream))
                {
                    String cadenaLeida = srFileTemplate.ReadLine();

                    lines.Add(cadenaLeida);
                }
                _lines = lines.ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The reader is closed whether reading succeeds or throws.
                srFileTemplate.Close();

            }
        }
    }
}
