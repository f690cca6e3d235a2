// Renrafen.Tool.ComModule.Upload.Service.NewItemTmallService: AddItemForSchema, which Upload calls and no part holds; written from its caller, the Tmall item-add schema calls and the module's update twin (ModifyItemTmallService.UpdateItemForSchema).
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using RENRAFEN.Schema.Factory;
using RENRAFEN.Schema.Fields;
using RENRAFEN.Schema.Values;
using Top.Api.Request;
using Top.Api.Response;
using Field = RENRAFEN.Schema.Fields.Field;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    partial class NewItemTmallService
    {
        /// <summary>
        /// 按天猫的发布规则（schema）发布商品：取类目的发布规则，把请求里的商品信息填进规则的字段，
        /// 再以字段的XML发布；成功时商品在平台上的编号记入商品和返回结果
        /// </summary>
        private UploadMessage AddItemForSchema(ItemAddRequest request, Sp_item spItem, Dictionary<string, string> dicProValueAndUrl)
        {
            UploadMessage message = new UploadMessage();
            TmallItemAddSchemaGetRequest schemaGetRequest = new TmallItemAddSchemaGetRequest();
            schemaGetRequest.CategoryId = request.Cid;
            schemaGetRequest.ProductId = request.ProductId;
            TmallItemAddSchemaGetResponse schemaGetResponse = ToolServer.Taobao.Item.TmallItemAddSchemaGet(schemaGetRequest, spItem.Shopid);
            if (schemaGetResponse == null || schemaGetResponse.IsError)
            {
                message.IsOk = false;
                message.ErrorMessage = schemaGetResponse == null ? "获取itemAddSchema报错" : schemaGetResponse.SubErrMsg;
                return message;
            }
            IDictionary<string, Field> addItemId2Field = SchemaReader.ReadXmlForMap(schemaGetResponse.AddItemResult);
            if (addItemId2Field == null)
            {
                message.IsOk = false;
                message.ErrorMessage = "解析xml出错";
                return message;
            }

            List<Field> itemaddFields = new List<Field>();
            List<string> hasDealFieldIds = new List<string>();
            if (addItemId2Field.ContainsKey("std_size_group"))
            {
                DoCustomSizeSku(addItemId2Field, request, itemaddFields, hasDealFieldIds, dicProValueAndUrl, spItem);
            }
            else
            {
                DoStandSizeSku(addItemId2Field, request, itemaddFields, hasDealFieldIds, dicProValueAndUrl, spItem);
            }

            Dictionary<string, string> values = new Dictionary<string, string>();
            values["title"] = request.Title;
            values["price"] = request.Price;
            values["quantity"] = DataConvert.ToString(request.Num);
            values["outer_id"] = request.OuterId;
            values["barcode"] = request.Barcode;
            values["description"] = request.Desc;
            values["sub_stock"] = DataConvert.ToString(request.SubStock);
            values["freight_payer"] = request.FreightPayer;
            values["postage_id"] = DataConvert.ToString(request.PostageId);
            values["item_type"] = request.Type;
            values["stuff_status"] = request.StuffStatus;
            values["has_invoice"] = BoolText(request.HasInvoice);
            values["has_warranty"] = BoolText(request.HasWarranty);
            values["sell_promise"] = BoolText(request.SellPromise);
            values["has_showcase"] = BoolText(request.HasShowcase);
            values["has_discount"] = BoolText(request.HasDiscount);
            foreach (KeyValuePair<string, string> pair in PropertyValues(request))
            {
                values[pair.Key] = pair.Value;
            }

            foreach (KeyValuePair<string, Field> pair in addItemId2Field)
            {
                string value;
                if (hasDealFieldIds.Contains(pair.Key) || !values.TryGetValue(pair.Key, out value) || string.IsNullOrEmpty(value))
                {
                    continue;
                }
                Field field = pair.Value;
                if (field is InputField)
                {
                    itemaddFields.Add(new InputField() { Id = field.Id, Name = field.Name, Value = value });
                }
                else if (field is SingleCheckField)
                {
                    SingleCheckField check = new SingleCheckField() { Id = field.Id, Name = field.Name };
                    check.SetValue(value.Split(',')[0]);
                    itemaddFields.Add(check);
                }
                else if (field is MultiCheckField)
                {
                    MultiCheckField check = new MultiCheckField() { Id = field.Id, Name = field.Name };
                    List<Value> checkValues = new List<Value>();
                    foreach (string one in value.Split(','))
                    {
                        checkValues.Add(new Value(one));
                    }
                    check.SetValues(checkValues);
                    itemaddFields.Add(check);
                }
            }

            if (addItemId2Field.ContainsKey("location") && addItemId2Field["location"] is ComplexField)
            {
                ComplexField location = new ComplexField() { Id = "location", Name = addItemId2Field["location"].Name };
                ComplexValue locationValue = new ComplexValue();
                locationValue.SetInputFieldValue("prov", request.LocationState);
                locationValue.SetInputFieldValue("city", request.LocationCity);
                location.SetComplexValue(locationValue);
                itemaddFields.Add(location);
            }

            if (addItemId2Field.ContainsKey("item_images") && addItemId2Field["item_images"] is ComplexField)
            {
                ComplexField images = new ComplexField() { Id = "item_images", Name = addItemId2Field["item_images"].Name };
                ComplexValue imagesValue = new ComplexValue();
                int slots = ((ComplexField)addItemId2Field["item_images"]).GetFieldList().Count;
                int index = 0;
                foreach (Sp_pictures picture in _spPicturesDao.GetList(spItem.Id))
                {
                    string url = string.IsNullOrEmpty(picture.Url) ? MovePictureToTaobao.Move(picture.Localpath, 262144L, spItem.Shopid) : picture.Url;
                    if (string.IsNullOrEmpty(url) || index >= slots)
                    {
                        continue;
                    }
                    imagesValue.SetInputFieldValue("item_image_" + index, url);
                    index++;
                }
                images.SetComplexValue(imagesValue);
                itemaddFields.Add(images);
            }

            TmallItemSchemaAddRequest addRequest = new TmallItemSchemaAddRequest();
            addRequest.CategoryId = request.Cid;
            addRequest.ProductId = request.ProductId;
            addRequest.XmlData = SchemaWriter.WriteParamXmlString(itemaddFields);
            TmallItemSchemaAddResponse addResponse = ToolServer.Taobao.Item.TmallItemSchemaAdd(addRequest, spItem.Shopid);
            if (addResponse == null || addResponse.IsError)
            {
                message.IsOk = false;
                message.ErrorMessage = addResponse == null ? "发布商品失败" : addResponse.SubErrMsg;
                return message;
            }
            message.IsOk = true;
            message.OnlineKey = addResponse.AddItemResult;
            spItem.Onlinekey = addResponse.AddItemResult;
            _spItemDao.UpdateSpItem(spItem);
            return message;
        }

        private static string BoolText(bool? value)
        {
            return value.HasValue ? (value.Value ? "true" : "false") : null;
        }

        /// <summary>
        /// 请求里的属性（props 的 pid:vid，input_pids/input_str 的自定义值）按规则字段名 prop_pid 排好；同一属性的多个值以逗号连接
        /// </summary>
        private static Dictionary<string, string> PropertyValues(ItemAddRequest request)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(request.Props))
            {
                foreach (string pair in request.Props.Split(';'))
                {
                    string[] pidVid = pair.Split(':');
                    if (pidVid.Length != 2)
                    {
                        continue;
                    }
                    string key = "prop_" + pidVid[0];
                    result[key] = result.ContainsKey(key) ? result[key] + "," + pidVid[1] : pidVid[1];
                }
            }
            if (!string.IsNullOrEmpty(request.InputPids) && request.InputStr != null)
            {
                string[] pids = request.InputPids.Split(',');
                string[] texts = request.InputStr.Split(',');
                for (int i = 0; i < pids.Length && i < texts.Length; i++)
                {
                    result["prop_" + pids[i]] = texts[i];
                }
            }
            return result;
        }
    }
}
