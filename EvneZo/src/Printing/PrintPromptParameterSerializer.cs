/*
 * Converts the print-prompt setting to and from server strings. "1" reads as true, "0" as false,
 * and anything else, null included, leaves Prompt null. Writing sends "1" only for true, so both
 * null and false become "0".
 */
namespace EvneZo.Printing
{
    #region Using Directives

    using EvneZo.Serialization;

    #endregion

    public class PrintPromptParameterSerializer : ISerializer<PrintPromptParameter>
    {
        #region Implementation of ISerializer<PrintPromptParameter>

        public PrintPromptParameter Deserialize(string str)
        {
            var ret = new PrintPromptParameter();
            if (str == "1")
            {
                ret.Prompt = true;
            }
            else if (str == "0")
            {
                ret.Prompt = false;
            }

            return ret;
        }

        public string Serialize(PrintPromptParameter t)
        {
            return t.Prompt != true ? "0" : "1";
        }

        #endregion
    }
}
