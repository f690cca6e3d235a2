// Renrafen.Tool.ComModule.Item.View.UCL.BaseInfoTmallUCL: the base-info control of the Tmall item page, which no part holds, written
// after BaseInfoTaobaoUCL (a Tmall item has the Taobao item's base info): the members ItemTmallView calls that the Taobao control
// lacks take the Tmall entity and the counts and price that the sell-property presenter hands on.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    internal class BaseInfoTmallUCL : BaseInfoTaobaoUCL
    {
        public void LoadBaseInfo(BaseInfoTmallViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            LoadPicturesAtOnce();
            // a local picture's path is built with '\\' (the program's own system): here with this system's separator
            foreach (PictureInfo picture in viewEntity.PictureInfoList ?? new List<PictureInfo>())
            {
                if (picture.FullPath != null && picture.FullPath.IndexOf("://") < 0)
                {
                    picture.FullPath = picture.FullPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                }
            }
            LoadBaseInfo(new BaseInfoTaobaoViewEntity { Sp_item = viewEntity.Sp_item, PictureInfoList = viewEntity.PictureInfoList, NewShopSortList = viewEntity.NewShopSortList });
        }

        private void LoadPicturesAtOnce()
        {
            // Mono's PictureBox keeps one download at a time and refuses the next while one runs; the photo control sets
            // its picture several times in a row, so under Mono its picture box loads each picture at once.
            Stack<Control> controls = new Stack<Control>(new Control[] { this });
            while (controls.Count > 0)
            {
                Control control = controls.Pop();
                if (control is PictureBox && Type.GetType("Mono.Runtime") != null)
                {
                    ((PictureBox)control).WaitOnLoad = true;
                }
                foreach (Control child in control.Controls)
                {
                    controls.Push(child);
                }
            }
        }

        public new BaseInfoTmallViewEntity GetBaseInfoViewEntity()
        {
            BaseInfoTaobaoViewEntity taobao = base.GetBaseInfoViewEntity();
            return new BaseInfoTmallViewEntity { Sp_item = taobao.Sp_item, PictureInfoList = taobao.PictureInfoList, NewShopSortList = taobao.NewShopSortList };
        }

        /// <summary>
        /// 上传附图按钮：没有部分持有附图的上传，此页不设该按钮
        /// </summary>
        public void IsShowAttachImagesBtn(string FileXml)
        {
        }

        /// <summary>
        /// 外围更新的数量（0 为未更新）
        /// </summary>
        public void NumChange(int num)
        {
            if (num != 0)
            {
                FillNums(num.ToString());
            }
        }

        /// <summary>
        /// 外围更新的价格（0 为未更新）
        /// </summary>
        public void PriceChange(int price)
        {
            if (price != 0)
            {
                FillPrice(price, price);
            }
        }

        /// <summary>
        /// 外围更新了数量和价格时，数量不可再改
        /// </summary>
        public void EnableChange(bool enable)
        {
            ChangePriceAndNumsEnabled(!enable);
        }
    }
}
