/*
 * Entry point that shows the licence dialog modally on a single-threaded apartment thread and
 * exits once it closes.
 */
using System;

namespace meeticMailing
{
    class Program
    {
        [STAThread]
        static void Main()
        {
            new DlgLicence().ShowDialog();
        }
    }
}
