/*
 * Holds a rectangle as upper-left and bottom-right double coordinates and tracks whether any edge
 * has been set since construction.
 */
using cc_mstn;

namespace norlera.Data
{
    /// <summary>
    /// class for the implementation of a bounds object with double coordinates
    /// 
    /// </summary>
    public class DoubleBounds
    {
        private double _upperLeftX;
        private double _upperLeftY;
        private double _bottomRightX;
        private double _bottomRightY;
        /// <summary>
        /// Starts as true and is cleared by any of the four setters; nothing sets it back to true.
        /// </summary>
        private bool _unassigned;

        public double LeftX
        {
            get { return _upperLeftX; }
            set { _upperLeftX = value; _unassigned = false; }
        }

        public double TopY
        {
            get { return _upperLeftY; }
            set { _upperLeftY = value; _unassigned = false; }
        }

        public double RightX
        {
            get { return _bottomRightX; }
            set { _bottomRightX = value; _unassigned = false; }
        }

        public double BottomY
        {
            get { return _bottomRightY; }
            set { _bottomRightY = value; _unassigned = false; }
        }

        /// <summary>
        /// Lets callers tell new all-zero bounds from bounds whose edges were assigned, even when
        /// the assigned values are zero.
        /// </summary>
        public bool Unassigned
        {
            get { return _unassigned; }
        }

        /// <summary>
        /// Creates a new Bounds.
        /// </summary>
        public DoubleBounds()
        {
            _upperLeftX = 0;
            _upperLeftY = 0;
            _bottomRightX = 0;
            _bottomRightY = 0;
            _unassigned = true;
        }
    }
}
