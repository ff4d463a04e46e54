using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using Westwind.Utilities;

namespace Sytevo.CommonLib.Extentions
{
    public static class ExpandoExtentions
    {
        /// <summary>
        /// T needs a public parameterless constructor, otherwise Activator throws. Only properties
        /// whose names match keys in expando.Properties are copied. Any SetValue failure, such as a
        /// type mismatch or a read-only property, is swallowed, and that property keeps its default
        /// value.
        /// </summary>
        public static T Convert<T>(this Expando expando)
        {
            T obj = (T)Activator.CreateInstance(typeof(T));
            System.Reflection.PropertyInfo[] properties = typeof(T).GetProperties();
            foreach (var item in properties)
            {
                try
                {
                    if (expando.Properties.ContainsKey(item.Name))
                    {
                        
                        // trong expando khi gọi như sau
                        //  table["catename"] expando["other_name"] => item.Value trả về JValue chứ ko phải string
                        if (item.PropertyType == typeof(string))
                            item.SetValue(obj, expando[item.Name]?.ToString());
                        else
                            item.SetValue(obj, expando[item.Name]);
                    }
                }
                catch (Exception)
                {

                }

            }
            return obj;

        }

        /// <summary>
        /// Only top-level entries are copied; nested values keep their original objects.
        /// </summary>
        public static Dictionary<string, object> ConvertExpandoToDictionary(this Westwind.Utilities.Expando expando)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            foreach (var _item in expando.Properties)
            {
                dict.Add(_item.Key, _item.Value);
            }
            return dict;
        }

        /// <summary>
        /// Chuyển expando thành đối tượng động tương thích với hàm deserialize
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="expando"></param>
        /// <param name="keepObjectId">true: chuyển _id về dạng ObjectId (để dùng cho ExpandoObject)
        /// false: giữ nguyên id dạng string
        /// Trường hợp xảy ra khi dùng MongoExpando.<T>Default thì surveyid là string
        /// </param>
        public static ExpandoObject ConvertToExpandoObject<T>(this T expando, bool keepObjectId = true)
            where T : Expando
        {
            // Declared properties are read once so each dynamic member name can be checked against
            // them for a BsonRepresentation attribute.
            var properties = expando.GetType().GetProperties().ToList();
            Dictionary<string, object> dict = new Dictionary<string, object>();
            var dynamicPropertyNames = (expando as DynamicObject).GetDynamicMemberNames();
            foreach (var name in dynamicPropertyNames)
            {
                // Members for which IsNullOrEmpty is true are left out of the result entirely.
                if (expando[name].IsNullOrEmpty()) continue;
                var property = properties.Where(p => p.Name == name).SingleOrDefault();
                object value = null;
                // A member backed by a declared property is converted by its attribute alone. The
                // name-suffix rule below applies only to members without a declared property.
                if (property != null && keepObjectId)
                {
                    /*Giá trị đầu vào của form chỉ được chuyển thành ObjectId khi thuộc tính được gắn nhãn là ObjectId.
                    Ví dụ hệ thống tạo ra 1 survey có giá trị trong AnswerForm là company: "662975aa-8e8d-46e9-b4e6-9111ef8e3967",
                    giá trị này không phải ObjectId hợp lệ nên phải dựa vào property.GetCustomAttributes 
                     */
                    var attributes = property.GetCustomAttributes().ToList();
                    bool isBsonObjectId = false;
                    // Attribute.TypeId defaults to the attribute's own type, so this finds
                    // BsonRepresentationAttribute.
                    var bsonAttribute = attributes.SingleOrDefault(a => (Type)a.TypeId == typeof(BsonRepresentationAttribute));
                    if (bsonAttribute != null)
                    {
                        BsonType type = (bsonAttribute as BsonRepresentationAttribute).Representation;
                        isBsonObjectId = type == BsonType.ObjectId;
                    }

                    if (isBsonObjectId)
                    {
                        // Any array or generic property is treated as a collection of id strings,
                        // so the stored value must cast to IEnumerable<string>. Invalid strings
                        // become new ObjectId() through ToObjectId.
                        if (property.PropertyType.IsArray || property.PropertyType.IsGenericType)
                        {
                            var ids = (IEnumerable<string>)expando[name];
                            value = ids.Select(e => e.ToObjectId()).ToList();
                        }
                        else
                        {
                            // ObjectId.Parse throws for a value that is not a valid id, and that
                            // exception propagates to the caller.
                            value = ObjectId.Parse((expando[name]).ToString());
                        }
                    }
                    else
                    {
                        value = expando[name];
                    }


                }
                else if (keepObjectId && (name.EndsWith("_id") || name.EndsWith("Id", StringComparison.Ordinal)))
                {
                    // Bắt buộc phải gửi lên server dạng ObjectId (phải xử lý giá trị của key động như name ở dưới vì chẳng hạn: sectionid, id)
                    value = expando[name];
                    // The Id suffix check is ordinal and case-sensitive, so "companyId" matches
                    // but "companyid" does not. Only 24-character strings are parsed; other values
                    // and parse failures keep the original value, so a 36-character GUID string
                    // stays a string.
                    try
                    {
                        if (!value.IsNullOrEmpty() && (value.GetType() == typeof(string)) && ((string)value).Length == 24)
                            value = ObjectId.Parse((expando[name]).ToString());
                    }
                    catch { }

                }
                else
                {
                    value = expando[name];
                }
                Type valueType = value.GetType();
                // Nested Expando objects, including subclasses, are converted recursively with the
                // same keepObjectId setting.
                if (value != null && ((value.GetType() == typeof(Expando)) || (value.GetType().IsSubclassOf(typeof(Expando)))))
                {
                    //object là IExpando
                    dict[name] = ((Expando)value).ConvertToExpandoObject(keepObjectId);
                }
                else if (value.IsList())
                {
                    //object là danh sách
                    IList list = (IList)value;
                    // Each list item is converted separately: Expandos recurse, common types and
                    // ObjectIds are kept, and anything else goes through ConvertToExpando.
                    List<object> listResult = new List<object>();
                    for (int i = 0; i < list.Count; i++)
                    {
                        var item = list[i];
                        if (item != null && ((item.GetType() == typeof(Expando)) || (item.GetType().IsSubclassOf(typeof(Expando)))))
                        {
                            //object là IExpando
                            listResult.Add(((Expando)item).ConvertToExpandoObject(keepObjectId));
                        }
                        else if (item == null || item.IsCommonType() || item.GetType() == typeof(ObjectId))
                        {
                            listResult.Add(item);
                        }
                        else
                        {
                            listResult.Add(item.ConvertToExpando());
                        }

                    }
                    dict[name] = listResult;

                }
                else if (valueType.IsCommonType() || valueType == typeof(ObjectId))
                {
                    dict[name] = value;
                }
                else
                {
                    // Any other object becomes an ExpandoObject through ConvertToExpando.
                    dict[name] = value.ConvertToExpando();
                }

            }


            ExpandoObject result = dict.ConvertToExpando();
            return result;
        }


    }
}
