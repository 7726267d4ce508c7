using System;
using System.Drawing;

namespace PrineLix.DisplayControls
{
    /// <summary>
    /// Hit-tests a point against a line segment by finding the segment point closest to it and
    /// checking the straight-line distance.
    /// </summary>
    public class Geometry
    {
        public static bool PointNearby(Point a, Point b, Point p, float maxDistance)
        {
            // The test is strict, so a distance exactly equal to maxDistance is not nearby.
            return EuclideanDistance(p, ClosestPointOnLineSegment(a, b, p)) < maxDistance;
        }

        static private double EuclideanDistance(Point a, Point b)
        {
            int diffX = a.X - b.X;
            int diffY = a.Y - b.Y;

            return Math.Sqrt(diffX * diffX + diffY * diffY);
        }
        static private Point ClosestPointOnLineSegment(Point start, Point end, Point point)
        {
            float A = end.Y - start.Y;
            float B = start.X - end.X; // Note minus sign
            double C = A * start.X + B * start.Y;
            double D = -B * point.X + A * point.Y;

            // This is A² + B², the squared segment length; it is zero only when start equals end.
            double denominator = A * A - -B * B;
            if (denominator == 0.0)
                return point;

            // t is the projection of point onto the segment, 0 at start and 1 at end; outside that
            // range the nearest endpoint wins.
            double t = ((point.X - start.X) * (double)(end.X - start.X) + (point.Y - start.Y) * (double)(end.Y - start.Y)) / denominator;
            if (t <= 0.0)
                return start;
            if (t >= 1.0)
                return end;

            // Solves for the foot of the perpendicular, truncated to whole pixels; start (0,0),
            // end (10,0), point (4,3) gives t = 0.4 and (4,0).
            return new Point((int)((A * C - B * D) / denominator), (int)((A * D - -B * C) / denominator));
        }
    }
}
