// IFieldUpOnService: the service of the order entry's auxiliary fields (bill_fieldUpOn) that OrderEnterPresenter takes; no part holds it, written from its calls.
using System.Collections.Generic;
using jalrero.WeldeNo.DbEntity;

namespace jalrero.WeldeNo.IService
{
    public interface IFieldUpOnService
    {
        IList<Bill_fieldUpOn> GetList();
        void Save(Bill_fieldUpOn field);
    }
}
