/*
 * Looks up the multiplication factor that turns a quantity in one mass unit into another. The
 * supported units are LB, OZ, TN, T, KG and G, matched without regard to case. TN behaves as a
 * 2000 lb ton and T as a 1000 kg tonne. Any pair not in the table returns 1, including identical
 * units, so the value passes through unchanged.
 */
using System;

namespace Zalnolia.quaraRen.Util
{
    public class UnitConverter
    {
        # region Methods

        /// <summary>
        /// Multiply a value in fromUnit by the result to get toUnit; for example Convert("kg",
        /// "lb") gives 2.2046226, so 10 kg becomes about 22.05 lb. A null fromUnit throws on
        /// ToUpper, while a null toUnit throws only when fromUnit is one of the six listed units.
        /// </summary>
        public static float Convert( string fromUnit, string toUnit )
        {
            switch ( fromUnit.ToUpper() )
            {
                case "LB":
                    switch ( toUnit.ToUpper() )
                    {
                        case "KG":
                            return 0.45359236f;

                        case "OZ":
                            return 16f;
                        // Short ton: 1 lb is 1/2000 TN.
                        case "TN":
                            return 0.0005f;
                        // Metric tonne: 1 lb is about 0.000454 T, from 0.45359237 kg divided by
                        // 1000.
                        case "T":
                            return 0.00045359237f;
                        case "G":
                            return 453.59238f;
                        default:
                            break;
                    }
                    break;

                case "OZ":
                    switch ( toUnit.ToUpper() )
                    {
                        case "LB":
                            return 0.0625f;

                        case "KG":
                            return 0.028349523f;
                        case "TN":
                            return 3.125E-05f;
                        case "T":
                            return 2.8349523E-05f;
                        case "G":
                            return 28.349524f;
                        default:
                            break;
                    }
                    break;

                // TN rows are the reciprocals of the LB-based factors scaled by 2000; for example
                // 2000 × 0.45359237 gives 907.18475 kg.
                case "TN":
                    switch ( toUnit.ToUpper() )
                    {
                        case "LB":
                            return 2000f;

                        case "KG":
                            return 907.18475f;
                        case "OZ":
                            return 32000f;
                        case "T":
                            return 0.9071847f;
                        case "G":
                            return 907184.75f;
                        default:
                            break;
                    }
                    break;

                // T rows start from 1000 kg, and the LB, OZ and TN factors are 1000 times the
                // matching KG factors.
                case "T":
                    switch ( toUnit.ToUpper() )
                    {
                        case "LB":
                            return 2204.6226f;

                        case "KG":
                            return 1000f;
                        case "OZ":
                            return 35273.96f;
                        case "TN":
                            return 1.1023113f;
                        case "G":
                            return 1000000f;
                        default:
                            break;
                    }
                    break;

                case "KG":
                    switch ( toUnit.ToUpper() )
                    {
                        case "LB":
                            return 2.2046226f;

                        case "OZ":
                            return 35.27396f;
                        case "TN":
                            return 0.0011023113f;
                        case "T":
                            return 0.001f;
                        case "G":
                            return 1000f;
                        default:
                            break;
                    }
                    break;

                // G has no G case, so grams to grams falls through to the final 1.
                case "G":
                    switch ( toUnit.ToUpper() )
                    {
                        case "LB":
                            return 0.0022046226f;

                        case "KG":
                            return 0.001f;
                        case "OZ":
                            return 0.03527396f;
                        case "TN":
                            return 1.1023113E-06f;
                        case "T":
                            return 1E-06f;
                        default:
                            break;
                    }
                    break;
            }
            // Reached for an unknown unit on either side or for a unit converted to itself;
            // callers cannot tell these cases apart from the result.
            return 1f;
        }
        
        #endregion
    }
}
