/*
 * Starts the comparison tool: visual styles and text rendering are set before any window exists,
 * as WinForms requires, and then the frmCompare window runs the message loop until it closes.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Drawing.Drawing2D;
using RALNOZA.CompareTestTree;

namespace AlraDor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmCompare());
        }
    }
}
