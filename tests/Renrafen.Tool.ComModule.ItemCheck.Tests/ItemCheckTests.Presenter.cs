using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace Renrafen.Tool.ComModule.ItemCheck.Tests
{
    public partial class ItemCheckTests
    {
        /// <summary>
        /// The check job as a tool starts it: the module's presenter, its check service and the
        /// checker of the items' platform, each item's result kept on the item.
        /// </summary>
        [Fact]
        public void CheckingItemsThroughThePresenterKeepsEachItemsResult()
        {
            Sys_shop shop = _site.Shell.Insert(new Sys_shop { Name = "测试店铺", Sysid = 1, Istmall = 0 });
            Sp_item good = Item(AddGoodItem());
            Sp_item bad = Item(AddGoodItem());
            good.Shopid = shop.Id;
            bad.Shopid = shop.Id;
            bad.Name = string.Empty;
            _session.UpdateByKey(good);
            _session.UpdateByKey(bad);

            IItemCheckPresenter presenter = ObjectGetter.GetPresenter<IItemCheckPresenter>();
            presenter.ToolCode = ToolCode;
            presenter.CheckItemByIdListNoProgress(new List<int> { good.Id, bad.Id });

            Assert.Equal(1, Item(good.Id).Integrity);
            Assert.Equal(0, Item(bad.Id).Integrity);
            Assert.Equal("商品名称不能为空", Item(bad.Id).Modifyinfo);
        }
    }
}
