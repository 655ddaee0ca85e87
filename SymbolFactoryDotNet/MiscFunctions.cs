/*
 * Maps between list indexes and stored values for rotation (0, 90, 180, 270 degrees) and blink
 * rate (400, 800, 1200). Each pair of methods is meant to be used as inverses.
 */
using System;
using SymbolFactoryNetEngine;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Diagnostics;

namespace SymbolFactoryDotNet
{
    class MiscFunctions
    {
        public  MiscFunctions()
       {
       }
       /// <summary>
       /// Only the exact values 0, 90, 180 and 270 map to 0 through 3; any other angle, such as 45,
       /// falls back to index 0.
       /// </summary>
       public static int GetRotationIndex(int RotationValue)
        {
            if (RotationValue == 0)
                return 0;
            if (RotationValue == 90)
                return 1;
            if (RotationValue == 180)
                return 2;
            if (RotationValue == 270)
                return 3;
            return 0;
        }

        /// <summary>
        /// Inverse of GetRotationIndex: index 2 gives 180, and any index outside 0 to 3 gives 0.
        /// </summary>
        public static short GetRotationValue(int index)
        {

            if (index == 0)
                return 0;
            if (index == 1)
                return 90;
            if (index == 2)
                return 180;
            if (index == 3)
                return 270;
            return 0;
        }

        public static short GetBlinkValue(int index)
        {
            if (index == 0)
                return 400;

            if (index == 1)
                return 800;

            if (index == 2)
                return 1200;
            
            // An index outside 0 to 2 asserts in debug builds, then returns the middle rate of 800
            // in every build.
            Debug.Assert(false, "GetBlinkValue: Invalid index");
            return 800;
        }

        /// <summary>
        /// This is the inverse of GetBlinkValue: a value of 1200 or more gives 2, 800 to 1199 gives
        /// 1, and 400 or less gives 0. Values from 401 to 799 fall through to 1.
        /// </summary>
        public static int GetBlinkIndex(Int16 blinkValue)
        {
            if (blinkValue >= 1200)
                return 2;

            if (blinkValue < 1200 && blinkValue >= 800)
                return 1;

            if (blinkValue <= 400)
                return 0;

            return 1;
        }
    }
}
