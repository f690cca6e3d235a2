/*
 * Groups eight separate API objects behind one object, so callers reach each of them through a
 * property. The constructor sets all eight, and every property only reads or replaces its own
 * field.
 */
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class APIJd : IAPIJd
    {
        /// <summary>
        /// Each field starts as null and holds whatever the constructor or a setter last assigned.
        /// </summary>
        private IAPIJdItem _item = null;
        private IAPIJdOrder _order = null;
        private IAPIJdPicture _picture = null;
        private IAPIJdShop _shop = null;
        private IAPIJdSKU _sku = null;
        private IAPIJdWuliu _wuliu = null;
        private IAPIJdCategory _category = null;
        private IAPIJdAlpha _alpha = null;

        /// <summary>
        /// Each parameter has its own interface type, so passing the arguments in the wrong order
        /// fails to compile; a null argument is stored and later returned as is.
        /// </summary>
        public APIJd(IAPIJdItem item, IAPIJdOrder order, IAPIJdPicture picture, IAPIJdShop shop, IAPIJdSKU sku, IAPIJdWuliu wuliu, IAPIJdCategory category, IAPIJdAlpha alpha)
        {
            _item = item;
            _order = order;
            _picture = picture;
            _shop = shop;
            _sku = sku;
            _wuliu = wuliu;
            _category = category;
            _alpha = alpha;
        }

        /// <summary>
        /// A setter replaces that part for every later read made through this instance.
        /// </summary>
        public IAPIJdAlpha Alpha
        {
            get { return _alpha; }
            set { _alpha = value; }
        }

        public IAPIJdCategory Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// The getter and setter touch only _item; no check or copy is made.
        /// </summary>
        public IAPIJdItem Item
        {
            get
            {
                return _item;
            }
            set
            {
                _item = value;
            }
        }

        public IAPIJdOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        public IAPIJdPicture Picture
        {
            get
            {
                return _picture;
            }
            set
            {
                _picture = value;
            }
        }

        public IAPIJdShop Shop
        {
            get
            {
                return _shop;
            }
            set
            {
                _shop = value;
            }
        }

        public IAPIJdSKU SKU
        {
            get
            {
                return _sku;
            }
            set
            {
                _sku = value;
            }
        }

        public IAPIJdWuliu Wuliu
        {
            get
            {
                return _wuliu;
            }
            set
            {
                _wuliu = value;
            }
        }
    }
}
