// IBatchTradeRatePresenter: the interface of BatchTradeRatePresenter (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IBatchTradeRatePresenter
    {
        void Start(int cannotTradeRateCount,IList<int> listOrderId);
        IList<Bill_appraiseTemplate> GetAllTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        void TradeRate(IList<Bill_order> listOrder,AppraiseLevelEnum level,string content);
        void StopTradeRate();
        void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo);
        void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState);
    }
}
