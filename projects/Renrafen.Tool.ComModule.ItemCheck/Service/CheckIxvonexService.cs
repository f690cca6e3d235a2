/*
 * Checks one stored product against listing rules and collects every problem into a
 * ValidatorMessage keyed by ValidatorIxvonexEnum codes. CheckItemIxvonex loads the item through
 * the injected IItemValidCheckDao and runs the description, main picture, name and
 * category-property checks in that order, each appending to the same message object, so messages
 * come out in that order. Category and property definitions come from ToolServer.ProductData,
 * while the item's own pictures, content and property values come from the DAO. The picture check
 * may hand oversized image files to ImageCompress, passing each file's path as both source and
 * target. CheckItem reduces the whole result to one string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.View;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.ItemCheck.Common;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.View.CommodityDataCollection;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.ItemCheck.Presenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IDao;
using Renrafen.DataUtil.IDao;
using Renrafen.CommonUtil.Dto;

namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    public class CheckIxvonexService : CommonBaseService, ICheckIxvonexService, IItemCheckService
    {
        /// <summary>
        /// Source of the item row and of its category link, property values, pictures and content;
        /// every check reads through it by the item's Id.
        /// </summary>
        private IItemValidCheckDao _itemValidCheckDao = null;

        /// <summary>
        /// Matches a dot followed by gif, jpg, jpeg or png in any letter case; the pattern is not
        /// anchored, so a match anywhere in the full path satisfies it.
        /// </summary>
        private Regex regex = new Regex(@"\\*\.([Gg][Ii][Ff]|[Jj][Pp][Gg]|[Jj][Pp][Ee][Gg]|[Pp][Nn][Gg])");
        #region 构造函数
        public CheckIxvonexService(IItemValidCheckDao itemValidCheckDao)
        {
            _itemValidCheckDao = itemValidCheckDao;
            RegisterDao(_itemValidCheckDao);
        }
        #endregion

        /// <summary>
        /// 根据id检查商品
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public ValidatorMessage<ValidatorIxvonexEnum> CheckItemIxvonex(int itemId)
        {
            // A fresh message object is built on each call; when no item is found for the id, no
            // check runs and this empty message is returned.
            ValidatorMessage<ValidatorIxvonexEnum> validatorErrorMsg = new ValidatorMessage<ValidatorIxvonexEnum>();
            var enum1 = new SysEnumNameAndValue();
            
            Sp_item spItem = _itemValidCheckDao.GetItem(itemId);

            if (spItem != null)
            {
                ValidatorContent(spItem, validatorErrorMsg);

                ValidatorMainPicture(spItem, validatorErrorMsg);

                ValidatorBaseInfo(spItem, validatorErrorMsg);

                ValidatorBaseProperty(spItem, validatorErrorMsg);
               
            }
            return validatorErrorMsg;
        }
        /// <summary>
        /// 基本属性

        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorIxvonexMsg"></param>
        private void ValidatorBaseProperty(Sp_item spItem, ValidatorMessage<ValidatorIxvonexEnum> validatorIxvonexMsg)
        {
            // The item's category link is resolved to a system category; when none comes back, the
            // item gets a single category message and no property is checked, because every
            // property list is looked up by that category.
            Sp_sysSort sp_sysSort = _itemValidCheckDao.GetItemSysSort(spItem.Id);
            Sys_sysSort sys_Sort = new Sys_sysSort();
            sys_Sort = ToolServer.ProductData.GetSortById(sp_sysSort.Syssortid);
            if (sys_Sort == null)
            {
                validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.CheckIxvonexSt,
                    "请选择有效的阿里巴巴商品类目");
                return;
            }

             Queue<Sys_sysProperty> queueProperty = new Queue<Sys_sysProperty>();
            //所有类目属性
            IList<Sys_sysProperty> listSysProperty = ToolServer.ProductData.GetBasicPropertyBySortIdOnlyTopLevel(sys_Sort.Id);//[产品维护]类目属性候选列表
            IList<Sys_sysProperty> listAllSysProperty = ToolServer.ProductData.GetSellPropertyBySortId(sp_sysSort.Syssortid);
            IList<Sys_sysProperty> listAllPropertyId = ToolServer.ProductData.GetPropertyBySortId(sp_sysSort.Syssortid);

            // listProperty collects required top-level properties. hasChildrenProperty maps a
            // parent property id to a comma-joined list of its required child ids; for example,
            // required children 12 and 15 under parent 7 give the entry 7 -> "12,15".
            IList<Sys_sysProperty> listProperty = new List<Sys_sysProperty>();

            //该商品属性
            IList<Sp_property> itemProperties = _itemValidCheckDao.GetItemProperties(spItem.Id);

            //记录含有孩子的属性父--孩子列表
            Dictionary<int, string> hasChildrenProperty = new Dictionary<int, string>();

            #region
            // Sale properties and the two keys named below are left out of both collections. A
            // required property goes to listProperty when it has no parent and to
            // hasChildrenProperty otherwise; optional properties are dropped.
            foreach (var itemProperty in listAllPropertyId)
            {
                if (itemProperty.Issellpro == true)
                {
                    continue;
                }

                if (itemProperty.Keys == "4341" || itemProperty.Keys == "3939")
                {
                    continue;
                }

                if (itemProperty.Allownull == false && itemProperty.Parentid == 0)
                {
                    listProperty.Add(itemProperty);
                }

                if (itemProperty.Allownull == false && itemProperty.Parentid != 0)//有父节点
                {
                    if (hasChildrenProperty.ContainsKey(itemProperty.Parentid))
                    {
                        hasChildrenProperty[itemProperty.Parentid] += "," + DataConvert.ToString(itemProperty.Id);
                    }
                    else
                    {
                        hasChildrenProperty.Add(itemProperty.Parentid, DataConvert.ToString(itemProperty.Id));
                    }

                }
            }

            #endregion
            // isExist stays true until an item property with this Id is found, so a required
            // top-level property with no stored row at all yields one 请填写属性 message; the stored
            // value itself is not inspected here.
            foreach (var itemProerty in listProperty)
            {
                bool isExist = true;
                foreach (var itemproperty in itemProperties)
                {
                    if (itemproperty.Propertyid == itemProerty.Id)
                    {
                        isExist = false;
                        break;
                    }
                }

                if (isExist == true)
                {
                    validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.HasNullProperty,
                                                   "请填写属性" + itemProerty.Name);
                }
            }

            
            
           
            // Children are checked only when the item holds a value for the parent, which turns
            // canBreak false. For each child id, isExist turns false if the item holds a value for
            // that child. The child's Parentprovalueid is then resolved to a property value; if
            // the item holds that value's Name on that value's Propertyid, the child counts as
            // satisfied and the scan stops with isExist false. Otherwise isExist returns to true
            // and the next child is tried.
            foreach (var itemPropertyId in hasChildrenProperty.Keys)
            {
                bool isExist = true;//表示true，没有相关属性
                bool canBreak = true;
                foreach (var itemproperty in itemProperties)//每个属性，
                {
                    if (itemproperty.Propertyid == itemPropertyId)
                    {
                        canBreak = false;
                        string tempvalue = itemproperty.Value;
                        string[] ids = hasChildrenProperty[itemPropertyId].Split(',');
                        //获取所有的孩子
                        foreach (var id in ids)
                        {
                            if (string.IsNullOrEmpty(id)) continue;

                            foreach (var item in itemProperties)
                            {
                                if (item.Propertyid == DataConvert.ToInt(id))
                                {
                                    isExist = false;
                                    break;
                                }
                            }
                            //找到该孩子，判断该孩子是否为当前属性

                            if (isExist == false)
                            {
                                Sys_sysProperty childPrperty = ToolServer.ProductData.GetPropertyById(DataConvert.ToInt(id));
                                Sys_sysPropertyValue childParentProperty = ToolServer.ProductData.GetPropertyValueById(childPrperty.Parentprovalueid);
                                bool isCurrentProperty = false;
                                foreach (var item in itemProperties)
                                {
                                    if (item.Propertyid == childParentProperty.Propertyid)
                                    {
                                        if (item.Value == childParentProperty.Name)
                                        {
                                            isCurrentProperty = true;
                                            isExist = true;
                                            break;
                                        }
                                    }
                                }

                                isExist = !isCurrentProperty;
                            }

                            if (isExist == false)
                            {
                                break;
                            }
                        }

                        if (isExist == false)
                        {
                            break;
                        }
                    }

                }
                // When the parent is filled but no child was satisfied, every child in the list is
                // reported, whatever parent value it belongs to. For example, parent 7 filled with
                // children "12,15" and neither satisfied gives two messages. The exception is
                // children whose names contain 其他, 其她 or 其它, which are never demanded.
                if (isExist == true && canBreak == false)
                {

                    //1.找出该父节点的值
                    string values = hasChildrenProperty[itemPropertyId];
                    string[] ids = values.Split(',');
                    //找到有关值

                    //遍历获取所有相关属性
                    foreach (var id in ids)
                    {
                        if (string.IsNullOrEmpty(id)) continue;

                       

                        Sys_sysProperty childProperty = ToolServer.ProductData.GetPropertyById(DataConvert.ToInt(id));
                        if (childProperty.Name.IndexOf("其他") >= 0 || childProperty.Name.IndexOf("其她") >= 0 || childProperty.Name.IndexOf("其它") >= 0) continue;

                        validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.HasNullProperty,
                                        "请填写属性" + childProperty.Name);

                    }


                }
                
                
            }
          
            
        }
        /// <summary>
        /// 销售属性
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="spProperty"></param>
        /// <param name="currentProperty"></param>
        /// <param name="validatorIxvonexMsg"></param>
        private void ValidatorSelectProperty(Sp_item spItem, Sp_property spProperty,
                                                        Sys_sysProperty currentProperty,
                                                        ValidatorMessage<ValidatorIxvonexEnum> validatorIxvonexMsg, out Sys_sysPropertyValue sys_sysPropertyValue)
        {
            // A value passes when it equals, by ordinal case-sensitive comparison, the Value of
            // any candidate listed for the property. A null candidate list or no match falls
            // through to a single message, worded as a sale property when Issellpro is set.
            sys_sysPropertyValue = null;
            IList<Sys_sysPropertyValue> sysPropertyValues = ToolServer.ProductData.GetPropertyValuesByPropertyId(currentProperty.Id);
            if (sysPropertyValues != null)
            {
                foreach (var psv in sysPropertyValues)
                {
                    if (!string.IsNullOrEmpty(psv.Value) &&
                        psv.Value.Equals(spProperty.Value))
                    {
                        return;
                    }

                }

            }
            
            if (currentProperty.Issellpro)
            {
                validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.HasSelectProperty,
                                            "请填写销售属性" + currentProperty.Name);
                return;
            }
            validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.HasNullProperty,
                                              "请填写属性" + currentProperty.Name);
        }
        /// <summary>
        /// 验证类目属性 复选
        /// </summary>
        /// <param name="spPropertyList"></param>
        /// <param name="currentProperty"></param>
        /// <param name="validatorIxvonexMsg"></param>
        private void ValidatorCheckboxProperty(IList<Sp_property> spPropertyList, Sys_sysProperty currentProperty,
                                               ValidatorMessage<ValidatorIxvonexEnum> validatorIxvonexMsg)
        {
            // Candidate values are keyed by their Value text. A repeated Value keeps the last
            // candidate, because the earlier entry is removed before Add would throw on the
            // duplicate key.
            Dictionary<string, Sys_sysPropertyValue> dicProperty = new Dictionary<string, Sys_sysPropertyValue>();
            IList<Sys_sysPropertyValue> sysPropertyValues = ToolServer.ProductData.GetPropertyValuesByPropertyId(currentProperty.Id);
            if (sysPropertyValues != null)
            {
                foreach (var psv in sysPropertyValues)
                {
                    if (!string.IsNullOrEmpty(psv.Value))
                    {
                        if (dicProperty.ContainsKey(psv.Value))
                        {
                            dicProperty.Remove(psv.Value);
                        }

                        dicProperty.Add(psv.Value, psv);
                    }

                }

            }

            // Each selected entry that is not among the candidates adds its own message, so two
            // unknown selections on one property give two identical messages. Each Value must be
            // non-null, since Dictionary.ContainsKey rejects a null key.
            foreach (Sp_property spProperty in spPropertyList)
            {

                if (!dicProperty.ContainsKey(spProperty.Value))
                {
                    if (currentProperty.Issellpro)
                    {
                        validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.HasSelectProperty,
                                                    "请填写销售属性" + currentProperty.Name);
                    }
                    else
                    {
                        validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.HasNullProperty,
                                                          "请填写属性" + currentProperty.Name);
                    }
                }
            }

        }
        /// <summary>
        /// 验证类目属性 输入框
        /// </summary>
        /// <param name="spProperty"></param>
        /// <param name="currentProperty"></param>
        /// <param name="validatorIxvonexMsg"></param>
        private void ValidatorInputProperty(Sp_property spProperty, Sys_sysProperty currentProperty,
                                            ValidatorMessage<ValidatorIxvonexEnum> validatorIxvonexMsg)
        {
            // Null, empty or whitespace-only values count as missing, and the message wording
            // follows Issellpro; a filled value is accepted without checking its content.
            if (string.IsNullOrEmpty(spProperty.Value) || string.IsNullOrEmpty(spProperty.Value.Trim()))
            {
                if (currentProperty.Issellpro)
                {
                    validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.HasSelectProperty,
                                                "请填写销售属性" + currentProperty.Name);
                    return;
                }
                validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.HasNullProperty,
                                                  "请填写属性" + currentProperty.Name);
            }

        }

        /// <summary>
        /// 验证基本属性
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorIxvonexMsg"></param>
        private void ValidatorBaseInfo(Sp_item spItem, ValidatorMessage<ValidatorIxvonexEnum> validatorIxvonexMsg)
        {
            // The only base-info rule applied is the product name length.
            CheckSpName(spItem.Name, validatorIxvonexMsg);
        }
        /// <summary>
        /// Length is measured as the byte count of the trimmed name under Encoding.Default, so the
        /// result depends on the system code page. The message assumes two bytes per Chinese
        /// character: in that case 好 counts 2 bytes and is rejected, while 好a counts 3 and is
        /// accepted. Names over 60 bytes are reported under the same ItemNameMinStError code as
        /// names that are too short.
        /// </summary>
        private void CheckSpName(string prdName, ValidatorMessage<ValidatorIxvonexEnum> validatorIxvonexMsg)
        {
            //名称字数过长则部分存入失败
            if (string.IsNullOrEmpty(prdName) || Encoding.Default.GetByteCount(prdName.Trim()) < 3)
            {
                validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.ItemNameMinStError,
                                               "商品名称不能小于3个字节，一个汉字为两个字节");
            }

            else if (Encoding.Default.GetByteCount(prdName.Trim()) > 60)
            {
                validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.ItemNameMinStError,
                                               "商品名称不能大于60个字节，一个汉字为两个字节");
            }

        }





        /// <summary>
        /// 验证主图
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorIxvonexMsg"></param>
        private void ValidatorMainPicture(Sp_item spItem,
                                          ValidatorMessage<ValidatorIxvonexEnum> validatorIxvonexMsg)
        {
            // Pictures are keyed by Picindex and the first row for an index wins, so later rows
            // with the same index are ignored. Each path is the stored local path joined under
            // AppConfig.CurrentDomainDirectory.
            Dictionary<int, string> dicPic = new Dictionary<int, string>();

            IList<Sp_pictures> pics = _itemValidCheckDao.GetItemPictures(spItem.Id);
            for (int i = 0; i < pics.Count; i++)
            {
                int key = pics[i].Picindex;
                if (!dicPic.ContainsKey(key))
                {
                    dicPic.Add(key, AppConfig.CurrentDomainDirectory + "\\" + pics[i].Localpath);
                }
                
                
            }
            // An item with no picture rows gets the single 图片不能为空 message.
            if (dicPic == null || dicPic.Count <= 0)
            {
                validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.ImgIsNotNull,
                                            "图片不能为空");
            }
            else
            {
                int imgIndex = 0;
                string imgOneUrl = string.Empty;

                StringBuilder sbExist = new StringBuilder();
                StringBuilder sbMoreThan4M = new StringBuilder();
                StringBuilder sbType = new StringBuilder();
                string errorMessage = string.Empty;


                // Every picture is checked for extension, presence and size, and failing positions
                // are recorded 1-based as Picindex + 1. A missing file skips the size check, and
                // the size check still runs when the extension is wrong.
                foreach (var item in dicPic)
                {

                    imgIndex = item.Key;
                    imgOneUrl = item.Value;

                    //格式不对
                    if (!regex.IsMatch(imgOneUrl))
                    {
                        sbType.Append("," + (imgIndex + 1).ToString());
                    }

                    if (!File.Exists(imgOneUrl))
                    {
                        sbExist.Append("," + (imgIndex + 1).ToString());
                    }
                    else
                    {
                        if (!ImgSizeValidate(imgOneUrl))
                        {
                            sbMoreThan4M.Append("," + (imgIndex + 1).ToString());

                        }
                    }
                }
                // Only one kind of picture problem is reported, chosen in the order format,
                // missing, then size. For example, when Picindex 0 and 2 fail the format test,
                // sbType holds ",1,3", and Trim(',') turns the message into 第1,3张 followed by the
                // format text.
                if (sbType.Length > 0)
                {
                    errorMessage = "第" + sbType.ToString().Trim(',') + "张图片格式不是jpg、jpeg、png或者gif格式";
                    validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.ImgIsNotNull,
                                            errorMessage);
                }
                else if (sbExist.Length > 0)
                {
                    errorMessage = "第" + sbExist.ToString().Trim(',') + "张图片不存在";
                    validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.ImgIsNotNull,
                                            errorMessage);
                }
                else if (sbMoreThan4M.Length > 0)
                {
                    errorMessage = "第" + sbMoreThan4M.ToString().Trim(',') + "张图片大小超过990K";
                    validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.ImgIsNotNull,
                                           errorMessage);
                }

                return;
            }
        }

        /// <summary>
        /// Returns true for files of at most 990 × 1024 = 1,013,760 bytes. A larger file goes to
        /// ImageCompress.ChangeImage with the same path as source and target, and that call's
        /// result decides the outcome. If the call throws, the exception is logged, any logging
        /// failure is swallowed, and false is returned.
        /// </summary>
        private bool ImgSizeValidate(string path)
        {
            FileInfo fileInfo = new FileInfo(path);
            long fileLength = 990 * 1024;//990kb
            if (fileInfo.Length > fileLength)
            {
                bool isOk = false;
                try
                {
                    isOk = ImageCompress.ChangeImage(path, fileLength, path);
                }
                catch (Exception e)
                {
                    
                    try
                    {
                        Log.WriteLog(e);
                    }
                    catch
                    {

                        
                    }
                    
                }
                return isOk;
                
            }
            return true;

        }

        /// <summary>
        /// 验证描述
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="validatorIxvonexMsg"></param>
        private void ValidatorContent(Sp_item spItem, ValidatorMessage<ValidatorIxvonexEnum> validatorIxvonexMsg)
        {
            // An empty or whitespace-only description fails at once. Otherwise the text from
            // Validator.ConvertToText is tested; a description that is blank as text still passes
            // when it contains at least one img tag, matched case-insensitively, so an image-only
            // description is accepted.
            Sp_itemContent spItemContent = _itemValidCheckDao.GetItemContent(spItem.Id);
            if (string.IsNullOrEmpty(spItemContent.Content) || string.IsNullOrEmpty(spItemContent.Content.Trim()))
            {
                validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.ContentIsNotNull,
                                               "商品描述不能为空");
            }
            else
            {
                string content = Validator.ConvertToText(spItemContent.Content);
                if (string.IsNullOrEmpty(content.Trim()))
                {

                    MatchCollection matches = Regex.Matches(spItemContent.Content, @"(\<img[^\>]+\>)|(\<IMG[^\>]+\>)|(<img(.|\s)*>)", RegexOptions.IgnoreCase);
                    if (matches.Count <= 0)
                    {
                        validatorIxvonexMsg.AddMessage(ValidatorIxvonexEnum.ContentIsNotNull,
                                               "商品描述不能为空");
                    }
                }
            }
        }

        /// <summary>
        /// 检查详情，并返回检查信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public string CheckItem(int itemId)
        {
            // Runs the full check and returns the text from GetResultMessage, for callers that
            // need only a string.
            return CheckItemIxvonex(itemId).GetResultMessage();

        }
    }
}
