// Renrafen.Tool.ComModule.TransDetail.Service: the pair services that ServiceRegister names and no part holds (Paipai / Jingdong sources, Paipai targets), written from the register. Each does the general copy of TransTaobaoToTaobaoService (item, pictures, description, shop categories, properties mapped onto the target category); the Paipai-only custom-property save of CommonTransDetailDao is not reached by them.
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IService;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    public class TransTaobaoToPaipaiService : TransTaobaoToTaobaoService, ICommonTransDetailService
    {
        public TransTaobaoToPaipaiService(ICommonTransDetailDao transDetailDao) : base(transDetailDao) { }
    }

    public class TransPaipaiToPaipaiService : TransTaobaoToTaobaoService, ICommonTransDetailService
    {
        public TransPaipaiToPaipaiService(ICommonTransDetailDao transDetailDao) : base(transDetailDao) { }
    }

    public class TransPaipaiToTaobaoService : TransTaobaoToTaobaoService, ICommonTransDetailService
    {
        public TransPaipaiToTaobaoService(ICommonTransDetailDao transDetailDao) : base(transDetailDao) { }
    }

    public class TransJingdongToPaipaiService : TransTaobaoToTaobaoService, ICommonTransDetailService
    {
        public TransJingdongToPaipaiService(ICommonTransDetailDao transDetailDao) : base(transDetailDao) { }
    }

    public class TransJingdongToTaobaoService : TransTaobaoToTaobaoService, ICommonTransDetailService
    {
        public TransJingdongToTaobaoService(ICommonTransDetailDao transDetailDao) : base(transDetailDao) { }
    }
}
