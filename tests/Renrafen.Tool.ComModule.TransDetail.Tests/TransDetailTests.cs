using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.Dao;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;
using TypeEnum = Renrafen.Tool.ComModule.DbEntity.Sp_transferRecord.TransDetailTypeEnum;

namespace Renrafen.Tool.ComModule.TransDetail.Tests
{
    public class TransDetailTests
    {
        private readonly TransDetailSite _site = new TransDetailSite();

        [Fact]
        public void RegistersResolveEveryPresenterAndTheServiceOfEachTransferType()
        {
            Assert.Equal("ProgressBarPresenter", ObjectGetter.GetPresenter<IProgressBarPresenter>().GetType().Name);
            Assert.Equal("TransDetailPresenter", ObjectGetter.GetPresenter<ITransDetailPresenter>().GetType().Name);
            Assert.Equal("TransTaobaoToTmallPresenter", ObjectGetter.GetPresenter<ITransTaobaoToTmallPresenter>().GetType().Name);
            Assert.Equal("TransDetailService", ObjectGetter.GetService<ITransDetailService>().GetType().Name);
            // a record's type, as the Dao gives it from the two platforms, names the service the presenter takes
            var expected = new Dictionary<TypeEnum, string>
            {
                { TransDetailDao.GetTransDetailType(1, 1), "TransTaobaoToTaobaoService" },
                { TransDetailDao.GetTransDetailType(1, 9), "TransTaobaoToJingdongService" },
                { TransDetailDao.GetTransDetailType(2, 9), "TransPaipaiToJingdongService" },
                { TransDetailDao.GetTransDetailType(7, 7), "TransIxvonexToIxvonexService" },
                { TransDetailDao.GetTransDetailType(1, 7), "TransTaobaoToIxvonexService" },
                { TransDetailDao.GetTransDetailType(2, 1), "TransPaipaiToTaobaoService" },
                { TransDetailDao.GetTransDetailType(9, 1), "TransJingdongToTaobaoService" },
            };
            foreach (var pair in expected)
            {
                Assert.Equal(pair.Value, ObjectGetter.GetServiceByName<ICommonTransDetailService>(pair.Key.ToString()).GetType().Name);
            }
            Assert.Equal(TypeEnum.None, TransDetailDao.GetTransDetailType(9, 7));
            Assert.Equal(TypeEnum.None, TransDetailDao.GetTransDetailType(0, 1));
        }

        private Sys_sysSort AddSort(int sysId, string keys, string name, int valueId)
        {
            var shell = TransDetailSite.Shell;
            Sys_sysSort sort = shell.Insert(new Sys_sysSort { Sysid = sysId, Keys = keys, Name = name, Levels = 1 });
            shell.Insert(new Sys_downloadPropertyInfo { Sortid = sort.Id, Sorttype = 0, Downloadstate = 1, Updatestate = 1, Latestupdatetime = DateTime.Now, Modifytime = DateTime.Now });
            Sys_sysProperty pro = shell.Insert(new Sys_sysProperty { Sysid = sysId, Sortid = sort.Id, Name = "材质", Keys = "20021", Levels = 1, Valuetype = 0, Parentid = 0, Issellpro = false });
            shell.Insert(new Sys_sysPropertyValue { Sysid = sysId, Sortid = sort.Id, Propertyid = pro.Id, Name = "丝绸", Value = "20021:105" });
            shell.Insert(new Sys_sysPropertyValue { Sysid = sysId, Sortid = sort.Id, Propertyid = pro.Id, Name = "棉", Value = "20021:" + valueId });
            return sort;
        }

        /// <summary>
        /// A Taobao item (category 连衣裙, property 材质=棉, shop category 夏季新品) and its record for the target shop
        /// and category; the presenter runs the task to its end.
        /// </summary>
        private Sp_transferRecord Transfer(Sys_shop to, Sys_sysSort toSort, Sp_item item, out Sp_task task)
        {
            var shell = TransDetailSite.Shell;
            Sys_shop from = shell.Insert(new Sys_shop { Sysid = 1, Name = "源店", Username = "from" });
            Sys_sysSort dress = AddSort(1, "50010850", "连衣裙", 3267);
            Sys_shopSort fromShopSort = shell.Insert(new Sys_shopSort { Shopid = from.Id, Sortname = "夏季新品" });
            var tool = _site.Tool;
            task = tool.Insert(new Sp_task { Shopid = to.Id });
            item.Taskid = task.Id;
            item.Shopid = from.Id;
            item.Sysid = 1;
            item.Syssortid = dress.Id;
            item = tool.Insert(item);
            tool.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>纯棉</p>" });
            tool.Insert(new Sp_sysSort { Itemid = item.Id, Syssortid = dress.Id, Shopid = from.Id, Sysid = 1 });
            tool.Insert(new Sp_property { Itemid = item.Id, Propertyid = PropertyOf(dress), Name = "棉", Value = "20021:3267", Issellpro = 0, Shopid = from.Id, Sysid = 1 });
            tool.Insert(new Sp_shopSort { Itemid = item.Id, Shopid = from.Id, Shopsortid = fromShopSort.Id, Shopsort = "夏季新品" });
            Sp_transferRecord record = tool.Insert(new Sp_transferRecord { Sourceitemid = item.Id, Sourceitemname = item.Name, Sourcesortid = dress.Id, Sourcesortname = "连衣裙", Targetshopid = to.Id, Targetsysid = to.Sysid, Targetsortid = toSort.Id, Targetsortname = toSort.Name });

            ITransDetailPresenter presenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
            presenter.ToolCode = TransDetailSite.ToolCode;
            int ended = -1;
            presenter.AutoTransEnd += (total, done) => ended = done;
            presenter.Start(task.Id);
            Assert.True(TransDetailSite.WaitFor(() => ended >= 0));
            Assert.Equal(1, ended);
            return tool.GetFristEntityByWhere<Sp_transferRecord>("id={0}", record.Id);
        }

        private static int PropertyOf(Sys_sysSort sort)
        {
            return TransDetailSite.Shell.GetFristEntityByWhere<Sys_sysProperty>("sortId={0}", sort.Id).Id;
        }

        /// <summary>
        /// Taobao to Taobao: a new item in the target shop with the target category, its properties mapped onto
        /// the target category's properties and values, its shop category matched by name; the record keeps the
        /// new item and the task is marked done.
        /// </summary>
        [Fact]
        public void TransferCopiesTheItemIntoTheTargetCategoryWithItsPropertiesMapped()
        {
            Sys_shop to = TransDetailSite.Shell.Insert(new Sys_shop { Sysid = 1, Name = "目标店", Username = "to" });
            Sys_sysSort skirt = AddSort(1, "1623", "半身裙", 3268);
            Sys_shopSort toShopSort = TransDetailSite.Shell.Insert(new Sys_shopSort { Shopid = to.Id, Sortname = "夏季新品" });
            Sp_task task;
            Sp_transferRecord record = Transfer(to, skirt, new Sp_item { Name = "纯棉连衣裙", Code = "A1", Price = 99m, Nums = 5, Del = 0 }, out task);

            var tool = _site.Tool;
            Assert.True(record.Targetitemid > 0);
            Sp_item copy = tool.GetFristEntityByWhere<Sp_item>("id={0}", record.Targetitemid);
            Assert.Equal(to.Id, copy.Shopid);
            Assert.Equal("纯棉连衣裙", copy.Name);
            Assert.Equal(skirt.Id, tool.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", copy.Id).Syssortid);
            Sp_property mapped = tool.GetEntityListByWhere<Sp_property>("itemId={0}", copy.Id).Single();
            Assert.Equal(PropertyOf(skirt), mapped.Propertyid);
            Assert.Equal("20021:3268", mapped.Value);
            Assert.Equal(toShopSort.Id, tool.GetFristEntityByWhere<Sp_shopSort>("itemId={0}", copy.Id).Shopsortid);
            Assert.Equal("<p>纯棉</p>", tool.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", copy.Id).Content);
            Assert.Equal(1, tool.GetEntityByKey<Sp_task>(task.Id).Datatype);
            Assert.Equal(1, tool.GetEntityListByWhere<Sp_property>("itemId={0}", record.Sourceitemid).Count);
        }

        /// <summary>
        /// Taobao to Jingdong: the new item is a JD item with its JD row (name and selling point cut to 45
        /// characters, market price the price where the item has none, stock, item number).
        /// </summary>
        [Fact]
        public void TransferToJingdongSavesTheJdItemRow()
        {
            Sys_shop to = TransDetailSite.Shell.Insert(new Sys_shop { Sysid = 9, Name = "京东店", Username = "jd" });
            Sys_sysSort jdSort = AddSort(9, "1354", "连衣裙", 3269);
            string sellPoint = new string('好', 50);
            Sp_task task;
            Sp_transferRecord record = Transfer(to, jdSort, new Sp_item { Name = "纯棉连衣裙", SellPoint = sellPoint, Code = "A1", Price = 80m, Nums = 4, Del = 0 }, out task);

            var tool = _site.Tool;
            Sp_item copy = tool.GetFristEntityByWhere<Sp_item>("id={0}", record.Targetitemid);
            Assert.Equal(9, copy.Sysid);
            Assert.Equal(to.Id, copy.Shopid);
            Sp_jdItem jd = tool.GetFristEntityByWhere<Sp_jdItem>("itemId={0}", copy.Id);
            Assert.Equal(sellPoint.Substring(0, 45), jd.Adcontent);
            Assert.Equal(80m, jd.Marketprice);
            Assert.Equal(1m, jd.Pricerise);
            Assert.Equal(4, jd.Stocknum);
            Assert.Equal("A1", jd.Itemnum);
            Assert.Equal(PropertyOf(jdSort), tool.GetEntityListByWhere<Sp_property>("itemId={0}", copy.Id).Single().Propertyid);
        }

        /// <summary>
        /// A record of two platforms that have no conversion (a JD item for an Alibaba international shop) is
        /// counted as handled: the transfer still ends and the task is marked done.
        /// </summary>
        [Fact]
        public void ARecordWithoutAConversionServiceStillLetsTheTransferEnd()
        {
            var tool = _site.Tool;
            Sys_shop to = TransDetailSite.Shell.Insert(new Sys_shop { Sysid = 7, Name = "国际站", Username = "intl" });
            Sp_task task = tool.Insert(new Sp_task { Shopid = to.Id });
            Sp_item item = tool.Insert(new Sp_item { Taskid = task.Id, Sysid = 9, Name = "京东T恤", Del = 0 });
            tool.Insert(new Sp_transferRecord { Sourceitemid = item.Id, Sourceitemname = item.Name, Targetshopid = to.Id, Targetsysid = 7 });

            ITransDetailPresenter presenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
            presenter.ToolCode = TransDetailSite.ToolCode;
            int ended = -1;
            presenter.AutoTransEnd += (total, done) => ended = done;
            presenter.Start(task.Id);
            Assert.True(TransDetailSite.WaitFor(() => ended >= 0));
            Assert.Equal(1, tool.GetEntityByKey<Sp_task>(task.Id).Datatype);
        }

        /// <summary>
        /// All items are valid once every record has a transferred item whose check found nothing.
        /// </summary>
        [Fact]
        public void AllItemsValidOnlyWhenEveryTransferredItemPassedItsCheck()
        {
            ITransDetailService service = ObjectGetter.GetService<ITransDetailService>();
            service.ToolCode = TransDetailSite.ToolCode;
            Assert.True(service.AllItemsValid());
            Sp_transferRecord record = _site.Tool.Insert(new Sp_transferRecord { Sourceitemid = 1, Targetitemid = 0 });
            Assert.False(service.AllItemsValid());
            record.Targetitemid = 7;
            _site.Tool.UpdateByKey(record);
            Assert.True(service.AllItemsValid());
            service.SaveCheckResult(7, "标题过长");
            Assert.False(service.AllItemsValid());
            service.SaveCheckResult(7, string.Empty);
            Assert.True(service.AllItemsValid());
        }
    }
}
