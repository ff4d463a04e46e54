/*
 * Checks the image URL helpers. ValidateImage on a string prefixes a relative path with the
 * configured ImageDomain and appends width, height and transform for a sized filter. It falls back
 * to the given default for null or empty input. The list and member overloads apply the same
 * rewrite through a property name or an expression. Each test first loads a config holding the
 * domain, and the "AppConfig" collection keeps these tests from running in parallel with others in
 * that collection.
 */
using Sytevo.CommonLib.Config;
using Sytevo.CommonLib.Images;
using Xunit;

[Collection("AppConfig")]
public class ImageTests
{
    public class Product { public string Image { get; set; } public int Stock { get; set; } }

    static void UseDomain()
    {
        var path = AppConfigTests.Write("ImageDomain=https://img.test/");
        AppConfig.Init(path);
        // The file is deleted right after Init, so Init is expected to have read it already.
        File.Delete(path);
    }

    /// <summary>
    /// With or without a leading slash, paths join the domain with one slash. Size 0 adds no query,
    /// and an absolute URL that already has a query is left unchanged.
    /// </summary>
    [Theory]
    [InlineData("/a/b.jpg", 300, "https://img.test/a/b.jpg?width=300&height=300&transform=fill")]
    [InlineData("b.jpg", 0, "https://img.test/b.jpg")]
    [InlineData("https://cdn.test/c.jpg", 300, "https://cdn.test/c.jpg?width=300&height=300&transform=fill")]
    [InlineData("http://cdn.test/c.jpg?v=2", 300, "http://cdn.test/c.jpg?v=2")]
    [InlineData("", 300, "none.jpg")]
    [InlineData(null, 300, "none.jpg")]
    public void ValidateImageMakesUrl(string path, int size, string expected)
    {
        UseDomain();
        Assert.Equal(expected, path.ValidateImage(new ImageFilter { Width = size, Height = size }, "none.jpg"));
    }

    [Fact]
    public void ValidateImagesRewriteListsAndMembers()
    {
        UseDomain();
        var filter = new ImageFilter { Width = 64, Height = 32, Transform = ImageFilter.TRANSFORM_CROP };
        Assert.Equal(new[] { "https://img.test/x.png?width=64&height=32&transform=crop", null }, new List<string> { "/x.png", null }.ValidateImages(filter));
        // A null list is expected to give an empty list rather than null.
        Assert.Empty(((List<string>)null).ValidateImages());

        var byName = new List<Product> { new Product { Image = "p1.png" }, new Product() };
        // The product with a null Image gets the "none.png" default.
        byName.ValidateImageList("Image", null, "none.png");
        Assert.Equal(new[] { "https://img.test/p1.png", "none.png" }, byName.Select(p => p.Image));

        var byExpression = new[] { new Product { Image = "/p2.png" } };
        byExpression.ValidateImageList(p => p.Image, filter);
        Assert.Equal("https://img.test/p2.png?width=64&height=32&transform=crop", byExpression[0].Image);

        var product = new Product { Image = "p3.png" };
        Assert.Same(product, product.ValidateImage(p => p.Image.Trim()));
        // A non-string member ("Stock") and a missing one are expected to be skipped without
        // throwing. Like the Trim expression above, they leave Image unchanged.
        product.ValidateImage("Stock");
        product.ValidateImage("Missing");
        Assert.Equal("p3.png", product.Image);
        // A null object is expected to be returned as null.
        Assert.Null(((Product)null).ValidateImage(p => p.Image));
    }
}
