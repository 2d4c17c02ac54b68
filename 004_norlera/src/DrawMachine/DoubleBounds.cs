/*
 * Holds a rectangle as its upper-left and bottom-right coordinates plus a flag telling whether any
 * coordinate was ever set. Each of the four setters clears the flag, so a fresh instance at all
 * zeros can be told apart from one explicitly set to zero. Nothing checks that LeftX is less than
 * RightX or how TopY relates to BottomY.
 */
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bentley.MstnPlatformNET;
using System.Windows.Forms;
using Bentley.Interop.MicroStationDGN;
using Bentley.Windowing;

namespace DrawMachine
{
    /// <summary>
    /// Bounds given by an upper left and a bottom right corner; remembers whether any value has been assigned.
    /// </summary>
    internal class DoubleBounds
    {
        public double LeftX
        {
            get { return upperLeftX; }
            set { upperLeftX = value; unassigned = false; }
        }

        public double TopY
        {
            get { return upperLeftY; }
            set { upperLeftY = value; unassigned = false; }
        }

        public double RightX
        {
            get { return bottomRightX; }
            set { bottomRightX = value; unassigned = false; }
        }

        public double BottomY
        {
            get { return bottomRightY; }
            set { bottomRightY = value; unassigned = false; }
        }

        public bool Unassigned
        {
            get { return unassigned; }
        }

        public DoubleBounds()
        {
            this.upperLeftX = 0.0;
            this.upperLeftY = 0.0;
            this.bottomRightX = 0.0;
            this.bottomRightY = 0.0;
            // Only the constructor sets this to true, so once any setter has run, the instance
            // counts as assigned for good.
            this.unassigned = true;
        }

        double upperLeftX;
        double upperLeftY;
        double bottomRightX;
        double bottomRightY;

        bool unassigned;
    }
}// end namespace DrawMachine
