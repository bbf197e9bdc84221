/*
 * Opens the compiled help file named by HelpFile, with the given control as its parent.
 */
using EvneRix.Forms;
using System.Windows.Forms;

namespace EvneRix.Common
{
    static class HelpProvider
    {
        static readonly string HelpFile = "EvneRix.chm";
        internal static void ShowHelp(Control control)
        {
            Help.ShowHelp(control, HelpFile);
        }
    }
}
