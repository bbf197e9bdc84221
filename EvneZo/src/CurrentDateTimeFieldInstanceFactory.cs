/*
 * Builds field instances whose text is the current date and time, read again on each access
 * instead of fixed when created.
 */
namespace EvneZo
{
    public class CurrentDateTimeFieldInstanceFactory
    {
        private readonly string _fieldID;
        private readonly ICurrentDateTime _currentDT;

        public IFieldInstance Create()
        {
            // Each Create call returns a new instance, and all of them share the same clock
            // source.
            return new LazyFieldInstance(_fieldID, () => _currentDT.GetCurrentDateTime().ToString());
        }

        public CurrentDateTimeFieldInstanceFactory(string fieldId, ICurrentDateTime currentDateTime)
        {
            _fieldID = fieldId;
            _currentDT = currentDateTime;
        }
    }
}
