/*
 * Single-method contract through which callers get back one chosen Provider.
 */
using EvneRix.Models;

namespace EvneRix.ProviderSearch
{
    interface IProviderPicker
    {
        Provider PickProvider();
    }
}
