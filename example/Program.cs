/*
 * Loads the base settings file, shows the server settings dialog modally, and once it returns
 * prints the server host, both ports and the collection delay to the console.
 */
using System;
using System.Windows.Forms;
using SOLRINIX.Bases;
using SOLRINIX.Bases.Controls;

namespace Example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            IniSettings.LoadBaseFile();
            new frmServerSettings().ShowDialog();
            Console.WriteLine("ServerHost: " + IniCSServer.ServerHost);
            Console.WriteLine("MsgPort: " + IniCSServer.MsgPort);
            Console.WriteLine("ReaderPort: " + IniCSServer.ReaderPort);
            Console.WriteLine("CollectionDelay: " + IniCSServer.CollectionDelay);
        }
    }
}
