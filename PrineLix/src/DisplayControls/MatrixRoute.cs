using System;
using System.Diagnostics;
using System.Drawing;

namespace PrineLix.DisplayControls
{
    /// <summary>
    /// Holds one route between a left and a right index, drawn as a segment between two fixed
    /// screen points, with selection and enabled flags. A point counts as on the route when it lies
    /// under 4 pixels from that segment.
    /// </summary>
    public class matrixRoute
    {

        public matrixRoute(int leftIndex, int rightIndex, Point left, Point right, Boolean enabled)
        {
            _enabled = enabled;
            _leftIndex = leftIndex;
            _rightIndex = rightIndex;
            _left = left;
            _right = right;
        }

        public int LeftIndex
        {
            [DebuggerStepThrough] get { return _leftIndex; }
        }

        public int RightIndex
        {
            [DebuggerStepThrough] get { return _rightIndex; }
        }

        public Boolean Selected
        {
            [DebuggerStepThrough] get { return _selected; }
            [DebuggerStepThrough] set { _selected = value; }
        }

        public Boolean ContainsPoint(Point p)
        {
            // The 4-pixel tolerance gives a thin line a usable click area.
            return Geometry.PointNearby(_left, _right, p, 4);
        }
        private Boolean _enabled = true;

        public Boolean Enabled
        {
            [DebuggerStepThrough] get { return _enabled; }
            [DebuggerStepThrough] set { _enabled = value; }
        }

        readonly int _leftIndex;
        readonly int _rightIndex;
        /// <summary>
        /// New routes start selected; only the constructor argument decides whether they start
        /// enabled.
        /// </summary>
        Boolean _selected = true;
        readonly Point _left;
        readonly Point _right;
    }
}
