/*
 * Pairs one Sys_shipTemplate with a list of Sys_shipTemplateLable items. The list is a public
 * field, not a property, and it starts as null.
 */
using System.Collections.Generic;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class ShipTemplateEntity
    {        
        public Sys_shipTemplate ShipTemplate { get; set; }
        public IList<Sys_shipTemplateLable> listTemplayeLabel;

    }
}
