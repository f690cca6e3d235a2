/*
 * Contract for a sale-property panel exposed as a UserControl. ShowView takes an XML string
 * together with a view entity, and num, price and Enable are read-write properties.
 */
using System;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public interface ISellPropertyTmallPresenter : ICommonPresenterBase
    {
        UserControl SellPropertyTmallControl { get; }

        void ShowView(string FileXml, SellPropertyTmallViewEntity viewEntity);

        /// <summary>
        /// Both num and price are int, so they hold whole numbers only.
        /// </summary>
        int num
        {
            get;
            set;
        }
        int price
        {
            get;
            set;
        }

        Boolean Enable
        {
            get;
            set;
        }
        SellPropertyTmallViewEntity GetSellPropertyViewEntity(int sortid);
    }
}
