using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.Service;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace Renrafen.Tool.ComModule.Batch.Tests
{
    /// <summary>
    /// The batch edits of the module on items of a tool database (see ModuleSite), through the
    /// presenters and services as the module's registers join them.
    /// </summary>
    public class BatchTests : IDisposable
    {
        private readonly ModuleSite _site;
        private readonly Session _tool;

        public BatchTests()
        {
            _site = new ModuleSite(typeof(NameTaobaoService).Assembly);
            _tool = _site.Tool;
        }

        public void Dispose()
        {
            _site.Dispose();
        }

        private IList<int> Items(params string[] names)
        {
            return names.Select(n => _tool.Insert(new Sp_item { Shopid = 1, Sysid = 1, Name = n, Del = 0 }).Id).ToList();
        }

        private T Service<T>() where T : ICommonServiceBase
        {
            T service = ObjectGetter.GetService<T>();
            service.ToolCode = ModuleSite.ToolCode;
            return service;
        }

        [Fact]
        public void TheModuleLoadsAsAToolFolderAndEveryRegisteredPresenterServiceAndDaoResolves()
        {
            Type[] registered = typeof(NameTaobaoService).Assembly.GetTypes()
                .Where(t => t.IsInterface && (t.Name.EndsWith("Presenter") || t.Name.EndsWith("Service") || t.Name.EndsWith("Dao")))
                .Where(t => ObjectGetter.Container.IsRegistered(t)).ToArray();
            Assert.Contains(typeof(INameTaobaoPresenter), registered);
            foreach (Type type in registered)
            {
                Assert.NotNull(ObjectGetter.Container.Resolve(type));
            }
            // the item list and the batch edit tool ask for a batch presenter by its edit type's name
            Assert.IsAssignableFrom<INameTaobaoPresenter>(ObjectGetter.GetPresenterByName<IBatchItemPresenter>("BatchEdit_Name_Taobao"));
            Assert.IsAssignableFrom<IAuctionPointTaobaoPresenter>(ObjectGetter.GetPresenterByName<IBatchItemPresenter>("BatchEdit_AuctionPoint_Taobao"));
        }

        [Fact]
        public void ABatchTitleChangeIsAppliedToTheChosenItemsAndKept()
        {
            IList<int> ids = Items("纯棉T恤", "真丝衬衫", "羊毛大衣");
            IBatchItemPresenter presenter = ObjectGetter.GetPresenterByName<IBatchItemPresenter>("BatchEdit_Name_Taobao");
            presenter.ToolCode = ModuleSite.ToolCode;
            BatchEditTypeEnum ended = BatchEditTypeEnum.BatchEdit_None;
            presenter.SaveEnd += t => ended = t;

            presenter.BatchItem(ids.Take(2).ToList(), "Summer sale 2026");

            Assert.Equal(BatchEditTypeEnum.BatchEdit_Name_Taobao, ended);
            Assert.Equal(new[] { "Summer sale 2026", "Summer sale 2026", "羊毛大衣" }, ids.Select(id => _tool.GetEntityByKey<Sp_item>(id).Name).ToArray());
        }

        [Fact]
        public void BatchPriceAndStockChangesAreAppliedToTheChosenItemsAndKept()
        {
            IList<int> ids = Items("a", "b", "c");
            IBatchItemPresenter price = ObjectGetter.GetPresenterByName<IBatchItemPresenter>("BatchEdit_Price_Taobao");
            IBatchItemPresenter nums = ObjectGetter.GetPresenterByName<IBatchItemPresenter>("BatchEdit_Nums_Taobao");
            price.ToolCode = nums.ToolCode = ModuleSite.ToolCode;

            price.BatchItem(ids.Take(2).ToList(), "39.9");
            nums.BatchItem(ids.Take(2).ToList(), "120");

            Assert.Equal(new[] { 39.9m, 39.9m, 0m }, ids.Select(id => _tool.GetEntityByKey<Sp_item>(id).Price).ToArray());
            Assert.Equal(new[] { 120, 120, 0 }, ids.Select(id => _tool.GetEntityByKey<Sp_item>(id).Nums).ToArray());
        }

        [Fact]
        public void PriceFormulasRoundAsChosenChangeTheSellPropertiesOnRequestAndOutOfRangePricesFail()
        {
            int cheap = _tool.Insert(new Sp_item { Name = "a", Price = 10m }).Id;
            int dear = _tool.Insert(new Sp_item { Name = "b", Price = 99m }).Id;
            int sku = _tool.Insert(new Sp_sellProperty { Itemid = dear, Price = 90m, Nums = 1 }).Id;
            IPriceTaobaoService service = Service<IPriceTaobaoService>();
            PriceTaobaoViewEntity edit = new PriceTaobaoViewEntity { SourceViewEntityList = service.GetSourceViewEntityList(new[] { cheap, dear }) };
            Assert.Equal("请选择修改方式", service.CheckUserOpt(edit));
            edit.ChangeType = PriceTaobaoViewEntity.ChangeTypeEnum.Formula;
            edit.OperationType = PriceTaobaoViewEntity.OperationTypeEnum.Division;
            edit.OperationNum = "0";
            Assert.Equal("除数不能为0", service.CheckUserOpt(edit));

            edit.OperationType = PriceTaobaoViewEntity.OperationTypeEnum.Multiple;
            edit.OperationNum = "0.885";
            edit.RoundType = PriceTaobaoViewEntity.RoundTypeEnum.Jiao;
            edit.UpdateSellPropertyPrice = true;
            IList<BatchItemViewEntity> failed;
            service.SaveChange(edit, out failed);
            Assert.Empty(failed);
            Assert.Equal(8.9m, _tool.GetEntityByKey<Sp_item>(cheap).Price);
            Assert.Equal(87.6m, _tool.GetEntityByKey<Sp_item>(dear).Price);
            Assert.Equal(79.7m, _tool.GetEntityByKey<Sp_sellProperty>(sku).Price);

            edit.SourceViewEntityList = service.GetSourceViewEntityList(new[] { cheap, dear });
            edit.OperationType = PriceTaobaoViewEntity.OperationTypeEnum.Minus;
            edit.OperationNum = "10";
            edit.UpdateSellPropertyPrice = false;
            service.SaveChange(edit, out failed);
            Assert.Equal(cheap, failed.Single().ItemId); // 8.9 - 10 is no price
            Assert.Equal(8.9m, _tool.GetEntityByKey<Sp_item>(cheap).Price);
            Assert.Equal(77.6m, _tool.GetEntityByKey<Sp_item>(dear).Price);
            Assert.Equal(79.7m, _tool.GetEntityByKey<Sp_sellProperty>(sku).Price);
        }

        [Fact]
        public void AStockChangeChecksItsRangeAndLeavesItemsWithSellPropertiesToTheirSum()
        {
            IList<int> ids = Items("a", "b");
            _tool.Insert(new Sp_sellProperty { Itemid = ids[1], Price = 1m, Nums = 3 });
            INumsTaobaoService service = Service<INumsTaobaoService>();
            Assert.NotEmpty(service.CheckUserOpt("1000000"));
            Assert.NotEmpty(service.CheckUserOpt("-1"));
            Assert.Equal(1, service.GetSellProCount(ids[1]));

            service.SaveChange(new NumsTaobaoViewEntity { Nums = "abc", SourceViewEntityList = service.GetSourceViewEntityList(ids) });
            service.SaveChange(new NumsTaobaoViewEntity { Nums = "50", SourceViewEntityList = service.GetSourceViewEntityList(ids) });

            Assert.Equal(new[] { 50, 0 }, ids.Select(id => _tool.GetEntityByKey<Sp_item>(id).Nums).ToArray());
        }

        [Fact]
        public void TitleEditsAddFindAndReplaceAndTooLongTitlesAreReportedAndNotSaved()
        {
            IList<int> ids = Items("cotton tee", "silk shirt");
            INameTaobaoService service = Service<INameTaobaoService>();
            NameTaobaoViewEntity edit = new NameTaobaoViewEntity { SourceViewEntityList = service.GetSourceViewEntityList(ids) };
            Assert.Equal("请选择修改方式", service.CheckUserOpt(edit));
            edit.ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.Add;
            Assert.Equal("请输入要添加的前缀或后缀", service.CheckUserOpt(edit));
            edit.ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace;
            Assert.Equal("请输入要查找的内容", service.CheckUserOpt(edit));

            edit.ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.Add;
            edit.Prefix = "new ";
            edit.Suffix = " 2026";
            IList<BatchItemViewEntity> preview;
            string error;
            service.GetPreviewResult(edit, out preview, out error);
            Assert.Equal(new[] { "new cotton tee 2026", "new silk shirt 2026" }, preview.Select(p => p.EditedValue).ToArray());
            Assert.Equal("cotton tee", _tool.GetEntityByKey<Sp_item>(ids[0]).Name); // a preview keeps nothing

            edit.ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace;
            edit.FindText = "shirt";
            edit.ReplaceText = "blouse with a very long description that goes past sixty bytes";
            IList<BatchItemViewEntity> failed;
            service.SaveChange(edit, out failed);
            Assert.Equal(ids[1], failed.Single().ItemId);
            Assert.Equal("cotton tee", _tool.GetEntityByKey<Sp_item>(ids[0]).Name);
            Assert.Equal("silk shirt", _tool.GetEntityByKey<Sp_item>(ids[1]).Name);
        }

        [Fact]
        public void APaipaiPriceRiseIsCheckedAndKeptForTheChosenItems()
        {
            IList<int> ids = Items("a", "b");
            IPriceRisePaipaiService service = Service<IPriceRisePaipaiService>();
            Assert.False(service.IsRightForPriceRise("0"));
            Assert.False(service.IsRightForPriceRise("-2"));
            Assert.False(service.IsRightForPriceRise("1.2.3"));
            Assert.True(service.IsRightForPriceRise("2.5"));

            IList<BatchItemViewEntity> rows = service.GetViewEntityList(new[] { ids[0] });
            service.Save(rows, 2.5);

            Assert.Equal(2.5m, _tool.GetEntityByKey<Sp_item>(ids[0]).Pricerise);
            Assert.Equal("2.5", service.GetViewEntityList(new[] { ids[0] }).Single().CurrentValue);
            Assert.Equal(0m, _tool.GetEntityByKey<Sp_item>(ids[1]).Pricerise);
        }

        [Fact]
        public void YesNoEditsWriteTheirColumnAndAnEmptyValueWritesNothing()
        {
            IList<int> ids = Items("a", "b");
            Service<ITicketTaobaoService>().Save(ids, "1");
            Service<IRmdPaipaiService>().Save(new[] { ids[0] }, "1");
            Service<IRmdPaipaiService>().Save(new[] { ids[1] }, "2"); // anything but 1 is no
            Service<IReturnTaobaoService>().Save(ids, "");

            Sp_item first = _tool.GetEntityByKey<Sp_item>(ids[0]), second = _tool.GetEntityByKey<Sp_item>(ids[1]);
            Assert.Equal(new[] { "1", "1" }, new[] { first.Isticket, second.Isticket });
            Assert.Equal(new[] { "1", "0" }, new[] { first.Isrmd, second.Isrmd });
            Assert.Equal("a", first.Name);
        }

        [Fact]
        public void AShopCategoryEditTakesTheFirstItemsShopAndReplacesTheItemsCategories()
        {
            int mine = _tool.Insert(new Sp_item { Shopid = 7, Name = "a" }).Id;
            int other = _tool.Insert(new Sp_item { Shopid = 8, Name = "b" }).Id;
            _tool.Insert(new Sp_shopSort { Itemid = mine, Shopid = 7, Shopsortid = 1, Shopsort = "旧分类" });
            IShopSortPaipaiService service = Service<IShopSortPaipaiService>();

            int shopId;
            IList<BatchItemViewEntity> rows = service.GetSourceViewEntityList(new[] { mine, other }, out shopId);
            Assert.Equal(7, shopId);
            Assert.Equal(mine, rows.Single().ItemId);

            service.SaveChange(new ShopSortPaipaiViewEntity
            {
                SourceViewEntityList = rows,
                SysShopSortList = new List<Sys_shopSort> { new Sys_shopSort { Id = 21, Shopid = 7, Sortname = "上衣" }, new Sys_shopSort { Id = 22, Shopid = 7, Sortname = "新品" } }
            });

            Assert.Equal(new[] { "上衣", "新品" }, _tool.GetEntityListByWhere<Sp_shopSort>("itemId={0}", mine).Select(s => s.Shopsort).ToArray());
            Sp_item saved = _tool.GetEntityByKey<Sp_item>(mine);
            Assert.Equal("上衣,新品", saved.Shopsortnames);
            Assert.Equal(",21,22,", saved.Shopsortids);
        }
    }
}
