/*
 * Tri-state print-prompt setting. It is null when the server value was neither "1" nor "0".
 */
namespace EvneZo.Printing
{
    public class PrintPromptParameter
    {
        #region Public Properties

        public bool? Prompt { get; set; }

        #endregion
    }
}
