/*
 * Gathers what a view needs for one item: three nested view entities, the detail content, the
 * owning shop and a sort id, with property and sell-property rows held alongside as a cache.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.Tool;
using Autofac;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    public class ItemIxvonexViewEntity : ViewEntityBase
    {
        public BaseInfoIxvonexViewEntity BaseInfoIxvonexViewEntity { set; get; }

        public PropertyIxvonexViewEntity PropertyIxvonexViewEntity { set; get; }

        public SellPropertyIxvonexViewEntity SellPropertyIxvonexViewEntity { set; get; }

        /// <summary>
        /// 商品详情
        /// </summary>
        public string Content { set; get; }


        public Sys_shop SysShop { set; get; }


        public int SysSortId { set; get; }

        //缓存
        public IList<Sp_property> SpPropertyList { set; get; }

        /// <summary>
        /// Set by callers just like SpPropertyList; nothing in this class fills or refreshes it.
        /// </summary>
        public IList<Sp_sellProperty> SpSellPropertyList { set; get; }
    }
}
