// IAmazonSendItemService: the service interface of AmazonSendItemService, written from it and its callers (no part holds it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using AmazonSDK;
using AmazonSDK.DTO;
using AmazonSDK.Response;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity;
using MarketplaceWebService;
using MarketplaceWebService.Model;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Xml.XPath;
using System.IO;

namespace jalrero.AmazonOrderPrint.IService
{
    public interface IAmazonSendItemService
    {
        List<SendItemStateEntity> DealItemOrInvoice(IList<Bill_order> orderList, bool isInvoice);
    }
}
