/*
 * Returns the factor to multiply a quantity in one weight unit by to express it in another. It
 * covers pounds, ounces, short tons (TN, 2000 LB), metric tonnes (T, 1000 KG), kilograms and
 * grams. Both unit names are matched after ToUpper, so case does not matter. Unknown names, or the
 * same unit on both sides, fall through to 1.0, so an unrecognised pair leaves the value unchanged
 * rather than failing.
 */
using System;

namespace Zalnolia.quaraRen.Util
{
	/// <summary>
	/// Provides conversion factors between weighing units.
	/// </summary>
    public class UnitConverter
    {
        #region Methods

        /// <summary>
        /// A null fromUnit throws NullReferenceException at ToUpper. toUnit is only read when
        /// fromUnit is one of the six known names, so a null toUnit throws only then.
        /// </summary>
        public static float Convert(string fromUnit, string toUnit)
        {
            switch (fromUnit.ToUpper())
            {
                case "LB":
                    switch (toUnit.ToUpper())
                    {
                        case "KG":
                            // The pound is 453.59237 g, so 10 LB times 0.45359237 gives 4.5359237
                            // KG.
                            return 453.59237f / 1000.0f;
                        case "OZ":
                            return 16f;
                        case "TN":
                            return 0.0005f;
                        case "T":
                            return 453.59237f / 1000000.0f;
                        case "G":
                            return 453.59237f;
                        default:
                            return 1.0f;
                    }
                case "OZ":
                    switch (toUnit.ToUpper())
                    {
                        case "LB":
                            return 0.0625f;
                        case "KG":
                            return 28.349523f / 1000.0f;
                        case "TN":
                            // There are 32000 oz in a short ton: 16 oz per LB times 2000 LB.
                            return 1.0f / 32000.0f;
                        case "T":
                            return 28.349523f / 1000000.0f;
                        case "G":
                            return 28.349524f;
                        default:
                            return 1.0f;
                    }
                case "TN":
                    switch (toUnit.ToUpper())
                    {
                        case "LB":
                            return 2000f;
                        case "KG":
                            return 907.18475f;
                        case "OZ":
                            return 32000.0f;
                        case "T":
                            return 907.18475f / 1000.0f;
                        case "G":
                            return 907.18475f * 1000.0f;
                        default:
                            return 1.0f;
                    }
                case "T":
                    switch (toUnit.ToUpper())
                    {
                        case "LB":
                            // A tonne is 1000 kg; dividing by 0.45359237 kg per pound gives about
                            // 2204.62 LB per T.
                            return 1000.0f / 453.59237f * 1000.0f;
                        case "KG":
                            return 1000.0f;
                        case "OZ":
                            return 1000.0f / 28.349523f * 1000.0f;
                        case "TN":
                            return 1000.0f / 907.18475f;
                        case "G":
                            return 1000.0f * 1000.0f;
                        default:
                            return 1.0f;
                    }
                case "KG":
                    switch (toUnit.ToUpper())
                    {
                        case "LB":
                            return 1000.0f / 453.59237f;
                        case "OZ":
                            return 1000.0f / 28.349523f;
                        case "TN":
                            // Each factor here is the reciprocal of the matching entry in the
                            // other unit's branch; 1/907.18475 gives about 0.0011023 TN per KG.
                            return 1.0f / 907.18475f;
                        case "T":
                            return 1.0f / 1000.0f;
                        case "G":
                            return 1000.0f;
                        default:
                            return 1.0f;
                    }
                case "G":
                    switch (toUnit.ToUpper())
                    {
                        case "LB":
                            return 1 / 453.59237f;
                        case "KG":
                            return 1 / 1000.0f;
                        case "OZ":
                            return 1 / 28.349523f;
                        case "TN":
                            // A short ton is 907184.75 g, which is the KG figure times 1000.
                            return 1 / 907184.75f;
                        case "T":
                            return 1 / (1000.0f * 1000.0f);
                        default:
                            return 1.0f;
                    }
                default:
                    // Reached for any fromUnit not listed; the inner defaults do the same for an
                    // unknown toUnit.
                    return 1.0f;
            }
        }
        #endregion
    }
}
