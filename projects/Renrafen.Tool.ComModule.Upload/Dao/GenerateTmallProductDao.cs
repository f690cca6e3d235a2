/*
 * Turns one stored source item into a Tmall-style Cp_item row and returns its id. It reads the
 * item's property, picture, description and sort rows by item id. It folds the property values
 * into separator-joined strings and gathers picture rows. Then it either updates a matching
 * Cp_item that is not in state 1, or inserts a new one with its pictures if no flag blocks it.
 * Blocked or already-listed items return 0. UpdateSpItem later copies the stored Productid back
 * onto the source item, and GetTmallProductKeyPropertyCount counts a sort's properties that match
 * the same Propertytype 1 / Issellpro 0 test the generator treats as key properties.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using System.Data;
using Renrafen.ToolBox.Tool;
using System.Web;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool.Controls;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    /// <summary>
    /// Dao:生成天猫类商品
    /// </summary>
    public class GenerateTmallProductDao : CommonBaseDao, IGenerateTmallProductDao
    {
        #region GenerateTmallProductByTaobaoSpEntity
        /// <summary>
        /// 生成天猫类商品
        /// </summary>
        /// <param name="spItem"></param>
        /// <returns></returns>
        public int GenerateTmallProductByTaobaoSpEntity(Sp_item spItem)
        {
            // Every lookup below filters on this id, so all gathered rows belong to the same
            // source item.
            int itemId = spItem.Id;
            /*<-扩展属性->*/
            /* 属性表列表 */
            IList<Sp_property> spPropertyList = this.Session.GetEntityListByWhere<Sp_property>("itemId = {0}", itemId);
            /* 销售属性表列表 */
            IList<Sp_sellProperty> spSellPropertyList = this.Session.GetEntityListByWhere<Sp_sellProperty>("itemId = {0}", itemId);
            /* 图片列表 */
            IList<Sp_pictures> spPictureList = this.Session.GetEntityListByWhere<Sp_pictures>("itemId = {0}", itemId);
            /* 商品详细描述 */
            IList<Sp_itemContent> content = this.Session.GetEntityListByWhere<Sp_itemContent>("itemId = {0}", itemId);
            /* 根据商品表获取cid和类目名称 */
            IList<Sp_sysSort> spSysSorts = this.Session.GetEntityListByWhere<Sp_sysSort>("itemId = {0}", itemId);
            /* 根据cid类目名称*/
            string cid = string.Empty;
            string cName = string.Empty;
            // Only the first sort row is used. Without one, cid and cName stay empty.
            if (spSysSorts != null && spSysSorts.Count > 0)
            {
                int syssortid = spSysSorts[0].Syssortid;
                Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(syssortid);
                cid = sysSort.Keys;
                cName = sysSort.Name;
            }
            string desc = string.Empty;
            // The first content row supplies the description; with none the item gets an empty
            // description.
            if (content != null && content.Count > 0)
            {
                desc = content[0].Content;
            }
            /* -><Item实体、item图片库表插入所必须属性、类目属性、商品属性、用户自定义属性、销售属性> */
            /* 最终插入数据库的实体 */
            Cp_item spItemEntity = new Cp_item();
            /* 自带基础属性-名称 */
            spItemEntity.Name = spItem.Name;
            /* 自带基础属性-价格(元) */
            spItemEntity.Price = spItem.Price;
            /* 参数: */
            spItemEntity.Shopid = spItem.Shopid;
            spItemEntity.Sysid = spItem.Sysid;
            spItemEntity.Createddate = DateTime.Now;
            spItemEntity.Del = 0;
            spItemEntity.Desc = desc;
            // Syssortid is the sort's Keys string converted to int, not the Syssortid read from
            // Sp_sysSort. The duplicate lookup further down matches on this converted value.
            spItemEntity.Syssortid = DataConvert.ToInt(cid);
            spItemEntity.Syssortname = cName;
            /*<自行生成图片的集合>*/
            IList<Cp_pic> pics = new List<Cp_pic>();
            // Picindex 0 becomes the item's own Picurl (a later index-0 picture overwrites an
            // earlier one). Every other picture is held as a Cp_pic until the item has been
            // inserted, because each one needs the new item id.
            foreach (Sp_pictures pictureEntity in spPictureList)
            {
                if (pictureEntity.Picindex == 0)
                {
                    //第0张图片
                    spItemEntity.Picurl = pictureEntity.Localpath; ;
                }
                else
                {
                    Cp_pic pic = new Cp_pic();
                    pic.Picindex = pictureEntity.Picindex;
                    pic.Url = pictureEntity.Localpath;
                    pic.Modifydate = DateTime.Now;
                    pics.Add(pic);
                }
            }
            // Each accumulator gets "pid:vid;" style pairs appended as properties are read. The
            // trailing separators are trimmed before the strings are stored on the item.
            string props = string.Empty;/* 获取关键属性值 */
            string binds = string.Empty;/* 获取商品基础属性 */
            string saleProps = string.Empty;/* 获取saleProps */
            string code = string.Empty;/* 获取code */
            string cust = string.Empty;/* 获取 用户自定义属性cust*/
            string customerProps = string.Empty;/* 获取用户自定义属性 */
            // Set when a key property value contains ":-1". It is cleared by the next key property
            // whose value has no ":". If it is still true after the loop, a new item is not
            // inserted.
            bool hasChild = false;/* 如果属性列表含1，判断其是否存在自类，存在更改为false,品牌子属性存在标记 */
            // Becomes false as soon as any non-brand key property value contains ":" without
            // ":-1". After that a new item is not inserted.
            bool isProps = true;  /* 判断属性是否都是类目属性，如果存在，保存类目属性！ */

            /* 上传新图片集合 */
            IList<Cp_sellproPic> newSpellProPicList = new List<Cp_sellproPic>();

            #region 自行生成属性
            /*自行生成属性处理*/

            foreach (Sp_property propertyEntity in spPropertyList)
            {
                // Issellpro 0 rows are key or basic properties. All other rows are sale properties
                // or local SKU picture paths.
                if (propertyEntity.Issellpro == 0)
                {
                    Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(propertyEntity.Propertyid);
                    // Propertytype 1 marks key properties, which go to props or customerProps. Any
                    // other type is a basic property, which goes to binds or customerProps.
                    if (property.Propertytype == 1)
                    {
                        //生成或子属性
                        if (property.Name.Contains("品牌") && propertyEntity.Value.Contains(":"))
                        {
                            //1.品牌-并且属性值中有:
                            cust = propertyEntity.Name; 
                            // A brand whose value is already a "pid:vid" pair joins props as-is.
                            props = props + propertyEntity.Value + ";";
                        }
                        else if (property.Name.Contains("品牌") && property.Parentid > 0)
                        {
                            /* 相应的子属性-品牌:值*/
                            cust = propertyEntity.Value;
                            // A brand property with a parent is added to customerProps as
                            // ";Keys:Value".
                            customerProps = customerProps + ";" + property.Keys + ":" + propertyEntity.Value;
                        }
                        else
                        {
                            // code is overwritten by every non-brand key property, so the last one
                            // in list order wins. Example: values "20000:3" then "A12" leave code
                            // = "A12".
                            code = propertyEntity.Value;
                            /* 判断不是品牌:123456 */
                            if (propertyEntity.Value.Contains(":"))
                            {
                                // Example: value "1627207:-1" appends "1627207:-1;" to props and
                                // sets hasChild.
                                props = props + propertyEntity.Value + ";";
                                /* 判断值中是否含有:-1 */
                                if (propertyEntity.Value.Contains(":-1"))
                                {
                                    hasChild = true;
                                }
                                else
                                {
                                    isProps = false;
                                }
                            }
                            else
                            {
                                #region 分类属性
                                //获取属性列表
                                if (property.Parentid == 0)
                                {
                                    // Both branches append the same text; the only difference is
                                    // that a pending hasChild gets cleared.
                                    if (hasChild)
                                    {
                                        customerProps = customerProps + ";" + property.Keys + ":" + propertyEntity.Value;
                                        hasChild = false;
                                    }
                                    else
                                    {
                                        customerProps = customerProps + ";" + property.Keys + ":" + propertyEntity.Value;
                                    }
                                }
                                else
                                {
                                    // A child of a brand property is joined with ":" instead of
                                    // ";", so it chains onto the previous entry. Example:
                                    // ";10:ABC" followed by child Keys 20, value X becomes
                                    // ";10:ABC:20:X".
                                    if (property.Parentname.IndexOf("品牌") >= 0)
                                    {
                                        if (hasChild)
                                        {
                                            customerProps = customerProps + ":" + property.Keys + ":" + propertyEntity.Value;
                                            hasChild = false;
                                        }
                                        else
                                        {
                                            //2:3:25760610:28376696:51678696 
                                            customerProps = customerProps + ":" + property.Keys + ":" + propertyEntity.Value;
                                        }
                                    }
                                    else
                                    {
                                        // Children of non-brand parents are appended as separate
                                        // ";Keys:Value" entries, like top-level ones.
                                        if (hasChild)
                                        {
                                            customerProps = customerProps + ";" + property.Keys + ":" + propertyEntity.Value;
                                            hasChild = false;
                                        }
                                        else
                                        {
                                            customerProps = customerProps + ";" + property.Keys + ":" + propertyEntity.Value;
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    else
                    {
                        /* 商品基础属性 */
                        #region 非分类
                        if (propertyEntity.Value.Contains(":"))
                        {
                            // A basic property whose value is already a "pid:vid" pair goes to
                            // binds; one without ":" becomes a ";Keys:Value" entry in
                            // customerProps.
                            binds = binds + propertyEntity.Value + ";";
                        }
                        else
                        {
                            /* 用户自定义导入属性 */
                            customerProps = customerProps + ";" + property.Keys + ":" + propertyEntity.Value;
                        }
                        #endregion
                    }
                }
                else
                {
                    #region 销售属性或上传颜色见图片
                    // A sale-property value is either a "pid:vid" pair or a URL-encoded local file
                    // path for a SKU picture.
                    string val = propertyEntity.Value;
                    /*判断是否为本地图源SKU列表*/
                    bool isLocal = Regex.IsMatch(HttpUtility.UrlDecode(val), @"[a-zA-Z]\:\\.*");
                    // The isLocal test must come first, because a Windows path such as
                    // "C:\img\a.jpg" also contains ":" and would otherwise land in saleProps. A
                    // value that is neither local nor contains ":" is dropped.
                    if (!isLocal && val.Contains(":"))
                    {
                        saleProps = saleProps + val + ";";
                    }
                    else if (isLocal)
                    {
                        /* 本地销售属性图片 */
                        Cp_sellproPic pic = new Cp_sellproPic();
                        // If the property lookup returns null, the picture is still kept but its
                        // Props stays unset.
                        Sys_sysProperty p = ToolServer.ProductData.GetPropertyById(propertyEntity.Propertyid);
                        pic.Shopid = spItem.Shopid;
                        pic.Sysid = spItem.Sysid;
                        pic.Pic = val;
                        if (p != null)
                        {
                            pic.Props = p.Parentpropertyvalue;
                        }
                        newSpellProPicList.Add(pic);

                    }
                    #endregion
                }

            }
            #region 商品基础属性加Cp_item实体  编码（code=price=10037;）
            // code goes into the item unchanged; an empty code means the duplicate lookup below is
            // skipped.
            spItemEntity.Code = code;
            // Pairs are appended with a trailing ";", so TrimEnd removes the last one: "a:1;b:2;"
            // becomes "a:1;b:2". customerProps instead starts with ";", so it is trimmed of ";"
            // and then ":" at both ends: ";10:A;20:B" becomes "10:A;20:B".
            spItemEntity.Props = props.TrimEnd(';');
            /* 获取binds */
            spItemEntity.Binds = binds.TrimEnd(';');
            /* saleProps */
            spItemEntity.Saleprops = saleProps.TrimEnd(';');
            /* 用户自定义属性-同一店不允许出现重复 */
            spItemEntity.Customerprops = customerProps.Trim(';').Trim(':');
            #endregion
            #endregion

            #region 插入设置数据库
            /* 查找数据库是否重复商品编码,3，已处理未上架 1，已上架 0，待处理 */

            IList<Cp_item> hasData = string.IsNullOrEmpty(code) ? null : this.Session.GetEntityListByWhere<Cp_item>("code={0} and sysSortId = {1} and shopId = {2}", code, spItemEntity.Syssortid, spItemEntity.Shopid);
            // A row counts as a duplicate when it has the same code, converted sort id and shop.
            // With an empty code, hasData is null and the item is always treated as new.
            if (hasData != null && hasData.Count > 0)
            {
                // An existing row in state 1 is left untouched and the call returns 0.
                if (hasData[0].State == 1)
                {
                    return 0;
                    /*   上架态： 1 */
                }
                else
                {
                    //保存店铺宝贝到本系统中
                    spItemEntity.Id = hasData[0].Id;
                    // The existing row is overwritten with the newly built fields under its own
                    // id. The isProps/hasChild checks and both picture lists are not applied in
                    // this branch.
                    this.Session.UpdateByKey<Cp_item>(spItemEntity);
                    return hasData[0].Id;
                }
            }
            else
            {

                // Only new items are gated by the two flags; either one makes the method return 0
                // without writing anything.
                if (!isProps)
                {/* 判断有自定属性时，不插入库! */
                    return 0;
                }
                /* 判断是否有子属性未选择，不插入库！ */
                else if (hasChild)
                {
                    return 0;
                }
                else
                {
                    //保存店铺宝贝到本系统中
                    this.Session.Insert<Cp_item>(spItemEntity);
                    // The picture rows are saved only if Insert has put a positive id on the
                    // entity.
                    int itemPicId = spItemEntity.Id;

                    if (itemPicId > 0)
                    {
                        /* 插入其他产品 ! */
                        foreach (Cp_pic picture in pics)
                        {
                            // pic refers to the same object as the list element, so setting
                            // Cpitemid changes the element itself.
                            Cp_pic pic = picture;
                            pic.Cpitemid = itemPicId;
                            this.Session.Insert<Cp_pic>(pic);
                        }
                        /* 批量插入 上传新图片内容 ! */
                        foreach (var picture in newSpellProPicList)
                        {
                            picture.Cpitemid = itemPicId;
                            this.Session.Insert<Cp_sellproPic>(picture);
                        }
                    }

                    // Returns the id Insert left on the entity, the same value used as Cpitemid
                    // for the pictures.
                    return spItemEntity.Id;
                }
            }
            #endregion
        }
        #endregion

        #region UpdateSpItem

        /// <summary>
        /// 更新item表中productId
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="cpItemId"></param>
        public void UpdateSpItem(Sp_item spItem, int cpItemId)
        {
            //获取tmall商品productId
            Cp_item item = this.Session.GetEntityByKey<Cp_item>(cpItemId);
            // When no Cp_item has that key, spItem is not changed or saved.
            if (item != null)
            {
                // Only Productid is copied, but the whole Sp_item is then written back by its key.
                spItem.Productid = item.Productid;
                this.Session.UpdateByKey<Sp_item>(spItem);
            }
        }

        #endregion

        #region GetTmallProductKeyPropertyCount
        /// <summary>
        /// 获取tmall商品关键属性非子属性数量
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public int GetTmallProductKeyPropertyCount(int sortId)
        {
            // Counts rows with isSellPro = 0, del = 0 and propertyType = 1. Example: a sort with
            // three such rows and one sale property returns 3.
            DataTable dt = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
            DataRow[] drs = dt.Select(" isSellPro= 0 and del=0 and propertyType = 1");
            return drs.Length;
        }
        #endregion
    }
}
