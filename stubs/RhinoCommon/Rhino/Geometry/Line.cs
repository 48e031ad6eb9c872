// Stand-in for RhinoCommon's Line, Ray3d and Plane (not the real library).
using System;

namespace Rhino.Geometry
{
    public struct Line
    {
        public Point3d From, To;
        public Line(Point3d from, Point3d to) { From = from; To = to; }

        public double Length => From.DistanceTo(To);
        public Vector3d Direction => To - From;
        public bool IsValid => From.IsValid && To.IsValid && From != To;

        public Point3d PointAt(double t) => From + (To - From) * t;

        public double ClosestParameter(Point3d testPoint)
        {
            var d = Direction;
            double l2 = d * d;
            return l2 == 0 ? 0 : ((testPoint - From) * d) / l2;
        }

        public Point3d ClosestPoint(Point3d testPoint, bool limitToFiniteSegment)
        {
            double t = ClosestParameter(testPoint);
            if (limitToFiniteSegment) t = Math.Max(0, Math.Min(1, t));
            return PointAt(t);
        }

        public double DistanceTo(Point3d testPoint, bool limitToFiniteSegment) => ClosestPoint(testPoint, limitToFiniteSegment).DistanceTo(testPoint);

        public bool Transform(Transform xform) { From = xform * From; To = xform * To; return true; }
        public void Flip() { (From, To) = (To, From); }
    }

    public struct Ray3d
    {
        public Ray3d(Point3d position, Vector3d direction) { Position = position; Direction = direction; }
        public Point3d Position { get; }
        public Vector3d Direction { get; }
    }

    public struct Plane
    {
        public Point3d Origin;
        public Vector3d XAxis, YAxis, ZAxis;

        public Plane(Point3d origin, Vector3d xDirection, Vector3d yDirection)
        {
            Origin = origin;
            XAxis = xDirection; XAxis.Unitize();
            var z = Vector3d.CrossProduct(xDirection, yDirection); z.Unitize();
            ZAxis = z;
            YAxis = Vector3d.CrossProduct(ZAxis, XAxis); YAxis.Unitize();
        }

        public Plane(Point3d origin, Vector3d normal)
        {
            Origin = origin;
            ZAxis = normal; ZAxis.Unitize();
            var x = Math.Abs(ZAxis.Z) > 0.9 ? Vector3d.CrossProduct(Vector3d.YAxis, ZAxis) : Vector3d.CrossProduct(ZAxis, Vector3d.ZAxis);
            if (Math.Abs(ZAxis.Z) > 0.9 && ZAxis.Z > 0) x = Vector3d.XAxis;
            if (Math.Abs(ZAxis.Z) > 0.9 && ZAxis.Z < 0) x = -Vector3d.XAxis;
            x.Unitize();
            XAxis = x;
            YAxis = Vector3d.CrossProduct(ZAxis, XAxis); YAxis.Unitize();
        }


        public static Plane WorldXY => new Plane { Origin = Point3d.Origin, XAxis = Vector3d.XAxis, YAxis = Vector3d.YAxis, ZAxis = Vector3d.ZAxis };
        public static Plane WorldYZ => new Plane { Origin = Point3d.Origin, XAxis = Vector3d.YAxis, YAxis = Vector3d.ZAxis, ZAxis = Vector3d.XAxis };
        public static Plane Unset => new Plane { Origin = Point3d.Unset, XAxis = Vector3d.Unset, YAxis = Vector3d.Unset, ZAxis = Vector3d.Unset };

        public Vector3d Normal => ZAxis;
        public double OriginX => Origin.X;
        public double OriginY => Origin.Y;
        public double OriginZ => Origin.Z;
        public bool IsValid => Origin.IsValid && XAxis.IsValid && !XAxis.IsZero && !ZAxis.IsZero;

        public Point3d PointAt(double u, double v) => Origin + XAxis * u + YAxis * v;
        public Point3d PointAt(double u, double v, double w) => Origin + XAxis * u + YAxis * v + ZAxis * w;

        public bool ClosestParameter(Point3d testPoint, out double s, out double t)
        {
            var d = testPoint - Origin;
            s = d * XAxis; t = d * YAxis;
            return true;
        }

        public Point3d ClosestPoint(Point3d testPoint)
        {
            ClosestParameter(testPoint, out double s, out double t);
            return PointAt(s, t);
        }

        public double DistanceTo(Point3d testPoint) => (testPoint - Origin) * ZAxis;

        public bool RemapToPlaneSpace(Point3d ptSample, out Point3d ptPlane)
        {
            var d = ptSample - Origin;
            ptPlane = new Point3d(d * XAxis, d * YAxis, d * ZAxis);
            return true;
        }

        public bool Transform(Transform xform)
        {
            var o = xform * Origin;
            var x = xform * (Origin + XAxis) - o;
            var y = xform * (Origin + YAxis) - o;
            this = new Plane(o, x, y);
            return true;
        }

        public void Flip()
        {
            (XAxis, YAxis) = (YAxis, XAxis);
            ZAxis = -ZAxis;
        }
    }
}
