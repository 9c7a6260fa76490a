/*
 * Translates a one-byte NAK code from the protocol into readable text for display or logging.
 * Codes 0x80 through 0x9D each have fixed wording, and every other byte falls through to a generic
 * "unknown" message built from the code itself.
 */
using System;

namespace Zalnolia.quaraRen.Protocol
{
    /// <summary>
    /// Has no fields or state, so the lookup can be called from anywhere without creating or
    /// sharing an instance.
    /// </summary>
    public class NAKDefinition
    {
        /// <summary>
        /// Pure lookup with no side effects. Each fixed message already ends with its code in
        /// parentheses, so callers can show the returned string as it is without adding the number
        /// again.
        /// </summary>
        public static string GetNAKString(byte bCode)
        {
            switch (bCode)
            {
                // Cases run without gaps from 0x80 to 0x9D. The trailing decimal comments give the
                // same values in base ten, for matching against device documentation or logs that
                // print decimals.
                case 0x80: //128
                    return ("Algorithm OK (0x80).");
                case 0x81: //129
                    return ("Command not recognized (0x81).");
                case 0x82: //130
                    return ("Parameter being sent is out of range (0x82).");
                case 0x83: //131
                    return ("An internal error has occurred (0x83).");
                case 0x84: //132
                    return ("Expected communications to end by now (0x84).");
                case 0x85: //133
                    return ("Expected data and didn’t get any (0x85).");
                case 0x86: //134
                    return ("Data is out of expected range (0x86).");
                case 0x87: //135
                    return ("No STX to start sequence (0x87).");
                case 0x88: //136
                    return ("Calibration already in progress (0x88).");
                case 0x89: //137
                    return ("Calibration terminated, in offset (0x89).");
                case 0x8A: //138
                    return ("Communication input buffer has overflowed (0x8a).");
                case 0x8B: //139
                    return ("EOC was not expected (0x8b).");
                case 0x8C: //140 
                    return ("Calibration tables were full (0x8c).");
                case 0x8D: //141
                    return ("During a host function stability of the cells used weren’t stable (0x8d).");
                case 0x8E: //142,
                    return ("Host attempted to execute a step, in an algorithm, that didn't exist (0x8e).");
                case 0x8F: //143
                    return ("host attempted to execute a step in an algorithm that didn't exist (0x8f).");
                case 0x90: //144
                    return ("host attempted a calculation that ended being out of range (0x90).");
                case 0x91: //145
                    return ("command was found when data was required (0x91).");
                case 0x92: //146
                    return ("EOC was not found when expected(0x92).");
                case 0x93: //147
                    return ("Negative value not allowed (0x93).");
                case 0x94: //148
                    return ("Value is read only (0x94).");
                case 0x95: //149
                    return ("Command expected data where none was found (0x95).");
                case 0x96: //150
                    return ("During a calibration the auto-offset was running (0x96).");
                case 0x97: //151
                    return ("during a calibration the excitation was bad (0x97).");
                case 0x98: //152
                    return ("Already performing a calibration (0x98).");
                case 0x99: //153
                    return ("during a calibration procedure, the temperature changed too much (0x99).");
                case 0x9A: //154
                    return ("cal failure due to cell error (0x9a).");
                case 0x9B: //155
                    return ("bad password number entered (0x9b).");
                case 0x9C: //156
                    return ("not used (0x9c).");
                case 0x9D: //157
                    return ("bad crc (0x9d)");
                // Catches every byte outside 0x80–0x9D, which covers both 0x00–0x7F and 0x9E–0xFF.
                default:
                    // The "x" format writes lowercase hex with no padding and no "0x" prefix, so
                    // 0x0A gives "Unknown error (a)." and 0xFF gives "Unknown error (ff)."
                    return(String.Format("Unknown error ({0:x}).", bCode));                    
            }
        }
    }
}
