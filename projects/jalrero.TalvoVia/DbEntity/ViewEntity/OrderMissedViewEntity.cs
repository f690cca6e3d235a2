// OrderMissedViewEntity: no part of this tool holds it; written after the FCC tool's OrderMissedViewEntity (part 047), the sister tool whose written classes this tool's follow.
using System.Drawing.Printing;

namespace jalrero.TalvoVia.DbEntity.ViewEntity
{
    /// <summary>
    /// One entry in the missed-print order list; values stay as strings.
    /// </summary>
    public class OrderMissedViewEntity
    {
        public string printTime { get; set; }
        public string printIndex { get; set; }
    }
}
