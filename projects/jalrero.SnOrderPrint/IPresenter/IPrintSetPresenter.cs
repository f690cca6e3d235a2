// IPrintSetPresenter: the presenter interface of PrintSetPresenter (打印设置), written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IPrintSetPresenter
    {
        void Start();
        void SavePrintSet(Bill_printSet entity);
        void SaveDefaultDeliver(int deliverId);
    }
}
