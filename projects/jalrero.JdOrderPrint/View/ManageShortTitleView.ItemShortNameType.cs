// ItemShortNameType: the search result that ManageShortTitleView fills and binds, held as a nested class of the view as the PDD tool's copy
// of the view (236) holds it; this tool's copy of the view lacks it.
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.View
{
    public partial class ManageShortTitleView
    {
        /// <summary>
        /// One search fills only one of the two lists, depending on the mode.
        /// </summary>
        public class ItemShortNameType
        {
            public IList<Bill_itemShortName> list_itemShortName;
            public IList<Bill_skuShortName> list_skuShortName;
        }
    }
}
