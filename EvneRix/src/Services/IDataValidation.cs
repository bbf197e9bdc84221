/*
 * Checks a provider's DEA, VA and DEA X numbers, returning pass or fail plus a message.
 */
namespace EvneRix.Services
{
    interface IDataValidation
    {
        bool Validate(string providerIEN, string DeaNumber, string vaNumber, string deaXNumber, out string message);
    }
}
