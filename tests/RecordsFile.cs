/*
 * Test helper: a fresh live data file for the records stand-in, made from its seed, with the
 * session's environment (CSS_RECORDS, CSS_USER) pointed at it for the test's length.
 */
using System;
using System.IO;
using System.Xml.Linq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public sealed class RecordsFile : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "records-" + Guid.NewGuid() + ".xml");

        public RecordsFile(string userIen = null)
        {
            Environment.SetEnvironmentVariable("CSS_RECORDS", Path);
            Environment.SetEnvironmentVariable("CSS_USER", userIen);
            new CIA_CSS.Records.RecordsServer(Path, userIen);
        }

        public XElement Root => XDocument.Load(Path).Root;

        public void Edit(Action<XElement> edit)
        {
            var doc = XDocument.Load(Path);
            edit(doc.Root);
            doc.Save(Path);
        }

        public void Dispose()
        {
            File.Delete(Path);
            Environment.SetEnvironmentVariable("CSS_RECORDS", null);
            Environment.SetEnvironmentVariable("CSS_USER", null);
        }
    }
}
