/*
 * Formats parameter targets for RPC calls and loads the locations and divisions a user can choose
 * as setting targets. Each supported level maps to a loader that takes a starting text and a
 * direction. Locations come from an RPC that receives both values. Divisions come from one list,
 * returned only for the first forward request.
 */
using System.Collections.Generic;
using System.Linq;
using EvneZo.VC;
using CIA_CSS;
using MSC.VC.Common;
using Medsphere.LongList;

namespace EvneZo.Parameters.VC
{
    public static class ExtensionsForParameterTarget
    {
        public static string ToParameterString(this ParameterTarget target)
        {
            if (target == null) throw new System.ArgumentNullException("target");
            // A level with an entity gets ".`" and the entity id appended, so entity id 42 turns
            // the level's string into that string followed by ".`42".
            var s = target.Level.ToParameterEntity();
            if (target.Entity != null)
            {
                s += ".`" + target.Entity.Id;
            }
            return s;
        }
    }
}

namespace EvneZo.Parameters.VC
{

    internal class ParameterEntityRepository : IParameterEntityRepository
    {
        #region Fields

        /// <summary>
        /// Only the levels registered in the constructor have loaders here.
        /// </summary>
        private readonly Dictionary<ParameterLevel, System.Func<string, Direction, IEnumerable<IItem>>> _cbMap =
            new Dictionary<ParameterLevel, System.Func<string, Direction, IEnumerable<IItem>>>();
        private readonly ICSS_Session _session;

        #endregion

        #region IParameterEntityRepository Members

        public System.Func<string, Direction, IEnumerable<IItem>> GetLoader(ParameterLevel level)
        {
            // Returns null for levels without a loader, so callers must check the result before
            // calling it.
            return _cbMap.GetOrDefault(level, null);
        }

        #endregion

        #region Construction

        public ParameterEntityRepository(ICSS_Session session)
        {
            _session = session;
            _cbMap[ParameterLevel.Location] = GetLocations;
            _cbMap[ParameterLevel.Division] = GetUserDivisions;
        }

        #endregion

        #region Image Loaders

        private IEnumerable<IItem> GetLocations(string s, Direction dir)
        {
            // The direction reaches the RPC as 1 for forward and -1 for reverse.
            return GetEntitiesFromRpcResults(_session.CallRpcIList("BEHORXF1 HOSPLOC", s,
                dir == Direction.Forward ? 1 : -1), dir);
        }

        private IEnumerable<IItem> GetUserDivisions(string s, Direction dir)
        {
            // Divisions are not paged: they are fetched only for an empty start moving forward,
            // and every other request gets an empty list, so the list is not returned twice.
            if (string.IsNullOrEmpty(s) && (dir == Direction.Forward))
            {
                // Skip(1) drops the first line the RPC returns before parsing.
                return GetEntitiesFromRpcResults(_session.CallRpcIList("CIANBRPC DIVGET").Skip(1), dir);
            }

            return new IItem[0];
        }

        private IEnumerable<IItem> GetEntitiesFromRpcResults(IEnumerable<string> results, Direction dir)
        {
            // Each line is split on '^' and its first two pieces build an item. Empty lines and
            // lines with fewer than two pieces are skipped, so "12^Main" yields an item and "12"
            // does not.
            IEnumerable<IItem> items = 
                from s in results 
                where !string.IsNullOrEmpty(s)
                let strs = s.Split('^')
                where strs.Length >= 2 select new Item(strs[0], strs[1]);

            // Reverse requests get their items in reverse order.
            if (dir == Direction.Reverse)
                items = items.Reverse();
            return items;
        }
        #endregion
    }
}
