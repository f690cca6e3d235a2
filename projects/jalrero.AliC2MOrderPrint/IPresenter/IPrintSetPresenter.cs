// IPrintSetPresenter: the presenter interface of PrintSetPresenter, written from it and its callers (the members they call); no part of this tool holds it.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IPrintSetPresenter
    {
            IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        IList<Bill_deliveryAddress> GetDelivers();
        IList<string> GetPrinters();
        IList<Sys_shipTemplate> GetUserShipTemplate();
        void SaveDefaultDeliver(int deliverId);
        void SavePrintSet(Bill_printSet entity);
        void SetBuyerMessage(bool showMessage);
        void ShowSetShopView();
            void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate);
        void Start();
    }
}
