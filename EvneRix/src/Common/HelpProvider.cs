/*
 * Opens the compiled help file named by HelpFile, which lies beside the program, with the given
 * control as its parent.
 */
using EvneRix.Forms;
using System.Windows.Forms;

namespace EvneRix.Common
{
    static class HelpProvider
    {
        // Beside the program: Mono hands a relative name to the viewer as it is, to be found in the
        // current folder.
        static readonly string HelpFile = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "EvneRix.chm");
        internal static void ShowHelp(Control control)
        {
            Help.ShowHelp(control, HelpFile);
        }
    }
}
