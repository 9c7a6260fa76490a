/*
 * Turns raw float readings into text with a chosen number of decimals and a unit. FormatWeight
 * applies this to a ScaleConfig, using either the primary unit or the secondary unit after
 * conversion.
 */
using Zalnolia.quaraRen.Data;

namespace Zalnolia.quaraRen.Util
{
  public class CustomFormat
  {
    /// <summary>
    /// Counts the integer digits of data, then caps the number of decimals at len minus that count;
    /// a negative pos gives 0 decimals. For example, Format(12.345f, 3, 4, "kg") has 2 integer
    /// digits, so pos drops to 2 and the result is "12.35 kg".
    /// </summary>
    public static string Format(float data, float pos, int len, string unit)
    {
      int wvExp = 1;
      for (float nPos = pos; nPos < 0; nPos++)
      {
        data /= 10;
        wvExp *= 10;
      }
      data *= wvExp;

      byte nCount = 0;
      int nAux = (int)data;
      while (nAux != 0)
      {
        nAux /= 10;
        nCount++;
      }

      //Ensure that nLen sets the minimun number of characters
      pos = (pos < 0) ? 0 : pos;
      len = (len > nCount) ? (len) : nCount;
      if (pos > len - nCount)
        pos = len - nCount;

      return (string.Format("{0:f" + pos + "} {1}", data, unit));
    }

    /// <summary>
    /// Shifts the decimal point left pos times before formatting. For example, a raw 12345 with pos
    /// 2 becomes 123.45, and with len 6 it prints as "123.45 kg".
    /// </summary>
    public static string FormatLong(float data, float pos, int len, string unit)
    {
      for (float nPos = 0; nPos < pos; nPos++)
      {
        data /= 10;
      }
      byte nCount = 0;
      int nAux = (int)data;
      while (nAux != 0)
      {
        nAux /= 10;
        nCount++;
      }

      //Ensure that nLen sets the minimun number of characters
      pos = (pos < 0) ? 0 : pos;
      len = (len > nCount) ? (len) : nCount;
      if (pos > len - nCount)
        pos = len - nCount;

      return (string.Format("{0:f" + pos + "} {1}", data, unit));
    }
    public static string FormatWeight(ScaleConfig config, int len, bool bWeighMode)
    {
      float val = config.Weigh;
      string retVal = "";
      if (config.PrimaryUnitSelected)
      {
        retVal = Format(val, config.PrimaryDecimalPos, len, config.PrimaryUnit);
      }
      else
      {
        val *= config.Convertion;
        retVal = Format(val, config.SecondDecimalPos, len, config.SecondUnit);
      }
      if (!bWeighMode) // re use the weight control
        return retVal;

      // The suffix is added only in weigh mode: " N" for net weighing and " G" for any other mode.
      if (config.ScaleMode == ScaleMode.WEIGH_NET)
        retVal += " N"; 
      else
        retVal += " G";
      return retVal;
    }

    public static string FormatWeight(ScaleConfig config)
    {
      float val = config.Weigh;
      string retVal = "";
      if (config.PrimaryUnitSelected)
      {
        retVal = FormatLong(val, config.PrimaryDecimalPos, config.NumberLenght, config.PrimaryUnit);
      }
      else
      {
        val *= config.Convertion;
        retVal = FormatLong(val, config.SecondDecimalPos, config.NumberLenght, config.SecondUnit);
      }
      return retVal;
    }
  }
}
