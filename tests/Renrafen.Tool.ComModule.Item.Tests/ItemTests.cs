using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Item.Service;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace Renrafen.Tool.ComModule.Item.Tests
{
    /// <summary>
    /// The item editor's work on the tool database (see ModuleSite): a Taobao item of a shop is
    /// opened, edited, saved as a test copy for checking and saved over the item.
    /// </summary>
    public class ItemTests : IDisposable
    {
        private readonly ModuleSite _site;
        private readonly Session _tool;

        public ItemTests()
        {
            _site = new ModuleSite(typeof(ItemTaobaoService).Assembly);
            _tool = _site.Tool;
        }

        /// <summary>
        /// Presenters whose views stay out of the build (their controls are in no part): registered,
        /// but not resolvable until those views come in.
        /// </summary>
        public static readonly string[] ViewsOut =
        {
            "IPropertyIxvonexPresenter", "ISellInfoIxvonexPresenter"
        };

        [Fact]
        public void TheModuleLoadsAsAToolFolderAndEveryRegisteredPresenterServiceAndDaoResolves()
        {
            Type[] registered = typeof(ItemTaobaoService).Assembly.GetTypes()
                .Where(t => t.IsInterface && (t.Name.EndsWith("Presenter") || t.Name.EndsWith("Service") || t.Name.EndsWith("Dao")))
                .Where(t => ObjectGetter.Container.IsRegistered(t)).ToArray();
            Assert.Equal(17, registered.Count(t => t.Name.EndsWith("Service")));
            Assert.Equal(7, registered.Count(t => t.Name.EndsWith("Dao")));
            foreach (Type type in registered.Where(t => !ViewsOut.Contains(t.Name)))
            {
                Assert.NotNull(ObjectGetter.Container.Resolve(type));
            }
            // the item form opens the Taobao page under its name
            Assert.IsType<Presenter.ItemTaobaoPresenter>(ObjectGetter.GetPresenterByName<IPresenter.IItemPresenter>("Item_Taobao"));
        }

        /// <summary>
        /// The Taobao item service over the module's Taobao item dao, as its registers join them.
        /// </summary>
        private ItemTaobaoService Service()
        {
            Type daoType = typeof(ItemTaobaoService).Assembly.GetType("Renrafen.Tool.ComModule.Item.Dao.ItemTaobaoDao");
            ItemTaobaoService service = new ItemTaobaoService((IItemTaobaoDao)Activator.CreateInstance(daoType, true));
            service.ToolCode = ModuleSite.ToolCode;
            return service;
        }

        [Fact]
        public void AnOpenedItemIsEditedSavedAsATestCopyAndSavedOverTheItem()
        {
            Sys_shop shop = _site.Shell.Insert(new Sys_shop { Name = "测试店铺", Sysid = 1 });
            Sp_item item = _tool.Insert(new Sp_item { Shopid = shop.Id, Sysid = 1, Name = "纯棉短袖T恤", Price = 59, Nums = 10, Del = 0 });
            _tool.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>全棉面料</p>" });
            _tool.Insert(new Sp_pictures { Itemid = item.Id, Picindex = 1, Url = "http://img.example/1.jpg", Keys = "11" });
            _tool.Insert(new Sp_sysSort { Itemid = item.Id, Syssortid = ModuleSite.SortId });
            _tool.Insert(new Sp_property { Itemid = item.Id, Propertyid = 20000, Name = "品牌", Value = "20000:3275069", Issellpro = 0 });
            _tool.Insert(new Sp_property { Itemid = item.Id, Propertyid = 1627207, Name = "颜色", Value = "1627207:28320", Issellpro = 1 });
            _tool.Insert(new Sp_sellProperty { Itemid = item.Id, Sellproinfos = "1627207:28320", Price = 59, Nums = 10, Code = "A1" });
            ItemTaobaoService service = Service();

            ItemTaobaoViewEntity viewEntity = service.GetItemDetail(item.Id);
            Assert.Equal(shop.Id, viewEntity.SysShop.Id);
            Assert.Equal("纯棉短袖T恤", viewEntity.BaseInfoTaobaoViewEntity.Sp_item.Name);
            Assert.Equal("<p>全棉面料</p>", viewEntity.Content);
            Assert.Equal("http://img.example/1.jpg", viewEntity.BaseInfoTaobaoViewEntity.PictureInfoList.Single().FullPath);
            Assert.Equal(ModuleSite.SortId, viewEntity.PropertyTaobaoViewEntity.SysSortId);
            Assert.Equal("20000:3275069", viewEntity.PropertyTaobaoViewEntity.PropertyList.Single().Value);
            Assert.Equal("颜色", viewEntity.SellPropertyTaobaoViewEntity.SellPropertyList.Single().Name);
            Assert.Equal("A1", viewEntity.SellPropertyTaobaoViewEntity.SellPropertyValueList.Single().Code);

            // the editor's changes: title, price, description, the SKU's price, a local main picture
            string picture = Path.Combine(Path.GetTempPath(), "item-" + Guid.NewGuid().ToString("N") + ".jpg");
            using (Bitmap bitmap = new Bitmap(40, 40))
            {
                bitmap.Save(picture, ImageFormat.Jpeg);
            }
            viewEntity.BaseInfoTaobaoViewEntity.Sp_item.Name = "纯棉短袖T恤 新款";
            viewEntity.BaseInfoTaobaoViewEntity.Sp_item.Price = 49;
            viewEntity.BaseInfoTaobaoViewEntity.PictureInfoList.Insert(0, new PictureInfo { FullPath = picture, PicIndex = 0, PicKey = 10 });
            viewEntity.Content = "<p>全棉面料，新款</p>";
            viewEntity.SellPropertyTaobaoViewEntity.SellPropertyValueList.Single().Price = 49;

            int testId = service.CreateTestItem(viewEntity);
            Sp_item copy = _tool.GetEntityByKey<Sp_item>(testId);
            Assert.NotEqual(item.Id, testId);
            Assert.Equal(1, copy.Del); // a test copy stays out of the item lists
            Assert.Equal("纯棉短袖T恤 新款", copy.Name);
            Assert.True(File.Exists(Path.Combine(AppConfig.CurrentDomainDirectory, copy.Photo)));
            Assert.Equal("<p>全棉面料，新款</p>", _tool.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", testId).Content);
            Assert.Equal(2, _tool.GetCount<Sp_property>("itemId={0}", testId));

            service.UpdateItem(viewEntity, item.Id);
            service.DeleteTestItem(testId);

            Assert.Null(_tool.GetEntityByKey<Sp_item>(testId));
            Assert.Equal(0, _tool.GetCount<Sp_sellProperty>("itemId={0}", testId));
            Sp_item saved = _tool.GetEntityByKey<Sp_item>(item.Id);
            Assert.Equal("纯棉短袖T恤 新款", saved.Name);
            Assert.Equal(49, saved.Price);
            Assert.Equal(0, saved.Del);
            Assert.Equal("<p>全棉面料，新款</p>", _tool.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", item.Id).Content);
            Sp_sellProperty sku = _tool.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", item.Id).Single();
            Assert.Equal(49, sku.Price);
            Assert.Equal("A1", sku.Code);
            Assert.Equal(new[] { "", "http://img.example/1.jpg" }, _tool.GetEntityListByWhere<Sp_pictures>("itemId={0}", item.Id).OrderBy(p => p.Picindex).Select(p => p.Url).ToArray());
            Assert.Equal(ModuleSite.SortId, _tool.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", item.Id).Syssortid);
            File.Delete(picture);
        }

        [Fact]
        public void AnItemWithoutADescriptionOrCategoryRowIsSavedWithThemUnderItsId()
        {
            Sys_shop shop = _site.Shell.Insert(new Sys_shop { Name = "测试店铺", Sysid = 1 });
            Sp_item item = _tool.Insert(new Sp_item { Shopid = shop.Id, Sysid = 1, Name = "纯棉短袖T恤", Price = 59, Nums = 10, Del = 0 });
            ItemTaobaoService service = Service();
            ItemTaobaoViewEntity viewEntity = service.GetItemDetail(item.Id);
            viewEntity.Content = "<p>全棉面料</p>";
            viewEntity.PropertyTaobaoViewEntity.SysSortId = ModuleSite.SortId;

            service.UpdateItem(viewEntity, item.Id);

            Assert.Equal("<p>全棉面料</p>", _tool.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", item.Id).Content);
            Assert.Equal(ModuleSite.SortId, _tool.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", item.Id).Syssortid);
        }

        public void Dispose()
        {
            _site.Dispose();
        }
    }
}
