/*
 * Asks the server whether a provider's DEA, VA and DEA X numbers may be stored, for example
 * whether another provider already holds one of them. The server replies "1" or "0^message"; a
 * failed call counts as a refusal with the call's error as the message.
 */
using System;
using EvneRix.Common;

namespace EvneRix.Services
{
    internal class DataValidation : IDataValidation
    {
        private readonly CIA_CSS.ICSS_Session session;

        public DataValidation(CIA_CSS.ICSS_Session session)
        {
            this.session = session;
        }

        public bool Validate(string providerIEN, string DeaNumber, string vaNumber, string deaXNumber, out string message)
        {
            // Sent as one caret-joined string, such as "123^AB1234563^VA123^".
            string parms = string.Format("{0}^{1}^{2}^{3}", providerIEN, DeaNumber, vaNumber, deaXNumber);
            try
            {
                string result = session.CallRPCStr(Constants.ValidateData, parms);
                return RPCHelper.ParseSuccess(result, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }
    }
}
