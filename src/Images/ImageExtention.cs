using Sytevo.CommonLib.Config;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Sytevo.CommonLib.Images
{
    public static  class ImageExtention
    {
        /// <summary>
        /// A null list gives an empty list. Null or empty entries become defaultImg, which is null
        /// unless given.
        /// </summary>
        public static List<string> ValidateImages(this List<string> listpath, ImageFilter filter=null, string defaultImg=null)
        {
            var newlist = new List<string>();
            if (listpath != null)
            {
                foreach (var item in listpath)
                {
                    newlist.Add(item.ValidateImage(filter, defaultImg));
                }
            }
            
            return newlist;
        }

        /// <summary>
        /// Biến đường dẫn thành url chứa domain
        /// </summary>
        /// <param name="imgpath">đường dẫn đến hình ảnh, nếu đã là link đúng thì bỏ qua</param>
        /// <param name="filter">Dùng để tạo kích cỡ hình ảnh</param>
        /// <param name="defaultImg"> nếu hình ảnh null sẽ trả về hình ảnh mặc đinh, nếu ko có hình mặc định trả về chuỗi rỗng</param>
        /// <returns></returns>
        public static string ValidateImage(this string imgpath, ImageFilter filter = null, string defaultImg="")
        {
            if (string.IsNullOrEmpty(imgpath))
                return defaultImg;

            // The "http" prefix also matches https. A URL that already has a query string is kept
            // without the filter.
            if (imgpath.StartsWith("http"))
            {
                if (imgpath.IndexOf("?") < 1)
                    imgpath += filter != null ? filter.ToString() : "";
                return imgpath;
            }
            else if (imgpath.StartsWith("/"))
            {
                // The leading slash is dropped, so ImageDomain carries its own trailing separator.
                // Example: "/a/b.jpg" becomes ImageDomain + "a/b.jpg".
                return AppConfig.ImageDomain + imgpath.Substring(1) + (filter != null ? filter.ToString() : "");
            }
            else
                return AppConfig.ImageDomain + imgpath + (filter != null ? filter.ToString() : "");
        }

        /// <summary>
        /// Rewrites the selected string member in place. Any failure, such as a non-string member
        /// or a failed Set, leaves the entity unchanged.
        /// </summary>
        public static T ValidateImage<T>(this T entity, Expression<Func<T, string>> memberAccess, ImageFilter filter = null, string defaultImg = "")
        {
            if (entity == null)
                return entity;
            try
            {
                var fieldname = GetMemberName(memberAccess);
                entity.Set(fieldname, ((string)entity.GetFieldValue(fieldname)).ValidateImage(filter, defaultImg));
            }catch
            {

            }
            return entity;
        }

        /// <summary>
        /// Biến đường dẫn thành url chứa domain
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <param name="fieldName">Tên fieldname</param>
        /// <param name="filter">Dùng để tạo kích cỡ hình ảnh</param>
        /// <param name="defaultImg">nếu hình ảnh null sẽ trả về hình ảnh mặc đinh, nếu ko có hình mặc định trả về chuỗi rỗng</param>
        /// <returns></returns>
        public static T ValidateImage<T>(this T entity, string fieldName, ImageFilter filter = null, string defaultImg=null)
        {
            if (entity == null)
                return entity;
            try
            {
                entity.Set(fieldName, ((string)entity.GetFieldValue(fieldName)).ValidateImage(filter, defaultImg));
            }
            catch
            {

            }

            return entity;
        }

        /// <summary>
        /// Enumerates entities here and returns the same sequence. A deferred query run again by
        /// the caller may yield new objects without the change.
        /// </summary>
        public static IEnumerable<T> ValidateImageList<T>(this IEnumerable<T> entities, Expression<Func<T, string>> memberAccess, ImageFilter filter = null, string defaultImg=null)
        {

            foreach (var entity in entities)
                entity.ValidateImage(memberAccess, filter, defaultImg);
            return entities;
        }

        public static IEnumerable<T> ValidateImageList<T>(this IEnumerable<T> entities, string fieldName, ImageFilter filter = null, string defaultImg=null)
        {

            foreach (var entity in entities)
                entity.ValidateImage(fieldName, filter, defaultImg);
            return entities;
        }



        /// <summary>
        /// The body must be a direct member access such as x =&gt; x.Image. A conversion or method
        /// call throws InvalidCastException.
        /// </summary>
        public static string GetMemberName<T, TValue>(this Expression<Func<T, TValue>> memberAccess)
        {
            return ((MemberExpression)memberAccess.Body).Member.Name;
        }
    }
}
