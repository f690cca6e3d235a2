// UpdateDbSql: taken from the order query tool's copy (projects/jalrero.OrderSaleQuery), itself after projects/jalrero.OrderPrint/Common/UpdateDbSql.cs.
namespace jalrero.WeldeNo.Common
{
    /// <summary>
    /// 工具数据库升级脚本：一个root元素，每个版本一个version元素，其中的sql元素按顺序执行
    /// Upgrade script of the tool's database (DB/nsdata.sdf), handed by ToolPresenter.OnInitialTool to UpgradeToolDb: the shell runs
    /// the versions newer than the tool's last version. The tables are those of the tool's entities (jalrero.WeldeNo.DbEntity), with
    /// the columns they read; bill_fieldUpOn and the columns ToolDao adds at the start (printCount, encrypted receiver, ...)
    /// are made by ToolDao itself (CreateTableFieldUpOn, InsertOrderFiled, ...), the order modules' tables by the modules (their DB/*.sql).
    /// ToolDao adds export fields and list columns with DateTime.Now as text of the current culture, which SQLite cannot read back as a date: triggers
    /// store the insert time in SQLite's date form (else the export and the order list, which read them, fail on them).
    /// </summary>
    public static class UpdateDbSql
    {
        /// <summary>
        /// 获取升级脚本
        /// </summary>
        public static string GetUpdateSql()
        {
            string strReturn = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            strReturn += GetUpdateSqlOf10001();
            strReturn += "</root>";
            return strReturn;
        }

        /// <summary>
        /// 1.00.01：订单、订单商品、商品库（录入订单选用）、发货人、打印设置、列设置、导出字段、简称、评价模板、网店默认设置；导出字段的首批记录（订单导出可选的字段，按此顺序）；订单列表各页（所有订单、待打印/已打印快递单、发货单）的首批列
        /// </summary>
        private static string GetUpdateSqlOf10001()
        {
            return @"<version value=""1.00.01"">
                            <sql allowFail=""true"">
                            create table if not exists bill_appraiseTemplate (id integer primary key autoincrement, appraiselevel int null, appraisecontent
                            nvarchar(500) null, isdefault bit null, modifytime datetime null)
                            </sql>
                            <sql allowFail=""true"">
                            create table if not exists bill_column (id integer primary key autoincrement, width int null, columnname nvarchar(500) null, columncode
                            nvarchar(500) null, modifytime datetime null)
                            </sql>
                            <sql allowFail=""true"">
                            create table if not exists bill_deliveryAddress (id integer primary key autoincrement, shopid int null, contact nvarchar(500) null, province
                            nvarchar(500) null, city nvarchar(500) null, district nvarchar(500) null, streetaddress nvarchar(500) null, zip nvarchar(500) null,
                            telephone nvarchar(500) null, mobile nvarchar(500) null, companyname nvarchar(500) null, isdefault bit null, remark nvarchar(500) null,
                            addressonlinekey nvarchar(500) null, modifytime datetime null, deliveryname nvarchar(500) null, custom1 nvarchar(500) null, custom2
                            nvarchar(500) null, custom3 nvarchar(500) null)
                            </sql>
                            <sql allowFail=""true"">
                            create table if not exists bill_exportField (id integer primary key autoincrement, fieldname nvarchar(500) null, fieldcode nvarchar(500)
                            null, canexport bit null, sortindex int null, modifytime datetime null)
                            </sql>
                            <sql allowFail=""true"">
                            create trigger if not exists bill_exportField_modifytime after insert on bill_exportField when new.modifytime not like '____-__-__%'
                            begin update bill_exportField set modifytime = datetime('now', 'localtime') where id = new.id; end
                            </sql>
                            <sql allowFail=""true"">
                            create trigger if not exists bill_column_modifytime after insert on bill_column when new.modifytime not like '____-__-__%'
                            begin update bill_column set modifytime = datetime('now', 'localtime') where id = new.id; end
                            </sql>
                            <sql allowFail=""true"">
                            create table if not exists bill_grid (id integer primary key autoincrement, gridname nvarchar(500) null, gridcode nvarchar(500) null,
                            modifytime datetime null)
                            </sql>
                            <sql allowFail=""true"">
                            create table if not exists bill_gridColumn (id integer primary key autoincrement, gridname nvarchar(500) null, gridcode nvarchar(500) null,
                            columnname nvarchar(500) null, columncode nvarchar(500) null, sortindex int null, modifytime datetime null)
                            </sql>
                            <sql allowFail=""true"">
                            create trigger if not exists bill_gridColumn_modifytime after insert on bill_gridColumn when new.modifytime not like '____-__-__%'
                            begin update bill_gridColumn set modifytime = datetime('now', 'localtime') where id = new.id; end
                            </sql>
                            <sql allowFail=""true"">
                            create table if not exists bill_itemShortName (id integer primary key autoincrement, itemname nvarchar(500) null, itemshortname
                            nvarchar(500) null, code nvarchar(500) null, onlinekey nvarchar(500) null, modifytime datetime null, shopid int null, weight nvarchar(500)
                            null)
                            </sql>
                            <sql allowFail=""true"">
                            create table if not exists bill_order (id integer primary key autoincrement, productname nvarchar(500) null, nums int null, outercode
                            nvarchar(500) null, billtype int null, shopid int null, printedShopId int null, ordercode nvarchar(500) null, state int null, tradetime
                            datetime null, buyeraccount nvarchar(500) null, buyernick nvarchar(500) null, buyername nvarchar(500) null, buyeraddress nvarchar(500) null,
                            buyerphone nvarchar(500) null, buyeremail nvarchar(500) null, buyerimtype int null, buyerimaccount nvarchar(500) null, buyermessage
                            nvarchar(500) null, shippingtype int null, postfee decimal(18,2) null, totalfee decimal(18,2) null, payment decimal(18,2) null,
                            payacounttype int null, payacount nvarchar(500) null, tradecode nvarchar(500) null, paytime datetime null, receivername nvarchar(500) null,
                            receiverdistrict nvarchar(500) null, receiverdistrictid int null, receiverstreetaddress nvarchar(500) null, receiverzip nvarchar(500) null,
                            receiverphone nvarchar(500) null, receivermobile nvarchar(500) null, packageCenterCode nvarchar(500) null, packageCenterName nvarchar(500)
                            null, logisticstype int null, logisticscompany nvarchar(500) null, logisticscompanyid int null, arrivedays int null, logisticsno
                            nvarchar(500) null, identCode nvarchar(500) null, machineCode nvarchar(500) null, deliveryaddress nvarchar(500) null, deliveryaddressid int
                            null, logisticspickupaddress nvarchar(500) null, logisticspickupaddressid int null, deliverytime datetime null, expectedarrivetime datetime
                            null, receipttime datetime null, appraisestate int null, complainstate int null, modifytime datetime null, orderremarkflag int null,
                            orderremark nvarchar(500) null, isdelete int null, detailurl nvarchar(500) null, buyercustom1 nvarchar(500) null, buyercustom2 nvarchar(500)
                            null, buyercustom3 nvarchar(500) null, salercustom1 nvarchar(500) null, salercustom2 nvarchar(500) null, salercustom3 nvarchar(500) null,
                            isdeliveryprinted int null, sellercompany nvarchar(500) null, deliveryprintno nvarchar(500) null, servicepayment decimal(18,2) null,
                            discountfee decimal(18,2) null, invoicename nvarchar(500) null, islogisticsprinted int null, logisticsprinttime datetime null,
                            deliveryprinttime datetime null, invoicerequirement nvarchar(500) null, buyerselectedinvoicecategory nvarchar(500) null, invoiceinformation
                            nvarchar(500) null, refundstate int null, refundtime datetime null, refundremark nvarchar(500) null, downloadtime datetime null,
                            logisticsprinter nvarchar(500) null, logisticsprinttmpid int null, printcount int null, logisticsprinttmpname nvarchar(500) null, dealType
                            nvarchar(500) null, ppCod nvarchar(500) null, qrCodeUrl nvarchar(500) null, isBillOfLoadingPrinted int null, isTmcMessageProduceOk int null,
                            isPackage int null, productSellPropertys nvarchar(500) null, templateUrl nvarchar(500) null, templateId nvarchar(500) null, isvUrl
                            nvarchar(500) null, routeCode nvarchar(500) null, printPageIndex int null, printBatchTime nvarchar(500) null, receiverprovinceid int null,
                            receivercityid int null, delivery_time nvarchar(500) null, sign_time nvarchar(500) null, delivery_cps nvarchar(500) null, store_code
                            nvarchar(500) null, asdpBizType nvarchar(500) null, AsdpAds nvarchar(500) null, ShortTitle nvarchar(500) null, sellShopName nvarchar(500)
                            null, insuredAmount decimal(18,2) null, weight decimal(18,2) null, HTKYServiceType nvarchar(500) null, HTKYDestAddress nvarchar(500) null,
                            startStation nvarchar(500) null, endStation nvarchar(500) null, buyerShopName nvarchar(500) null, STODesteAddress nvarchar(500) null,
                            SFPromptArea nvarchar(500) null, SFServiceTypeE nvarchar(500) null, SFSendTime datetime null, cityCode nvarchar(500) null, reCityCode
                            nvarchar(500) null, SFServiceTypeC nvarchar(500) null, monthAccount nvarchar(500) null, itemPrice decimal(18,2) null, cardNumber
                            nvarchar(500) null, acceptingUnit nvarchar(500) null, acceptingDate datetime null, itemNums int null, UCCode nvarchar(500) null,
                            YTOShortAddress nvarchar(500) null, ZJSShortAddress nvarchar(500) null, shortAddress nvarchar(500) null, kcSaleCheckInCode nvarchar(500)
                            null, ZTOSiteName nvarchar(500) null, joinProvince nvarchar(500) null, joinCity nvarchar(500) null, joinArea nvarchar(500) null,
                            joinDetailAddress nvarchar(500) null, printConfig nvarchar(500) null, shippingBranchCode nvarchar(500) null, shippingBranchName
                            nvarchar(500) null, CNShopID int null, CNIsFenxiao bit null, CNIsJoin bit null, IsCaiNiaoPrint bit null, orderCodes nvarchar(500) null,
                            kcSaleCheckCode nvarchar(500) null, errorMsg nvarchar(500) null, shippingCode nvarchar(500) null, shippingService nvarchar(500) null,
                            shippingTitle nvarchar(500) null, packageNum int null, jdLogisticsNo nvarchar(500) null, roadName nvarchar(500) null, startNum nvarchar(500)
                            null, endNum nvarchar(500) null, jdpromisetype int null, jdtranstype int null, sitename nvarchar(500) null, jdpackageNum nvarchar(500) null,
                            tmallDelivery int null, threePLTiming int null, cnService nvarchar(500) null, osDate nvarchar(500) null, esDate nvarchar(500) null, osRange
                            nvarchar(500) null, esRange nvarchar(500) null, cutoffMinutes nvarchar(500) null, esTime nvarchar(500) null, plDeliveryTime nvarchar(500)
                            null, plCollectTime nvarchar(500) null, plSendTime nvarchar(500) null, plSignTime nvarchar(500) null, deliveryCps nvarchar(500) null,
                            storeCode nvarchar(500) null, gatherLastCenter nvarchar(500) null, gatherStation nvarchar(500) null, timingPromise nvarchar(500) null,
                            promiseService nvarchar(500) null, dispatchTime nvarchar(500) null, encrypteddata nvarchar(500) null, signature nvarchar(500) null, ver
                            nvarchar(500) null, OAID nvarchar(500) null, IsDecrypt bit null)
                            </sql>
                            <sql allowFail=""true"">
                            create table if not exists bill_orderProduct (id integer primary key autoincrement, bill_order_id int null, ordercode nvarchar(500) null,
                            ids nvarchar(500) null, childordercode nvarchar(500) null, productname nvarchar(500) null, productonlinekey nvarchar(500) null,
                            productsellproperty nvarchar(500) null, photo nvarchar(500) null, productstate int null, price decimal(18,2) null, nums int null, adjustfee
                            decimal(18,2) null, totalprice decimal(18,2) null, modifytime datetime null, shorttitle nvarchar(500) null, outercode nvarchar(500) null,
                            skuonlinekey nvarchar(500) null, skuoutercode nvarchar(500) null, publish nvarchar(500) null, pricing decimal(18,2) null, refundstate int
                            null default -1, refundtime datetime null, refundremark nvarchar(500) null, weight nvarchar(500) null)
                            </sql>
                            <sql allowFail=""true"">
                            create table if not exists bill_printSet (id integer primary key autoincrement, usemultiprinter bit null, modifytime datetime null,
                            logisticsprinters nvarchar(500) null, defaultlogisticsid int null, defaultinvoicetmpid int null, invoicetmpprinter nvarchar(500) null,
                            fixlogisticsprintertotmp bit null)
                            </sql>
                            <sql allowFail=""true"">
                            create table if not exists sys_ShopDefault (id integer primary key autoincrement, shopid int null, shopname nvarchar(500) null,
                            deliveryAddressId int null, peopleinfo nvarchar(500) null, remark nvarchar(500) null, modifytime datetime null)
                            </sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '订单编号', 'ordercode', 1, 1, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '订单编号')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '商家编码', 'outercode', 1, 2, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '商家编码')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '商品名称', 'productname', 1, 3, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '商品名称')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '商品简称', 'shorttitle', 1, 4, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '商品简称')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '商品属性', 'productsellproperty', 1, 5, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '商品属性')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '数量', 'nums', 1, 6, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '数量')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '单价', 'price', 1, 7, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '单价')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '调价', 'adjustfee', 1, 8, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '调价')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '运费', 'postfee', 1, 9, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '运费')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '实收款', 'payment', 1, 10, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '实收款')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '运单号', 'logisticsno', 1, 11, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '运单号')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '交易号', 'tradecode', 1, 12, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '交易号')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '订单状态', 'state', 1, 13, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '订单状态')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '卖家发货留言', 'orderremark', 1, 14, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '卖家发货留言')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '收货人姓名', 'receivername', 1, 15, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '收货人姓名')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '发票要求', 'invoicerequirement', 1, 16, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '发票要求')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '买家昵称', 'buyernick', 1, 17, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '买家昵称')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '收货人详细地址', 'receiveraddress', 1, 18, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '收货人详细地址')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '物流公司名称', 'logisticscompany', 1, 19, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '物流公司名称')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '发票类型', 'buyerselectedinvoicecategory', 1, 20, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '发票类型')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '买家留言', 'buyermessage', 1, 21, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '买家留言')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '收货人邮政编码', 'receiverzip', 1, 22, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '收货人邮政编码')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '运输方式', 'shippingtype', 1, 23, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '运输方式')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '发票抬头', 'invoicename', 1, 24, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '发票抬头')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '买家电子邮箱', 'buyeremail', 1, 25, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '买家电子邮箱')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '收货人手机电话', 'receivermobile', 1, 26, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '收货人手机电话')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '配送服务', 'deliveryservice', 1, 27, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '配送服务')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '发票信息', 'invoiceinformation', 1, 28, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '发票信息')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '买家联系电话', 'buyerphone', 1, 29, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '买家联系电话')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '收货人所在地区', 'receiverdistrict', 1, 30, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '收货人所在地区')</sql>
                            <sql allowFail=""true"">insert into bill_exportField (fieldname, fieldcode, canexport, sortindex, modifytime) select '下单时间', 'tradetime', 1, 31, '2014-07-03 17:30:32' where not exists (select 1 from bill_exportField where fieldname = '下单时间')</sql>
                            <sql allowFail=""true"">
                            create table if not exists bill_product (id integer primary key autoincrement, productname nvarchar(500) null, outercode nvarchar(500)
                            null, billoutercode nvarchar(500) null, sellproperty nvarchar(500) null, price decimal(18,2) null, nums int null, adjustfee decimal(18,2)
                            null, payment decimal(18,2) null, position nvarchar(500) null)
                            </sql>
                            <sql>
                            insert into bill_grid (gridname, gridcode, modifytime) select n, c, datetime('now', 'localtime') from (select '所有订单' n, 'SY' c
                            union all select '待打印(快递单)', 'DDY(KDD)' union all select '已打印(快递单)', 'YDY(KDD)' union all select '待打印(发货单)', 'DDY(FHD)'
                            union all select '已打印(发货单)', 'YDY(FHD)' union all select '待发货订单', 'DFH') where not exists (select 1 from bill_grid)
                            </sql>
                            <sql>
                            insert into bill_column (columnname, columncode, width, modifytime) select n, c, w, datetime('now', 'localtime') from (select '订单编号' n,
                            'orderCode' c, 130 w union all select '买家昵称', 'buyerNick', 90 union all select '收货人', 'receiverName', 70 union all select '手机号',
                            'receiverMobile', 100 union all select '所在地区', 'receiverDistrict', 140 union all select '街道地址', 'receiverStreetAddress', 180
                            union all select '商品名称', 'productName', 160 union all select '数量', 'nums', 50 union all select '实付金额', 'payment', 70 union all
                            select '快递公司', 'logisticsCompany', 80 union all select '运单号', 'logisticsNo', 110 union all select '快递单打印', 'isLogisticsPrinted', 70
                            union all select '发货单打印', 'isDeliveryPrinted', 70 union all select '卖家备注', 'orderRemark', 120 union all select '买家留言',
                            'buyerMessage', 120 union all select '下单时间', 'tradeTime', 130) where not exists (select 1 from bill_column)
                            </sql>
                            <sql>
                            insert into bill_gridColumn (gridname, gridcode, columnname, columncode, sortindex, modifytime) select g.gridname, g.gridcode,
                            c.columnname, c.columncode, c.id, datetime('now', 'localtime') from bill_grid g, bill_column c where not exists (select 1 from bill_gridColumn)
                            </sql>
                        </version>";
        }
    }
}
