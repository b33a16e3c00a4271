using System;

namespace SODModel
{
    /// <summary>
    /// A bar's rectangle in mm: _l1 is the length, _l2 the width.
    /// </summary>
    public class Rectangle
    {
        protected double _l1;
        protected double _l2;

        protected Rectangle()
        {
        }

        public Rectangle(double length, double width)
        {
            _l1 = length;
            _l2 = width;
        }

        public double l1()
        {
            return _l1;
        }

        public double l2()
        {
            return _l2;
        }

        public double Length()
        {
            return _l1;
        }

        public double Width()
        {
            return _l2;
        }
    }

    /// <summary>
    /// A band across the bar's width, from lower to upper in mm, where an inner column row may
    /// stand.
    /// </summary>
    public struct ColumnZone
    {
        public double lower;
        public double upper;

        public static ColumnZone NewColumnZone(double lower, double upper)
        {
            ColumnZone cz;
            cz.lower = lower;
            cz.upper = upper;
            return cz;
        }
    }

    public struct Point3D
    {
        public double x;
        public double y;
        public double z;

        public static Point3D NewPoint3D(double x, double y, double z)
        {
            Point3D p;
            p.x = x;
            p.y = y;
            p.z = z;
            return p;
        }

        public double distanceTo(Point3D p)
        {
            return Math.Sqrt((p.x - x) * (p.x - x) + (p.y - y) * (p.y - y) + (p.z - z) * (p.z - z));
        }
    }
}
