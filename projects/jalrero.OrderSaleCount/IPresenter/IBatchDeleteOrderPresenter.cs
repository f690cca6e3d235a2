// IBatchDeleteOrderPresenter: the interface of the order query tool's BatchDeleteOrderPresenter (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.IO;
using System;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IBatchDeleteOrderPresenter
    {
        void Start(IList<int> orderCode);
        void OnDelete();
        void Dispose();
    }
}
