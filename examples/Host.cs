/*
 * A short host for the hosted components: it does the clinical desktop's part and no more. It
 * opens the session, obtains each verb's component by ProgID through it (once, on its first verb),
 * calls the verbs given on the command line in order through late binding, printing each result,
 * and disposes the components that are disposable.
 *
 *   mono Host.exe [Authorize] [GenerateSignature <text>] [DaysUntilCertExpiration] [ClosePin]
 *   mono Host.exe print <orders.xml>
 *   mono Host.exe templates
 *   mono Host.exe batchprint <orders.xml>
 *   mono Host.exe preferences
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CIA_CSS;

namespace Host
{
    internal static class Program
    {
        /// <summary>
        /// Each verb's component ProgID, its method, and how the one argument that follows the verb
        /// is passed (null: the verb takes none).
        /// </summary>
        private static readonly Dictionary<string, (string ProgId, string Method, Func<string, object> Argument)> Verbs =
            new Dictionary<string, (string, string, Func<string, object>)>
            {
                ["Authorize"] = ("SELBEVO.AUTHSVC", "Authorize", null),
                ["GenerateSignature"] = ("SELBEVO.AUTHSVC", "GenerateSignature", text => text),
                ["DaysUntilCertExpiration"] = ("SELBEVO.AUTHSVC", "DaysUntilCertExpiration", null),
                ["ClosePin"] = ("SELBEVO.AUTHSVC", "ClosePin", null),
                ["templates"] = ("EvneZo.PRINTSVC", "EditTemplates", null),
                ["print"] = ("EvneZo.PRINTSVC", "Print", File.ReadAllText),
                ["batchprint"] = ("EvneZo.PRINTSVC", "BatchPrint", File.ReadAllText),
                ["preferences"] = ("EvneZo.PRINTSVC", "PrinterPreferences", null),
            };

        [STAThread]
        private static int Main(string[] args)
        {
            var session = new CSS_Server().Session;
            var components = new Dictionary<string, object>();
            try
            {
                for (var i = 0; i < args.Length; i++)
                {
                    var verb = args[i];
                    if (!Verbs.TryGetValue(verb, out var call))
                    {
                        Console.Error.WriteLine("unknown verb " + verb);
                        return 1;
                    }
                    if (!components.TryGetValue(call.ProgId, out var component))
                    {
                        component = session.FindServiceByProgID(call.ProgId);
                        if (component == null)
                        {
                            Console.Error.WriteLine(call.ProgId + " not found");
                            return 1;
                        }
                        components[call.ProgId] = component;
                    }
                    var verbArgs = call.Argument == null ? null : new[] { call.Argument(args[++i]) };
                    try
                    {
                        var result = component.GetType().InvokeMember(call.Method, BindingFlags.InvokeMethod, null, component, verbArgs);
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
                foreach (var component in components.Values)
                {
                    if (component is IDisposable disposable)
                    {
                        disposable.Dispose();
                        Console.WriteLine("Dispose: done");
                    }
                }
            }
            return 0;
        }
    }
}
