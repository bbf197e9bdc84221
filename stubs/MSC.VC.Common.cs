/*
 * Stand-in for the host's helper library MSC.VC.Common: splitting a multi-line reply into lines,
 * reading FileMan dates, and the signed-in user's electronic signature code from the records
 * stand-in.
 */
using System;
using System.Collections;
using CIA_CSS.Records;
using Medsphere.FMDateTime.VC;

namespace MSC.VC.Common
{
    public static class Utility
    {
        /// <summary>
        /// Adds one entry per line of the text; null adds nothing.
        /// </summary>
        public static void CommaTextToList(string text, IList list)
        {
            if (text == null) return;
            foreach (var line in text.Split(new[] { "\r\n" }, StringSplitOptions.None))
                list.Add(line);
        }
    }

    public static class DateFunctions
    {
        public static DateTime? FMDateStrToDate(string fmDate)
        {
            return new FMDateTimeParser().Parse(fmDate);
        }
    }

    public static class VCInit
    {
        public static VCUser VCUser()
        {
            var server = RecordsServer.FromEnvironment();
            return new VCUser(server.Read(r => (string)r.User(server.UserIen)?.Attribute("esig")));
        }
    }

    public class VCUser
    {
        /// <summary>
        /// Null when the user has no electronic signature code.
        /// </summary>
        public string ESig { get; }

        public VCUser(string esig)
        {
            ESig = esig;
        }
    }
}
