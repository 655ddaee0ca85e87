/*
 * A serializable pen with only the base settings. Its copy constructor takes the color, width and
 * range ends, but not the tag binding.
 */
using System;

namespace ControlsLib {
    [Serializable()]
    public class MyPen : MyPenBase {
        public MyPen() {
        }

        public MyPen(MyPenBase mpb) {
            Color = mpb.Color;
            Width = mpb.Width;
            RangeLo = mpb.RangeLo;
            RangeHi = mpb.RangeHi;
        }
    }
}
