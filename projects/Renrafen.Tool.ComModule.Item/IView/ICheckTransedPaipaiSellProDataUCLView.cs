/*
 * View contract holding old and new Sp_customPropertyValue lists for colors and sizes as four
 * read-write properties, the same split that SaveChangeProductSellProperty takes as its new color
 * and size lists.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IView
{
    public interface ICheckTransedPaipaiSellProDataUCLView 
    {
        IList<Sp_customPropertyValue> oldColorEntityList
        {
            get;
            set;
        }
        IList<Sp_customPropertyValue> newColorEntityList
        {
            get;
            set;
        }
        IList<Sp_customPropertyValue> oldSizeEntityList
        {
            get;
            set;
        }
        IList<Sp_customPropertyValue> newSizeEntityList
        {
            get;
            set;
        }

    }
}
