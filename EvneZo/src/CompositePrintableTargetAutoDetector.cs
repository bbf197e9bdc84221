/*
 * Combines several target detectors, asking each in turn and returning the first target one finds,
 * or null when none finds one.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvneZo
{
    public class CompositePrintableTargetAutoDetector : IPrintableTargetAutoDetector
    {
        private readonly IEnumerable<IPrintableTargetAutoDetector> _detectors;

        public Templates.Target? Detect(IPrintable printable)
        {
            // Select runs lazily, so detectors after the first match are never called, and an
            // empty detector list yields null.
            return _detectors.Select(d => d.Detect(printable))
                             .FirstOrDefault(t => t.HasValue);
        }

        public CompositePrintableTargetAutoDetector(IEnumerable<IPrintableTargetAutoDetector> detectors)
        {
            _detectors = detectors;
        }
    }
}
