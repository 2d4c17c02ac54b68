/*
 * Converts one color between the platform's internal color number and a System.Drawing.Color,
 * keeping both in two fields that every setter updates together. Setting InternalColor derives the
 * Color from the color table or from the active model's RGB lookup. Setting Color, directly or
 * through the RGB and BGR integer properties, derives the internal number from the active model.
 * The flag properties classify the current internal number.
 */
using System.Drawing;
using Bentley.MstnPlatformNET;
using peldabex.Extensions;

namespace peldabex.Utilities
{
    public class BentleyColorConverter
    {
        private int _internalColor;
        private Color _color;

        public int InternalColor
        {
            get => _internalColor;
            set
            {
                _internalColor = value;
                // Resetting first means a value that is neither an index nor an RGB color, such as
                // a negative one, leaves the color fully transparent black.
                _color = Color.FromArgb(0, 0, 0, 0);
                if (IsIndexColor)
                {
                    _color = ColorExtensions.GetColorFromColorTable(_internalColor);
                }

                if (IsRGBColor)
                {
                    // The BentleyRGBColor getter reads _internalColor, so the assignment above
                    // must come before this line.
                    _color = BentleyRGBColor.cc_ConvertFromRGBInteger();
                }
            }
        }

        public int BentleyRGBColor
        {
            get => Active.Application.ActiveModelReference.InternalColorToRGBColor(_internalColor);
            set => Color = value.cc_ConvertFromRGBInteger();
        }

        public int BentleyBGRColor
        {
            get => Color.cc_ConvertToBGRInteger();
            set => Color = value.cc_ConvertFromBGRInteger();
        }

        public bool IsIndexColor => _internalColor >= 0 && _internalColor <= Constants.BackGroundColor;

        public bool IsRGBColor => _internalColor > Constants.BackGroundColor;

        public bool IsColorBookColor =>
            Active.Application.ActiveModelReference.InternalColorToString(_internalColor, true, true) !=
            Active.Application.ActiveModelReference.InternalColorToString(_internalColor, false, false);

        public bool IsByLevel => _internalColor == Constants.ByLevelColor;

        public bool IsByCell => _internalColor == Constants.ByCellColor;

        public Color Color
        {
            get => _color;
            set
            {
                _color = value;
                // _color is stored first because BentleyBGRColor reads it back through the Color
                // getter.
                _internalColor = Active.Application.ActiveModelReference.InternalColorFromRGBColor(BentleyBGRColor);
            }
        }

        public string ColorAsString
        {
            get => _internalColor.cc_BentleyInternalColorAsString();
            set => InternalColor = value.cc_GetBentleyInternalColor();
        }
    }
}
