/*
 * Reads and writes fields of the platform's active settings structure by name through the COM
 * application's C-expression calls, grouped into nested static classes that follow the expression
 * paths. Each getter evaluates its expression and unboxes the result to the property type. Each
 * setter goes through SetCExpression, which Upf also uses. Flags are stored as integers, read as
 * true only when equal to 1 and written as 1 or 0. Getters let exceptions through, while setters
 * swallow them, so a failed write goes unreported.
 */
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET.InteropServices;

namespace peldabex.Utilities
{
    public static class Tcb
    {
        /// <summary>
        /// Fetched once, when the class is first used, and shared by every property here.
        /// </summary>
        private static readonly Application ComApp = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;

        public static void SetCExpression(string cExpression, object value, string mdlApplicationName = "")
        {
            // Any exception, whatever its cause, is discarded, so callers cannot tell whether the
            // write took effect.
            try
            {
                ComApp.SetCExpressionValue(cExpression, value, mdlApplicationName);
            }
            catch
            {
            }
        }

        public static int DefaultSnapMode
        {
            // The (int) cast unboxes the returned object, so a value boxed as another type throws
            // InvalidCastException instead of converting.
            get => (int) ComApp.GetCExpressionValue("tcb->defaultSnapMode");
            set => SetCExpression("tcb->defaultSnapMode", value);
        }

        public static int HiliteColor
        {
            get => (int) ComApp.GetCExpressionValue("tcb->hiliteColor");
            set => SetCExpression("tcb->hiliteColor", value);
        }

        public static int KeyPointDivisor
        {
            get => (int) ComApp.GetCExpressionValue("tcb->keypnt_divd");
            set => SetCExpression("tcb->keypnt_divd", value);
        }

        public static class LineStyle
        {
            public static double Scale
            {
                get => (double) ComApp.GetCExpressionValue("tcb->lineStyle.scale");
                set => SetCExpression("tcb->lineStyle.scale", value);
            }
        }

        public static class ExtLocks
        {
            public static bool TrueScaleCells
            {
                // Any stored value other than 1, including 2, reads as false.
                get => (int) ComApp.GetCExpressionValue("tcb->ext_locks.trueScaleCells") == 1;
                // Writing true stores 1 and false stores 0, so a stored 2 that reads as false
                // becomes 0 if written back.
                set => SetCExpression("tcb->ext_locks.trueScaleCells", value ? 1 : 0);
            }

            public static MsdFillMode FillMode
            {
                get
                {
                    // Values 0 to 2 map to the three fixed modes; anything else, such as 3 or -1,
                    // falls back to msdFillModeUseActive.
                    var mode = (int) ComApp.GetCExpressionValue("tcb->ext_locks.fillMode");
                    switch (mode)
                    {
                        case 0:
                            return MsdFillMode.msdFillModeNotFilled;
                        case 1:
                            return MsdFillMode.msdFillModeFilled;
                        case 2:
                            return MsdFillMode.msdFillModeFilledWithOutline;
                    }

                    return MsdFillMode.msdFillModeUseActive;
                }
                // This writes the enum's underlying number, not a remapped one, so the getter's
                // table gives the same mode back only where those numbers agree.
                set => SetCExpression("tcb->ext_locks.fillMode", (int) value);
            }

            public static bool AxisLock
            {
                get => (int) ComApp.GetCExpressionValue("tcb->ext_locks.axis_lock") == 1;
                set => SetCExpression("tcb->ext_locks.axis_lock", value ? 1 : 0);
            }

            public static bool Auxinp
            {
                get => (int) ComApp.GetCExpressionValue("tcb->ext_locks.auxinp") == 1;
                set => SetCExpression("tcb->ext_locks.auxinp", value ? 1 : 0);
            }

            public static bool SnapCnstplane
            {
                get => (int) ComApp.GetCExpressionValue("tcb->ext_locks.snapCnstplane") == 1;
                set => SetCExpression("tcb->ext_locks.snapCnstplane", value ? 1 : 0);
            }

            public static bool CnstPlanePerp
            {
                get => (int) ComApp.GetCExpressionValue("tcb->ext_locks.cnstPlanePerp") == 1;
                set => SetCExpression("tcb->ext_locks.cnstPlanePerp", value ? 1 : 0);
            }

            public static bool IntersectionSnap
            {
                get => (int) ComApp.GetCExpressionValue("tcb->ext_locks.intersectionSnap") == 1;
                set => SetCExpression("tcb->ext_locks.intersectionSnap", value ? 1 : 0);
            }

            public static bool Association
            {
                get => (int) ComApp.GetCExpressionValue("tcb->ext_locks.association") == 1;
                set => SetCExpression("tcb->ext_locks.association", value ? 1 : 0);
            }

            public static bool SnappablePatterns
            {
                get => (int) ComApp.GetCExpressionValue("tcb->ext_locks.snappablePatterns") == 1;
                set => SetCExpression("tcb->ext_locks.snappablePatterns", value ? 1 : 0);
            }

            public static bool DepthLock
            {
                get => (int) ComApp.GetCExpressionValue("tcb->ext_locks.depthLock") == 1;
                set => SetCExpression("tcb->ext_locks.depthLock", value ? 1 : 0);
            }

            public static bool RestrictLocate
            {
                get => (int) ComApp.GetCExpressionValue("tcb->ext_locks.restrictLocate") == 1;
                set => SetCExpression("tcb->ext_locks.restrictLocate", value ? 1 : 0);
            }

            public static bool AssociativePattern
            {
                get => (int) ComApp.GetCExpressionValue("tcb->ext_locks.associativePattern") == 1;
                set => SetCExpression("tcb->ext_locks.associativePattern", value ? 1 : 0);
            }
        }

        public static class MlineTcbFlags
        {
            public static bool Compatible
            {
                // The same 1-means-true convention as the locks, applied to the mlineFlags fields.
                get => (int) ComApp.GetCExpressionValue("tcb->mlineFlags.compatible") == 1;
                set => SetCExpression("tcb->mlineFlags.compatible", value ? 1 : 0);
            }

            public static int OffsetMode
            {
                // Unlike the neighbouring flags, the offset mode is passed through as a raw
                // integer with no mapping.
                get => (int) ComApp.GetCExpressionValue("tcb->mlineFlags.offsetMode");
                set => SetCExpression("tcb->mlineFlags.offsetMode", value);
            }

            public static bool ScaleOffsets
            {
                get => (int) ComApp.GetCExpressionValue("tcb->mlineFlags.scaleOffsets") == 1;
                set => SetCExpression("tcb->mlineFlags.scaleOffsets", value ? 1 : 0);
            }

            public static bool MirrorOffsets
            {
                get => (int) ComApp.GetCExpressionValue("tcb->mlineFlags.mirrorOffsets") == 1;
                set => SetCExpression("tcb->mlineFlags.mirrorOffsets", value ? 1 : 0);
            }

            public static bool UseElementScale
            {
                get => (int) ComApp.GetCExpressionValue("tcb->mlineFlags.useElementScale") == 1;
                set => SetCExpression("tcb->mlineFlags.useElementScale", value ? 1 : 0);
            }
        }

        public static class Fbfdcn
        {
            public static bool Solidhole
            {
                // The only field exposed from the fbfdcn group, read and written as a 1 or 0 flag.
                get => (int) ComApp.GetCExpressionValue("tcb->fbfdcn.solidhole") == 1;
                set => SetCExpression("tcb->fbfdcn.solidhole", value ? 1 : 0);
            }
        }

        public static class Symbology
        {
            public static int Style
            {
                // Style is read as int, while weight and color below are read as uint, so each
                // cast must match how its value is boxed.
                get => (int) ComApp.GetCExpressionValue("tcb->symbology.style");
                set => SetCExpression("tcb->symbology.style", value);
            }

            public static uint Weight
            {
                get => (uint) ComApp.GetCExpressionValue("tcb->symbology.weight");
                set => SetCExpression("tcb->symbology.weight", value);
            }

            public static uint Color
            {
                get => (uint) ComApp.GetCExpressionValue("tcb->symbology.color");
                // The uint is boxed as uint when handed to SetCExpression, so it reaches
                // SetCExpressionValue with that type.
                set => SetCExpression("tcb->symbology.color", value);
            }
        }
    }
}
