/*
 * A short host for the hosted components: it does the clinical desktop's part and no more. It
 * opens the session, obtains the component by ProgID through it, calls the verbs given on the
 * command line in order through late binding, printing each result, and disposes the component.
 *
 *   mono Host.exe [Authorize] [GenerateSignature <text>] [DaysUntilCertExpiration] [ClosePin]
 */
using System;
using System.Reflection;
using CIA_CSS;

namespace Host
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            var session = new CSS_Server().Session;
            var component = session.FindServiceByProgID("SELBEVO.AUTHSVC");
            if (component == null)
            {
                Console.Error.WriteLine("SELBEVO.AUTHSVC not found");
                return 1;
            }
            try
            {
                for (var i = 0; i < args.Length; i++)
                {
                    var verb = args[i];
                    var verbArgs = verb == "GenerateSignature" ? new object[] { args[++i] } : null;
                    try
                    {
                        var result = component.GetType().InvokeMember(verb, BindingFlags.InvokeMethod, null, component, verbArgs);
                        Console.WriteLine(verb + ": " + (result ?? "done"));
                    }
                    catch (TargetInvocationException e)
                    {
                        Console.WriteLine(verb + " failed: " + e.InnerException.Message);
                    }
                }
            }
            finally
            {
                ((IDisposable)component).Dispose();
                Console.WriteLine("Dispose: done");
            }
            return 0;
        }
    }
}
