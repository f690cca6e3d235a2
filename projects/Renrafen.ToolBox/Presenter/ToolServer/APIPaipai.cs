/*
 * Groups seven API objects for one platform behind one object, so a caller can reach the item,
 * deal, evaluation and other parts through properties. The constructor sets all seven fields, and
 * each property reads or replaces exactly one field with no checks.
 */
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class APIPaipai : IAPIPaipai
    {
        #region 私有变量
        /// <summary>
        /// All seven fields start as null and hold whatever the constructor or a setter last
        /// assigned.
        /// </summary>
        private IAPIPaipaiItem _apiPaipaiItem = null;
        private IAPIPaipaiEvaluation _apiPaipaiEvaluation = null;
        private IAPIPaipaiDeal _aPIPaipaiDeal = null;
        private IAPIPaipaiShop _aPIPaipaiShop = null;
        private IAPIPaipaiUser _aPIPaipaiUser = null;
        private IAPIPaipaiSpu _aPIPaipaiSpu = null;
        private IAPIPaipaiPicture _aPIPaipaiPicture = null;
        #endregion

        /// <summary>
        /// The parameters come in a set order that differs from the property order; since each has
        /// its own interface type, a swapped argument fails to compile. A null argument is stored
        /// unchanged.
        /// </summary>
        public APIPaipai(IAPIPaipaiItem apiPaipaiItem, IAPIPaipaiEvaluation apiPaipaiEvaluation, IAPIPaipaiDeal aPIPaipaiDeal, IAPIPaipaiShop aPIPaipaiShop, IAPIPaipaiUser aPIPaipaiUser,IAPIPaipaiSpu aPIPaipaiSpu,IAPIPaipaiPicture aPIPaipaiPicture)
        {
            this._apiPaipaiItem = apiPaipaiItem;
            this._apiPaipaiEvaluation = apiPaipaiEvaluation;
            this._aPIPaipaiDeal = aPIPaipaiDeal;
            this._aPIPaipaiShop = aPIPaipaiShop;
            this._aPIPaipaiUser = aPIPaipaiUser;
            this._aPIPaipaiSpu = aPIPaipaiSpu;
            this._aPIPaipaiPicture = aPIPaipaiPicture;
        }

        public IAPIPaipaiItem Item
        {
            get
            {
                return _apiPaipaiItem;
            }
            set
            {
                _apiPaipaiItem = value;
            }
        }

        public IAPIPaipaiDeal Deal
        {
            get
            {
                return _aPIPaipaiDeal;
            }
            set
            {
                _aPIPaipaiDeal = value;
            }
        }

        /// <summary>
        /// Evaluation reads the field filled from the constructor's second parameter.
        /// </summary>
        public IAPIPaipaiEvaluation Evaluation
        {
            get
            {
                return _apiPaipaiEvaluation;
            }
            set
            {
                _apiPaipaiEvaluation = value;
            }
        }

        public IAPIPaipaiShop Shop
        {
            get
            {
                return _aPIPaipaiShop;
            }
            set
            {
                _aPIPaipaiShop = value;
            }
        }

        /// <summary>
        /// Spu and Picture are set by the last two constructor parameters.
        /// </summary>
        public IAPIPaipaiSpu Spu
        {
            get
            {
                return _aPIPaipaiSpu;
            }
            set
            {
                _aPIPaipaiSpu = value;
            }
        }

        /// <summary>
        /// Replacing a part through a setter affects every later read made through this instance.
        /// </summary>
        public IAPIPaipaiUser User
        {
            get
            {
                return _aPIPaipaiUser;
            }
            set
            {
                _aPIPaipaiUser = value;
            }
        }
        public IAPIPaipaiPicture Picture
        {
            get
            {
                return _aPIPaipaiPicture;
            }
            set
            {
                _aPIPaipaiPicture = value;
            }
        }
    }
}
