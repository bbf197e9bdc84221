/*
 * Stand-in for the host's COM library CIA_CSS (the clinical desktop's session). There is no host
 * and no COM here: a session keeps the signed-in user (CSS_USER) and hands every remote procedure
 * to the records stand-in (CSS_RECORDS), finds services by ProgID or class id among the loaded
 * assemblies and those beside the program, and writes host events and traces to the console.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using CIA_CSS.Records;

namespace CIA_CSS
{
    public interface ICSS_Session
    {
        string CallRPCStr(string rpc, params object[] args);

        string CallRPCText(string rpc, params object[] args);

        string CallRPCList(string rpc, params object[] args);

        DateTime HostDateTime { get; }

        bool TraceMode { get; set; }

        object FindServiceByProgID(string progId);

        object FindServiceByCLSID(Guid clsid);

        void EventFireLocal(string name, string data);

        int TraceBegin(string source, string title);

        void TraceAdd(int handle, string text, bool header);

        void TraceEnd(int handle);
    }

    public class CSS_ServerClass
    {
        public ICSS_Session Session { get; } = new CSS_Session(RecordsServer.FromEnvironment());
    }

    public class CSS_Server : CSS_ServerClass
    {
    }

    internal class CSS_Session : ICSS_Session
    {
        private readonly RecordsServer server;
        private int traceCount;

        public CSS_Session(RecordsServer server)
        {
            this.server = server;
        }

        public string CallRPCStr(string rpc, params object[] args) => server.Call(rpc, args);

        public string CallRPCText(string rpc, params object[] args) => server.Call(rpc, args);

        public string CallRPCList(string rpc, params object[] args) => server.Call(rpc, args);

        public DateTime HostDateTime => DateTime.Now;

        public bool TraceMode { get; set; }

        public object FindServiceByProgID(string progId)
        {
            if (progId == "CSS_User.User")
                return new CSS_User.User(server);
            return Create(t => t.GetCustomAttribute<ProgIdAttribute>()?.Value == progId);
        }

        public object FindServiceByCLSID(Guid clsid)
        {
            return Create(t => t.IsClass && Guid.TryParse(t.GetCustomAttribute<GuidAttribute>()?.Value, out var g) && g == clsid);
        }

        public void EventFireLocal(string name, string data)
        {
            Console.WriteLine("EVENT " + name + ": " + data);
        }

        public int TraceBegin(string source, string title)
        {
            Console.Error.WriteLine("TRACE " + source + ": " + title);
            return ++traceCount;
        }

        public void TraceAdd(int handle, string text, bool header)
        {
            Console.Error.WriteLine("TRACE " + handle + (header ? " # " : " ") + text);
        }

        public void TraceEnd(int handle)
        {
            Console.Error.WriteLine("TRACE " + handle + " end");
        }

        /// <summary>
        /// There is no COM registry: the first class that fits, in the loaded assemblies and then
        /// in the assemblies beside the program, is created with its default constructor.
        /// </summary>
        private static object Create(Func<Type, bool> fits)
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            var beside = Directory.GetFiles(dir, "*.dll").Concat(Directory.GetFiles(dir, "*.exe"));
            var assemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .Concat(beside.Select(LoadOrNull).Where(a => a != null));
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                var type = types.FirstOrDefault(fits);
                if (type != null)
                    return Activator.CreateInstance(type);
            }
            return null;
        }

        private static Assembly LoadOrNull(string path)
        {
            try { return Assembly.LoadFrom(path); }
            catch (BadImageFormatException) { return null; }
        }
    }
}
