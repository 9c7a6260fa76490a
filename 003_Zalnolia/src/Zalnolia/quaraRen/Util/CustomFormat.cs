using Zalnolia.quaraRen.Data;

using AlvaRia.TMR.Util;

namespace Zalnolia.quaraRen.Util
{
    public class CustomFormat
    {
        public CustomFormat()
        {
        }

        /// <summary>
        /// Formats data with pos decimals, reduced so the integer digits plus decimals fit in len.
        /// A negative pos means whole-number rounding to 10^-pos, for example data 1234, pos -1
        /// gives 1230 with no decimals.
        /// </summary>
        public static string Format(float data, float pos, int len, string unit)
        {
            int scaler = 1;
            // Dividing by a power of ten, rounding to a whole number and multiplying back
            // rounds data to 10^-pos when pos is negative.
            for (float p = pos; p < 0; ++p)
            {
                data /= 10;
                scaler *= 10;
            }
            data = (float)System.Math.Round(data) * scaler;
            byte n = 0;
            int intData = (int)data;
            // Counts integer digits; 0 counts as zero digits.
            while (intData != 0)
            {
                intData /= 10;
                ++n;
            }
            pos = pos < 0 ? 0 : pos;
            len = (len > n) ? len : n;
            // For example len 5 and 123.456 (n 3) with pos 3 gives 2 decimals, "123.46".
            if (pos > (len - n))
                pos = (len - n);
            return string.Format("{0:f" + pos + "} {1}", data, unit);
        }

        /// <summary>
        /// Converts to the second unit when the primary unit is not selected. In weigh mode a
        /// suffix is appended: " N" in net mode, " G" otherwise.
        /// </summary>
        public static string FormatWeight(ScaleConfig config, int len, bool bWeighMode)
        {
            float weight = config.Weigh;
            string weightStr = "";
            if (!config.PrimaryUnitSelected)
            {
                weight = weight * config.Convertion;
                weightStr = Format(weight, config.SecondDecimalPos, len, config.SecondUnit);
            }
            else
            {
                weightStr = Format(weight, config.PrimaryDecimalPos, len, config.PrimaryUnit);
            }
            if (!bWeighMode)
                return weightStr;

            if (config.ScaleMode == ScaleMode.WEIGH_NET)
            {
                weightStr += " N";
            }
            else 
            {
                weightStr += " G";
            }

            return weightStr;
           		
        }
    }
}
