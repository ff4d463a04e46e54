/*
 * Renders a width, height and transform as a query string for image URLs; the defaults give
 * "?width=300&height=300&transform=fill".
 */
namespace Sytevo.CommonLib.Images
{
	public class ImageFilter
	{
		public const string TRANSFORM_FILL = "fill";

		public const string TRANSFORM_FIT = "fit";

		public const string TRANSFORM_CROP = "crop";

		public const string TRANSFORM_RESIZE_MIN = "resizemin";

		public const string TRANSFORM_STRETCH = "stretch";

		public int Width { get; set; }
		public int Height { get; set; }
		public string Transform { get; set; }
		
		public ImageFilter()
		{
			Width = 300;
			Height = 300;
			Transform = TRANSFORM_FILL;
		}
		public string ToString()
		{
			// Returns empty only when both sides are below 1; Width 0 with Height 200 still yields
			// the full string.
			if (Width < 1 && Height < 1) return "";

			return $"?width={Width}&height={Height}&transform={Transform}";
		}
	}
}
