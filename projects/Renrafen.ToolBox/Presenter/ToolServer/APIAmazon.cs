/*
 * Groups the item and order API objects under one object; the constructor sets both, and either
 * can be replaced through its property.
 */
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class APIAmazon : IAPIAmazon
    {
        private IAPIAmazonItem _item = null;

        /// <summary>
        /// Both arguments are stored exactly as given, including null.
        /// </summary>
        public APIAmazon(IAPIAmazonItem item, IAPIAmazonOrder order)
        {
            _item = item;
            _order = order;
        }

        public IAPIAmazonItem Item
        {
            get { return _item; }
            set { _item = value; }
        }

        private IAPIAmazonOrder _order = null;

        public IAPIAmazonOrder Order
        {
            get { return _order; }
            set { _order = value; }
        }
    }
}
