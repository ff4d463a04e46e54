/*
 * Media template for GIFs. The constructor sets template_type to "media", each element carries an
 * attachment id and a size, and media_type is fixed to "gif".
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Sytevo.CommonLib.Zalo.Senders.PayloadTemplates
{
    public class GifTemplate : Template
    {
        public GifTemplate()
        {
            template_type = "media";
        }

        public List<GifMediaElement> elements { get; set; }
    }

    public class GifMediaElement
    {
        [Description("Attach 1 id tài nguyên ảnh có sẵn hoặc url.\r\nNote: attachment_id chỉ có thể lấy thông qua API Upload ảnh của OA Open API dưới đây:\r\n\r\nHướng dẫn lấy attachment_id  ảnh.\r\n\r\nHướng dẫn lấy  attachment_id  ảnh động.\r\n")]
        public string attachment_id { get; set; }
        /// <summary>
        /// Width and height stay 0 when they are not set.
        /// </summary>
        public int width { get; set; }
        public int height { get; set; }
        /// <summary>
        /// Read-only and always "gif", so callers cannot change the media kind.
        /// </summary>
        public string media_type { get { return "gif"; } }
    }
}
