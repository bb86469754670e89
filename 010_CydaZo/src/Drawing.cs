/*
 * Plain mutable geometry holders for points, points with two Y values, line segments and circles.
 * None of them has any behaviour beyond storing values. The parameterless constructors leave every
 * coordinate at zero and Dash false.
 */
namespace CydaZo;
public class PointD
{
    public double X { get; set; }
    public double Y { get; set; }

    public PointD()
    {

    }

    public PointD(double x, double y)
    {
        X = x;
        Y = y;
    }
}

/// <summary>
/// Carries one X with two Y values and an Index; nothing here links Index to a position in any
/// collection.
/// </summary>
public class PointD2
{
    public int Index { get; set; }
    public double X { get; set; }
    public double Y1 { get; set; }
    public double Y2 { get; set; }

    public PointD2()
    {

    }

    public PointD2(int index, double x, double y1, double y2)
    {
        Index = index;
        X = x;
        Y1 = y1;
        Y2 = y2;
    }
}

public class LineD
{
    public double X1 { get; set; }
    public double Y1 { get; set; }
    public double X2 { get; set; }
    public double Y2 { get; set; }
    public bool Dash { get; set; }
    public LineD()
    {

    }

    /// <summary>
    /// Sets Dash to false explicitly, the same value a parameterless LineD gets by default.
    /// </summary>
    public LineD(double x1, double y1, double x2, double y2)
    {
        X1 = x1;
        Y1 = y1;
        X2 = x2;
        Y2 = y2;
        Dash = false;
    }

    public LineD(double x1, double y1, double x2, double y2, bool dash)
    {
        X1 = x1;
        Y1 = y1;
        X2 = x2;
        Y2 = y2;
        Dash = dash;
    }
}

public class CircleD
{
    public double X { get; set; }
    public double Y { get; set; }
    public double Radius { get; set; }
    public CircleD()
    {
    }

    public CircleD(double x1, double y1, double radius)
    {
        X = x1;
        Y = y1;
        Radius = radius;
    }
}
