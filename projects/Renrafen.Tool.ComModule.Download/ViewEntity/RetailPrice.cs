/*
 * Holds a retail price as plain values: three strings and a Currency, each kept in a private field
 * and read or replaced through a get/set property with no checks or conversion.
 */
using Renrafen.Tool.Common;
using Renrafen.Tool.Tool;

namespace Renrafen.Tool.ComModule.Download.ViewEntity
{
    public class RetailPrice
    {
        /// <summary>
        /// Stored as text, so any string, including null or empty, is kept as given and nothing
        /// here parses it.
        /// </summary>
        private string _amount;
        /// <summary>
        /// 金额
        /// </summary>
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        /// <summary>
        /// Like amount, cent and centFactor are strings with no numeric range check.
        /// </summary>
        private string _cent;
        /// <summary>
        /// 卖价
        /// </summary>
        public string cent
        {
            get { return _cent; }
            set { _cent = value; }
        }

        private string _centFactor;
        /// <summary>
        /// 分
        /// </summary>
        public string centFactor
        {
            get { return _centFactor; }
            set { _centFactor = value; }
        }

        private Currency _currency;
        /// <summary>
        /// 货币种类代码
        /// </summary>
        public Currency currency
        {
            get { return _currency; }
            set { _currency = value; }
        }
    }
}
