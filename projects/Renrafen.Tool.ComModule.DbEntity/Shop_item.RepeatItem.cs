// Renrafen.Tool.ComModule.DbEntity.Shop_item (RepeatItem half): the row's creation date, which jalrero.RepeatItem's RepeatProductCheckDao copies into its duplicate records.
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Shop_item
    {
        public DateTime Crtdate
        {
            get { return DataConvert.ToDateTime(entityCus["crtdate"]); }
            set { entityCus["crtdate"] = value; }
        }
    }
}
