using System.Drawing;

/// <summary>
/// Menu and selection images of the designer. The artwork is not part of this build: each image is a
/// blank 16 x 16 placeholder.
/// </summary>
internal static class IconCatalog
{
    private static Bitmap Placeholder() => new Bitmap(16, 16);

    /// <summary>The icon drawn at the corner of the selection frame.</summary>
    public static Bitmap bpl() => Placeholder();

    public static Bitmap GetPropertyImage() => Placeholder();

    public static Bitmap GetDeleteImage() => Placeholder();

    public static Bitmap GetRemoveImage() => Placeholder();

    public static Bitmap GetProgressBarImage() => Placeholder();

    public static Bitmap GetToolBarImage() => Placeholder();

    public static Bitmap GetViewCubeImage() => Placeholder();

    public static Bitmap GetCoordinateSystemImage() => Placeholder();

    public static Bitmap GetHistogramImage() => Placeholder();

    public static Bitmap GetOriginSymbolImage() => Placeholder();

    public static Bitmap GetLegendImage() => Placeholder();

    public static Bitmap GetGridImage() => Placeholder();

    public static Bitmap GetScaleBarImage() => Placeholder();
}
