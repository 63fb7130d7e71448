/*
 * Applies one arithmetic adjustment (add, subtract, multiply, divide or replace) to a number, and
 * maps AdjustWay values to display titles and back from text. The nullable and decimal overloads
 * all funnel into the double overload and treat a missing source as zero, so the rounding and the
 * divide-by-zero rule live in one place.
 */
using System;

namespace JSON.GTA.Utilities
{
    public static class AdjustHelper
    {
        #region AdjustWay
        public static decimal? Calc(decimal? source, AdjustWay way, double val)
        {
            if (source.HasValue)
            {
                // Decimal input goes through double and is always rounded to two digits; for
                // example, 10 with Divide and val 3 gives 3.33.
                return (decimal)Calc((double)source.Value, way, val, 2);
            }
            else
            {
                // default(decimal) converts to a non-null decimal?, so this re-enters the method
                // once and a null source is adjusted as 0.
                return Calc(default(decimal), way, val);
            }
        }
        public static double? Calc(double? source, AdjustWay way, double val, int digits = 2)
        {
            if (source.HasValue)
            {
                return Calc(source.Value, way, val, digits);
            }
            else
            {
                return Calc(0, way, val, digits);
            }
        }

        public static double Calc(double source, AdjustWay way, double val, int digits = 2)
        {
            switch (way)
            {
                case AdjustWay.Add:
                    return Math.Round(source + val, digits);
                case AdjustWay.Subtract:
                    return Math.Round(source - val, digits);
                case AdjustWay.Multiply:
                    return Math.Round(source * val, digits);
                case AdjustWay.Divide:
                    // Dividing by zero returns the source unchanged and unrounded instead of
                    // producing infinity.
                    if (val != 0)
                    {
                        return Math.Round(source / val, digits);
                    }
                    return source;
                case AdjustWay.Replace:
                    // Replace ignores the source and returns val without rounding; an unknown way
                    // returns the source unrounded.
                    return val;
                default:
                    return source;
            }
        }
        public static string GetAdjustWayTitle(AdjustWay way)
        {
            switch (way)
            {
                case AdjustWay.Add:
                    return Lang.AdjustWayAdd;
                case AdjustWay.Subtract:
                    return Lang.AdjustWaySubtract;
                case AdjustWay.Multiply:
                    return Lang.AdjustWayMultiply;
                case AdjustWay.Divide:
                    return Lang.AdjustWayDivide;
                case AdjustWay.Replace:
                    return Lang.AdjustWayReplace;
                default:
                    return string.Empty;
            }
        }
        public static AdjustWay GetAdjustWay(object value)
        {
            if (value != null)
            {
                return GetAdjustWay(value.ToString());
            }
            throw new ArgumentOutOfRangeException("value");
        }
        public static AdjustWay GetAdjustWay(string value)
        {
            AdjustWay way;
            // Enum.TryParse accepts member names, case-sensitively, and numeric strings; anything
            // else ends in the exception below.
            if (Enum.TryParse(value, out way))
            {
                return way;
            }
            throw new ArgumentOutOfRangeException("value");
        }
        #endregion
    }
}
