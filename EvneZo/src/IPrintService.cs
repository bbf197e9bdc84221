/*
 * Carries out a print described by a PrintCommand.
 */
using EvneZo.Printing;
using EvneZo.Templates;

namespace EvneZo
{
    internal interface IPrintService
    {
        void Execute(PrintCommand command);
    }
}
