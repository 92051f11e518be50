/*
 * Runs the licence activation dialog. The generate button first asks a licence server whether the
 * typed payment code is already active, and only if it is not, asks the server to activate it.
 * Each server call is an HTTP GET whose response lines are scanned for status prefixes and mapped
 * to 1, 0 or -1. After a successful activation, the email and code are written to licenceInfo.txt
 * beside the running assembly and the code is stored through Register. The OK button then closes
 * the dialog with a true result. Labels take localized text when the window loads.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Reflection;
using System.Net;
using meeticMailing.Idioms;


namespace meeticMailing
{
    /// <summary>
    /// Lógica de interacción para DlgLicence.xaml
    /// </summary>
    public partial class DlgLicence : Window
    {
        /// <summary>
        /// Becomes true only after a successful activation, and the OK button returns it as
        /// DialogResult.
        /// </summary>
        private bool _activate = false;
        public DlgLicence()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Activation is attempted only when the check returns 0. A result of 1 means the code is
        /// already active, and any other value means an unknown code or an error. Exceptions from
        /// either web call are not caught here and leave the handler.
        /// </summary>
        private void bttnGenerateLicInfo_Click(object sender, RoutedEventArgs e)
        {
            int iRes = isLicenseActive(tbPaymentCode.Text);
            if (iRes == 0)
            {
                if (activateLicence(tbPaymentCode.Text) == 1)
                {
                    String password = tbPaymentCode.Text;
                    String email = tbEmail.Text;
                    // The file sits in the running assembly's folder: C:\App\x.exe gives
                    // C:\App\licenceInfo.txt.
                    string path = Assembly.GetExecutingAssembly().Location;
                    path = System.IO.Path.GetDirectoryName(path);
                    string file = System.IO.Path.Combine(path, "licenceInfo.txt");
                    generateLicenceFile(file, email, password);
                    lbInfo.Content = "Licencia Activada!!. Cierre el programa y abralo de nuevo.";
                    _activate = true;
                }
                else
                {
                    lbInfo.Content = "Hubo un error en la activación. Pongase en contacto con nosotros por favor.";
                }
            }
            else if (iRes == 1)
            {
                lbInfo.Content = "No se pudo activar la licencia por que ya fue activada.";
            }
            else
            {
                lbInfo.Content = "No existe tal licencia o ha habido un error.";
            }
            
        }


        /// <summary>
        /// Sends the code as a query parameter and reads the response line by line. It returns 1 if
        /// any line starts with "Activada:", 0 if lines came back but none did, and -1 if the
        /// response was empty. Network errors are rethrown after the reader is closed.
        /// </summary>
        int activateLicence(string license)
        {
            // This code example uses classes from the System and System.Net namespaces.
            int retCode = 0;
            StreamReader readStream = null;
            int i = 0;
            try
            {
                string propertyPage = string.Format("http://licences.example/activeLicense.php?license={0}", license);

                HttpWebRequest webrequest =
                    (HttpWebRequest)WebRequest.Create(propertyPage);

                HttpWebResponse webresponse = (HttpWebResponse)webrequest.GetResponse(); //get response

                readStream = new StreamReader(webresponse.GetResponseStream());

                while (!readStream.EndOfStream)
                {
                    string line = readStream.ReadLine();
                    // IndexOf(...) == 0 is a prefix test using culture-sensitive comparison.
                    if (line.IndexOf("Activada:") == 0)
                    {
                        retCode = 1;
                    }
                    i++;
                }
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (readStream != null)
                    readStream.Close();
            }

            // i counts response lines; an empty response forces -1 whatever was set before.
            if (i == 0)
            {
                retCode = -1;
            }

            return retCode;
        }

        /// <summary>
        /// Follows the same request pattern as activateLicence, but against a check page. Each line
        /// is tested against three independent prefixes, so the last matching line decides the
        /// result. "NOACTIVADA" does not start with "ACTIVADA" (that match sits at index 2), so it
        /// gives 0. A line starting "ACTIVADA" gives 1 and one starting "Error" gives -1.
        /// </summary>
        int isLicenseActive(string license)
        {
            // This code example uses classes from the System and System.Net namespaces.
            int retCode = 0;
            StreamReader readStream = null;
            int i = 0;
            try
            {
                string propertyPage = string.Format("http://licences.example/checkLicense.php?license={0}", license);

                HttpWebRequest webrequest =
                    (HttpWebRequest)WebRequest.Create(propertyPage);

                HttpWebResponse webresponse = (HttpWebResponse)webrequest.GetResponse(); //get response

                readStream = new StreamReader(webresponse.GetResponseStream());

                while (!readStream.EndOfStream)
                {
                    string line = readStream.ReadLine();
                    if (line.IndexOf("ACTIVADA") == 0)
                    {
                        retCode = 1;
                        
                    }

                    if (line.IndexOf("NOACTIVADA") == 0)
                    {
                        retCode = 0;

                    }

                    if (line.IndexOf("Error") == 0)
                    {
                        retCode = -1;

                    }

                    i++;
                }
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (readStream != null)
                    readStream.Close();
            }

            if (i == 0)
            {
                retCode = -1;
            }

            return retCode;
        }

        /// <summary>
        /// Writes the email, with trailing whitespace trimmed, and the code as two lines,
        /// overwriting any existing file. It then stores the code under the name "lince" through
        /// Register.
        /// </summary>
        private void generateLicenceFile(string file, string email, string pwdpaypal)
        {
            String contenido = email + ':' + pwdpaypal;
            List<string> arrayListKeys = new List<string>();

            email = email.TrimEnd();
            arrayListKeys.Add(email);
            arrayListKeys.Add(pwdpaypal);

            File.WriteAllLines(file, arrayListKeys);
            Register reg = new Register();
            reg.Write("lince", pwdpaypal);
        }
        /// <summary>
        /// Reports true only if an activation succeeded in this dialog. Setting DialogResult closes
        /// the window only when it was opened with ShowDialog; otherwise WPF throws.
        /// </summary>
        private void bttnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = _activate;
        }

        /// <summary>
        /// Replaces the XAML texts with localized strings once the window has loaded. lbInfo's text
        /// is later overwritten by activation results.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Title = idiomStrings.TitleDlgGenerarteLicense;
            labelEmail.Content = idiomStrings.labelEmail;
            labelCodeActivacion.Content = idiomStrings.labelCodeActivation;
            bttnGenerateLicInfo.Content = idiomStrings.bttnGenerate;
            lbInfo.Content = idiomStrings.InfoAboutGeneration;
        }
    }
}
