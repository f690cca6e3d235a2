/*
 * Checks whether a stored item meets the JingDong listing requirements and collects every failure
 * as a message keyed by a ValidatorJingDongEnum field. CheckItem, the interface entry point, calls
 * CheckItemJingDong, which loads the item through the injected DAO and runs the base-field,
 * description and category-property checks in that order against one shared ValidatorMessage. The
 * property check walks required category properties breadth-first with a queue, adds child
 * properties unlocked by a selected value, and dispatches each property to a select, input or
 * checkbox check. A separate picture check validates format, existence and size for each picture
 * index, and it may recompress oversized local images in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using System.IO;
using Renrafen.Tool.ComModule.DbEntity;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.ItemCheck.Common;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    public class CheckJingDongService : CommonBaseService, ICheckJingDongService, IItemCheckService
    {
        #region 变量

        /// <summary>
        /// Used only by ValidatorMainPicture. Matching is case-sensitive and unanchored, so a path
        /// passes if any character is followed by .jpg, .bmp, .gif or .png somewhere in it, e.g.
        /// "a.png" passes while "a.PNG" does not.
        /// </summary>
        Regex regex = new Regex(".+\\.(jpg|bmp|gif|png)");
        Dictionary<String, String> dictShipCoseType = null;
        Dictionary<String, String> dictOnsell = null;
        Dictionary<String, String> dictSyyfmb = null;
        Dictionary<String, String> dictSellType = null;
        /// <summary>
        /// Source of the item, its description, pictures, category and stored property values; set
        /// once in the constructor.
        /// </summary>
        private IItemValidCheckDao _itemValidCheckDao = null;
        #endregion

        #region 方法
        /// <summary>
        /// 构造函数
        /// </summary>
        public CheckJingDongService(IItemValidCheckDao itemValidCheckDao)
        {
            _itemValidCheckDao = itemValidCheckDao;
            // The same DAO instance is registered with the CommonBaseService base as well as kept
            // for the checks below.
            base.RegisterDao(_itemValidCheckDao);
        }


        /// <summary>
        /// 验证商品京东的必填属性
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ValidatorMessage<ValidatorJingDongEnum> CheckItemJingDong(int id)
        {
            ValidatorMessage<ValidatorJingDongEnum> validatorJingDongMsg = new ValidatorMessage<ValidatorJingDongEnum>();
            Sp_jdItem item = _itemValidCheckDao.GetSpjdItem(id);

            // When the DAO finds no item, none of the checks run and the returned message holds no
            // entries.
            if (item != null)
            {
                // All three checks append to the same message object, so failures from each
                // accumulate rather than stopping at the first.
                ValidatorBaseInfo(item, validatorJingDongMsg);
                ValidatorContent(item, validatorJingDongMsg);
                ValidatorBaseProperty(item, validatorJingDongMsg);

            }
            return validatorJingDongMsg;
        }

        /// <summary>
        /// 验证商品基本信息
        /// </summary>
        /// <param name="spItem">商品</param>
        /// <param name="validatorJingDongMsg">验证结果对象</param>
        public void ValidatorBaseInfo(Sp_jdItem spItem, ValidatorMessage<ValidatorJingDongEnum> validatorJingDongMsg)
        {

            // Length counts UTF-16 characters, so a 45-character title passes and 46 fails
            // regardless of how many bytes the characters take.
            if (string.IsNullOrEmpty(spItem.Itemname))
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.Title, "商品名称不能为空");
            }
            else if (spItem.Itemname.Length > 45)
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.Title, "商品名称长度不能大于45");
            }

            // The JD price must be strictly positive; the market price check below only rejects
            // negative values, so a market price of zero passes.
            if (spItem.Jdprice <= DataConvert.ToDecimal(0))
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.JDPrice, "京东价格不能为空");
            }  

            if (spItem.Marketprice < DataConvert.ToDecimal(0))
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.MarkPrice, "市场价格不能为空");
            }

            if (spItem.Weight <= DataConvert.ToDecimal(0))
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.Weight, "商品毛重不能为空");
            }

            // Each package dimension is checked on its own, so an item missing all three gets
            // three separate messages.
            if (spItem.Length <= 0)
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.Length, "商品包裹长不能为空");
            }

            if (spItem.Wide <= 0)
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.Wide, "商品包裹宽不能为空");
            }

            if (spItem.High <= 0)
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.High, "商品包裹高不能为空");
            }
            // Only a stock of exactly zero is reported; the test is equality rather than a lower
            // bound.
            if (spItem.Stocknum == 0)
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.StockNum, "商品库存量不能为空");
            }
            // The photo path is appended directly to the application directory with no separator
            // added, and the main image must exist on disk at that combined path.
            if (string.IsNullOrEmpty(spItem.Photo) || !File.Exists(AppConfig.CurrentDomainDirectory + spItem.Photo))
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.StockNum, "商品必须有主图");
            }

        }


        /// <summary>
        /// 验证商品描述
        /// </summary>
        /// <param name="spItem">商品</param>
        /// <param name="validatorJingDongMsg">验证结果对象</param>
        public void ValidatorContent(Sp_jdItem spItem, ValidatorMessage<ValidatorJingDongEnum> validatorJingDongMsg)
        {
            // Description text is fetched by the item's Itemid, the same key used for the category
            // and property lookups.
            Sp_itemContent itemContent = _itemValidCheckDao.GetItemContent(spItem.Itemid);

            // Null, empty or whitespace-only content is rejected before any HTML parsing.
            if (string.IsNullOrEmpty(itemContent.Content) || string.IsNullOrEmpty(itemContent.Content.Trim()))
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.ItemContent, "商品描述不能为空");
            }
            else
            {
                string str = "";
                // Any img tag, matched case-insensitively, is enough to accept the description
                // outright, and the text length limits below then do not apply.
                MatchCollection mc = Regex.Matches(itemContent.Content, @"(\<img[^\>]+\>)|(\<IMG[^\>]+\>)|(<img(.|\s)*>)", RegexOptions.IgnoreCase);
                int count = mc.Count;
                if (count > 0)
                {
                    return;
                }
                //去掉html标签后的内容
                str = Validator.ConvertToText(itemContent.Content);

                // By this point no img tag was found, so text that is blank once tags are stripped
                // ends in the empty-description message.
                if (string.IsNullOrEmpty(str.Trim()))
                {
                    mc = Regex.Matches(itemContent.Content, @"(\<img[^\>]+\>)|(\<IMG[^\>]+\>)|(<img(.|\s)*>)", RegexOptions.IgnoreCase);
                    count = mc.Count;
                    if (count > 0)
                    {
                        return;
                    }
                    else
                    {
                        validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.ItemContent, "商品描述不能为空");
                        return;
                    }
                }
                else if (Encoding.Default.GetByteCount(str.Trim()) < 5)
                {
                    // Byte counts use Encoding.Default on the tag-stripped, trimmed text; for
                    // ASCII text one character is one byte, so "abcd" fails this 5-byte minimum
                    // and "abcde" passes.
                    validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.ItemContent, "商品描述不能少于5个字节");
                }
                else if (Encoding.Default.GetByteCount(str.Trim()) > 30000)
                {
                    // The same byte count is held to an upper limit of 30000.
                    validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.ItemContent, "商品描述不能多于30000个字节");
                }

            }
        }

        /// <summary>
        /// 验证商品主图
        /// </summary>
        /// <param name="spItem">商品</param>
        /// <param name="validatorJingDongMsg">验证结果对象</param>
        public void ValidatorMainPicture(Sp_item spItem, ValidatorMessage<ValidatorJingDongEnum> validatorJingDongMsg)
        {
            // Maps each picture index to its full path; filled from the DAO's picture list.
            Dictionary<int, String> dict = new Dictionary<int, string>();

            // Pictures are looked up by the Sp_item's Id, while the other checks key on the Itemid
            // of an Sp_jdItem.
            IList<Sp_pictures> spPictureList = _itemValidCheckDao.GetItemPictures(spItem.Id);

            foreach (Sp_pictures spPictures in spPictureList)
            {
                if (string.IsNullOrEmpty(spPictures.Localpath))
                {
                    // A picture with no local path has its Localpath set to its URL, which then
                    // carries "http" into the checks below.
                    spPictures.Localpath = spPictures.Url;
                }
                int index = spPictures.Picindex;
                // If two pictures share an index, the first one listed is kept and later ones are
                // ignored.
                if (!dict.ContainsKey(index))
                {
                    dict.Add(index, AppConfig.CurrentDomainDirectory + "\\" + spPictures.Localpath); ;
                }
            }

            if (dict == null || dict.Count <= 0)
            {
                // With no pictures at all, the check stops after this single message.
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.MainPic, "图片不能为空");
                return;
            }

            int key = 0;
            string value = string.Empty;
            // sb1 collects missing files, sb2 bad formats, sb3 oversized pictures after the first
            // and sb4 an oversized first picture; numbers are appended as ",n".
            StringBuilder sb1 = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            StringBuilder sb3 = new StringBuilder();
            StringBuilder sb4 = new StringBuilder();
            string mainpath = string.Empty;
            foreach (KeyValuePair<int, string> kv in dict)
            {
                key = kv.Key;
                value = kv.Value;
                if (!regex.IsMatch(value))
                {
                    // Pictures are numbered from one for messages, so Picindex 0 is reported as
                    // picture 1.
                    sb2.Append("," + (key + 1).ToString());
                }
                // A local path that does not exist is recorded as missing and skips the size
                // check; any path containing "http" is never treated as missing.
                if (!File.Exists(value) && value.IndexOf("http") < 0)
                {
                    sb1.Append("," + (key + 1).ToString());
                    continue;
                }
                else
                {
                    // Remote entries skip the size check entirely, and ImgSizeValidate is reached
                    // only for local files known to exist, so its FileInfo.Length read has a file
                    // to measure.
                    if (value.IndexOf("http") >= 0 || ImgSizeValidate(value, key + 1))
                    {
                        continue;
                    }
                    else
                    {
                        // A failed size check is filed by position: picture 2 onward goes to the
                        // 1MB list, and picture 1 goes to its own flag.
                        if (key + 1 > 1)
                        {
                            sb3.Append("," + (key + 1).ToString());
                            continue;
                        }
                        else
                        {
                            sb4.Append("1");
                            continue;
                        }
                    }
                }

            }
            // Only one message is recorded, chosen in the order format, missing, first-picture
            // size, then other sizes; e.g. sb2 holding ",2,4" yields a message naming pictures 2,4
            // and hides any missing-file result.
            if (sb2.Length > 0)
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.MainPic, "第" + sb2.ToString().Trim(',') + "张图片格式不是jpg、gif、png或者zip格式");
            }
            else if (sb1.Length > 0)
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.MainPic, "第" + sb1.ToString().Trim(',') + "张图片不存在");
            }
            else if (sb4.Length > 0)
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.MainPic, "第1张图片大小不能超过800KB");
            }
            else if (sb3.Length > 0)
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.MainPic, "第" + sb3.ToString().Trim(',') + "张图片大小不能超过1MB");
            }
        }

        /// <summary>
        /// 验证图片的大小
        /// </summary>
        /// <param name="path"></param>
        /// <param name="picIndex"></param>
        private bool ImgSizeValidate(string path, int picIndex)
        {
            FileInfo fi = new FileInfo(path);
            long imgSize;

            // The first picture (picIndex 1, or lower) is limited to 512000 bytes and every later
            // picture to 1048576 bytes.
            if (picIndex <= 1)
            {
                imgSize = 512000;
            }
            else
            {
                imgSize = 1048576;
            }

            if (fi.Length > imgSize)
            {
                bool result = false;
                try
                {
                    // An oversized image is handed to ImageCompress.ChangeImage with the same path
                    // as source and destination, so the check can rewrite the file on disk; its
                    // return value becomes the result.
                    result = ImageCompress.ChangeImage(path, imgSize, path);
                }
                catch (Exception ex1)
                {
                    // Any failure in compression is logged, with logging errors themselves
                    // swallowed, and the picture then counts as failing because result stays
                    // false.
                    try
                    {
                        Log.WriteLog(ex1);
                    }
                    catch
                    {
                    }
                }
                return result;
            }

            // Files already within the limit pass untouched.
            return true;
        }   

        /// <summary>
        /// 验证商品属性
        /// </summary>
        /// <param name="spItem">商品</param>
        /// <param name="validatorJingDongMsg">验证结果对象</param>
        private void ValidatorBaseProperty(Sp_jdItem spItem, ValidatorMessage<ValidatorJingDongEnum> validatorJingDongMsg)
        {
            // The item's stored category is resolved to its system category; a null lookup result
            // means the category is not usable and no property checks run.
            Sp_sysSort spSort = _itemValidCheckDao.GetItemSysSort(spItem.Itemid);

            Sys_sysSort currentSort = new Sys_sysSort();

            currentSort = ToolServer.ProductData.GetSortById(spSort.Syssortid);

            if (currentSort == null)
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.Sort, @"请选择有效的淘宝商品类目");
            }
            else
            {
                // Holds required properties still to be checked; child properties are added while
                // it drains, so nested requirements are visited breadth-first after their parents.
                Queue<Sys_sysProperty> queue = new Queue<Sys_sysProperty>();

                IList<Sys_sysProperty> basicPropertyList = ToolServer.ProductData.GetBasicPropertyBySortIdOnlyTopLevel(currentSort.Id);
                // Sell properties are fetched by the stored category id, while basic ones use the
                // resolved category's Id.
                IList<Sys_sysProperty> sellPropertyList = ToolServer.ProductData.GetSellPropertyBySortId(spSort.Syssortid);

                if (sellPropertyList != null && sellPropertyList.Count > 0)
                {
                    foreach (Sys_sysProperty sp in sellPropertyList)
                    {
                        // Only required sell properties at the top level (Parentid 0) start in the
                        // queue; required children enter later through selected values.
                        if (!sp.Allownull && sp.Parentid == 0)
                        {
                            queue.Enqueue(sp);
                        }
                    }
                }

                if (basicPropertyList != null && basicPropertyList.Count > 0)
                {
                    foreach (Sys_sysProperty sp in basicPropertyList)
                    {
                        // Basic properties come from a top-level-only query, so every required one
                        // is queued.
                        if (!sp.Allownull)
                        {
                            queue.Enqueue(sp);
                        }
                    }
                }

                while (queue.Count > 0)
                {
                    Sys_sysProperty currentProperty = queue.Dequeue();
                    IList<Sp_property> spPropertyList = null;

                    // A property whose name contains the brand text only needs some stored value;
                    // its value is not checked against the allowed list.
                    if (currentProperty.Name.Contains("品牌"))
                    {
                        spPropertyList = _itemValidCheckDao.GetItemProperties(spItem.Itemid, currentProperty.Id);
                        if (!(spPropertyList != null && spPropertyList.Count > 0))
                        {
                            validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.BasicPro, "请填写属性" + currentProperty.Name);
                        }
                    }
                    else
                    {
                        spPropertyList = _itemValidCheckDao.GetItemProperties(spItem.Itemid, currentProperty.Id);
                        if (spPropertyList != null && spPropertyList.Count > 0)
                        {
                            // Valuetype 0 is handled as a select, 2 as an input and 1 as a
                            // checkbox; any other value type passes as long as some value is
                            // stored. Select and input checks look only at the first stored value.
                            if (currentProperty.Valuetype == 0)
                            {
                                Sys_sysPropertyValue sys = null;
                                ValidatorSelectProperty(spItem, spPropertyList[0], currentProperty, validatorJingDongMsg, out sys);

                                // When the chosen value has child properties, the required
                                // children for that property and value are queued, e.g. choosing a
                                // value that unlocks two required sub-properties adds both to the
                                // end of the queue.
                                if (sys != null && sys.Haschildproperty)
                                {
                                    IList<Sys_sysProperty> childPropertyList = ToolServer.ProductData.GetChildProperty(currentProperty.Id, spPropertyList[0].Value);
                                    if (childPropertyList != null && childPropertyList.Count > 0)
                                    {
                                        foreach (Sys_sysProperty sp in childPropertyList)
                                        {
                                            if (!sp.Allownull)
                                            {
                                                queue.Enqueue(sp);
                                            }
                                        }
                                    }
                                }
                            }

                            if (currentProperty.Valuetype == 2)
                            {
                                ValidatorInputProperty(spPropertyList[0], currentProperty, validatorJingDongMsg);
                            }

                            if (currentProperty.Valuetype == 1)
                            {
                                ValidatorCheckboxProperty(spPropertyList, currentProperty, validatorJingDongMsg);
                            }
                        }
                        else
                        {
                            // With no stored value at all, the message is filed under SellPro or
                            // BasicPro according to the property's Issellpro flag.
                            if (currentProperty.Issellpro)
                            {
                                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.SellPro, "请填写销售属性" + currentProperty.Name);
                            }
                            else
                            {
                                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.BasicPro, "请填写属性" + currentProperty.Name);
                            }
                        }

                    }
                }
            }

        }

        /// <summary>
        /// 验证按钮属性
        /// </summary>
        /// <param name="spPropertyList">属性列表</param>
        /// <param name="currentProperty">当前商品属性</param>
        /// <param name="validatorJingDongMsg">验证结果对象</param>
        private void ValidatorCheckboxProperty(IList<Sp_property> spPropertyList, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorJingDongEnum> validatorJingDongMsg)
        {
            // For sell properties only the presence of values is required; their values are not
            // matched against the allowed list.
            if (currentProperty.Issellpro)
            {
                if (!(spPropertyList != null && spPropertyList.Count > 0))
                {
                    validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.SellPro, "请填写销售属性" + currentProperty.Name);
                }
            }
            else
            {
                // Allowed values keyed by their text; empty values are skipped, and when two share
                // the same text the later entry replaces the earlier one.
                Dictionary<string, Sys_sysPropertyValue> dict = new Dictionary<string, Sys_sysPropertyValue>();

                IList<Sys_sysPropertyValue> proValueList = ToolServer.ProductData.GetPropertyValuesByPropertyId(currentProperty.Id);
                if (proValueList != null)
                {
                    foreach (Sys_sysPropertyValue sp in proValueList)
                    {
                        if (!string.IsNullOrEmpty(sp.Value))
                        {
                            if (dict.ContainsKey(sp.Value))
                            {
                                dict.Remove(sp.Value);
                            }
                            dict.Add(sp.Value, sp);
                        }
                    }
                }

                // Every stored value must be one of the allowed values, and each unknown one adds
                // its own message, so two unknown values produce two identical messages.
                foreach (Sp_property spPro in spPropertyList)
                {
                    if (!dict.ContainsKey(spPro.Value))
                    {
                        if (currentProperty.Issellpro)
                        {
                            validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.SellPro, "请填写销售属性" + currentProperty.Name);
                        }
                        else
                        {
                            validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.BasicPro, "请填写属性" + currentProperty.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 验证Input类型的属性
        /// </summary>
        /// <param name="spProperty">属性列表</param>
        /// <param name="currentProperty">当前商品属性</param>
        /// <param name="validatorJingDongMsg">验证结果对象</param>
        private void ValidatorInputProperty(Sp_property spProperty, Sys_sysProperty currentProperty, ValidatorMessage<ValidatorJingDongEnum> validatorJingDongMsg)
        {
            // A null, empty or whitespace-only value counts as not filled in.
            if (string.IsNullOrEmpty(spProperty.Value) || string.IsNullOrEmpty(spProperty.Value.Trim()))
            {
                if (currentProperty.Issellpro)
                {
                    validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.SellPro, "请填写销售属性" + currentProperty.Name);
                }
                else
                {
                    validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.BasicPro, "请填写属性" + currentProperty.Name);
                }
            }
        }

        /// <summary>
        /// 验证Select类型的属性
        /// </summary>
        /// <param name="spProperty">属性列表</param>
        /// <param name="currentProperty">当前商品属性</param>
        /// <param name="validatorJingDongMsg">验证结果对象</param>
        /// <param name="sys_sysPropertyValue">属性值对象</param>
        private void ValidatorSelectProperty(Sp_jdItem spItem, Sp_property spProperty, Sys_sysProperty currentProperty,
                                               ValidatorMessage<ValidatorJingDongEnum> validatorJingDongMsg, out Sys_sysPropertyValue sys_sysPropertyValue)
        {
            // Cleared first so the caller sees null whenever no allowed value matches.
            sys_sysPropertyValue = null;
            IList<Sys_sysPropertyValue> proValueList = ToolServer.ProductData.GetPropertyValuesByPropertyId(currentProperty.Id);
            if (proValueList != null)
            {
                foreach (Sys_sysPropertyValue sp in proValueList)
                {
                    // Comparison is the exact, case-sensitive string.Equals; the first matching
                    // allowed value is returned with no message.
                    if (!string.IsNullOrEmpty(sp.Value) && sp.Value.Equals(spProperty.Value))
                    {
                        sys_sysPropertyValue = sp;
                        return;
                    }
                }
            }

            // Reached when the allowed list is null or none of its values matches the stored one.
            if (currentProperty.Issellpro)
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.SellPro, "请填写销售属性" + currentProperty.Name);
            }
            else
            {
                validatorJingDongMsg.AddMessage(ValidatorJingDongEnum.BasicPro, "请填写属性" + currentProperty.Name);
            }
        }

        #endregion


        #region ICheckJingDongService 成员


        public string CheckItem(int itemId)
        {
            // Runs the full JingDong check and returns the message's own summary text from
            // GetResultMessage.
            return CheckItemJingDong(itemId).GetResultMessage();
        }

        #endregion
    }
}
