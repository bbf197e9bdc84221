/*
 * Stand-in for the clinical-records server. It keeps its records in one XML data file (CSS_RECORDS,
 * made from records.seed.xml beside this library when absent; default records.xml in the current
 * folder) and answers each remote procedure with the handler method that carries its [Rpc] name.
 * Every call reads the file afresh and writes it back when a handler changed it, so several
 * programs can share one file. A remote procedure with no handler fails, naming it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace CIA_CSS.Records
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class RpcAttribute : Attribute
    {
        public string Name { get; }

        public RpcAttribute(string name)
        {
            Name = name;
        }
    }

    public partial class RecordsServer
    {
        private static readonly object FileLock = new object();

        private static readonly Dictionary<string, MethodInfo> Handlers = typeof(RecordsServer)
            .GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            .Where(m => m.GetCustomAttribute<RpcAttribute>() != null)
            .ToDictionary(m => m.GetCustomAttribute<RpcAttribute>().Name);

        private bool changed;

        public string DataPath { get; }

        public string UserIen { get; }

        /// <summary>
        /// The data file's root element, loaded for the call in progress.
        /// </summary>
        internal XElement Root { get; private set; }

        public RecordsServer(string dataPath, string userIen)
        {
            DataPath = Path.GetFullPath(dataPath);
            lock (FileLock)
            {
                if (!File.Exists(DataPath))
                    File.Copy(Path.Combine(Path.GetDirectoryName(typeof(RecordsServer).Assembly.Location), "records.seed.xml"), DataPath);
            }
            UserIen = userIen ?? Read(r => (string)r.Root.Element("users").Element("user").Attribute("ien"));
        }

        public static RecordsServer FromEnvironment()
        {
            return new RecordsServer(
                Environment.GetEnvironmentVariable("CSS_RECORDS") ?? "records.xml",
                Environment.GetEnvironmentVariable("CSS_USER"));
        }

        public string Call(string rpc, object[] args)
        {
            if (!Handlers.TryGetValue(rpc, out var handler))
                throw new NotSupportedException("The records server has no remote procedure '" + rpc + "'.");
            return Read(r => (string)handler.Invoke(r, new object[] { args ?? new object[0] }));
        }

        internal T Read<T>(Func<RecordsServer, T> read)
        {
            lock (FileLock)
            {
                Root = XDocument.Load(DataPath).Root;
                changed = false;
                try
                {
                    var result = read(this);
                    if (changed)
                        Root.Document.Save(DataPath);
                    return result;
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
                finally
                {
                    Root = null;
                }
            }
        }

        /// <summary>
        /// Marks the data file for writing at the end of the call.
        /// </summary>
        internal void Changed()
        {
            changed = true;
        }

        internal XElement User(string ien)
        {
            return Root.Element("users").Elements("user").FirstOrDefault(u => (string)u.Attribute("ien") == ien);
        }

        internal bool HasKey(string ien, string key)
        {
            return User(ien)?.Elements("key").Any(k => k.Value == key) == true;
        }

        /// <summary>
        /// The argument at that place as text ("" for a missing one); a list argument comes back
        /// with Items.
        /// </summary>
        internal static string Arg(object[] args, int index)
        {
            return index < args.Length ? Convert.ToString(args[index], CultureInfo.InvariantCulture) ?? "" : "";
        }

        internal static IEnumerable<string> Items(object[] args, int index)
        {
            return index < args.Length && args[index] is System.Collections.IEnumerable list && !(args[index] is string)
                ? list.Cast<object>().Select(o => Convert.ToString(o, CultureInfo.InvariantCulture))
                : Enumerable.Empty<string>();
        }

        /// <summary>
        /// The named section of the data file, made when it is missing.
        /// </summary>
        internal XElement Section(string name)
        {
            var section = Root.Element(name);
            if (section == null)
                Root.Add(section = new XElement(name));
            return section;
        }

        internal static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
