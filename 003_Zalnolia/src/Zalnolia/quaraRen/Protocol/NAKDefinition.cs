/*
 * Turns a one-byte NAK status code into a readable message for display or logging. The switch is a
 * fixed lookup that keeps no state between calls. Codes 0x80 through 0x9D each return their own
 * text, with the code shown in hex. Any other byte gets a generic message built from its value.
 */
using System;

namespace Zalnolia.quaraRen.Protocol
{
    /// <summary>
    /// The NAK code definition of iSAC III 
    /// </summary>
    public class NAKDefinition
    {
        /// <summary>
        /// Gets the string by specified code.
        /// </summary>
        /// <param name="bCode">The code.</param>
        /// <returns></returns>
        public static string GetNAKString(Byte bCode)
        {
            // Each case returns at once, so cases cannot fall through into one another. Keeping
            // the case labels in one contiguous block makes gaps or duplicates easy to spot when
            // adding a code.
            switch (bCode)
            {
                // The lowest code in the table reports success, not a failure. A caller that must
                // tell success apart from an error should compare the byte with 0x80 rather than
                // parse the returned text.
                case (0x80):
                    return "Algorithm OK (0x80).";
                case (0x81):
                    return "Command not recognized (0x81).";
                case (0x82):
                    return "Parameter being sent is out of range (0x82).";
                case (0x83):
                    return "An internal error has occurred (0x83).";
                case (0x84):
                    return "Expected communications to end by now (0x84).";
                case (0x85):
                    return "Expected data and didn’t get any (0x85).";
                case (0x86):
                    return "Data is out of expected range (0x86).";
                case (0x87):
                    return "No STX to start sequence (0x87).";
                case (0x88):
                    return "Calibration already in progress (0x88).";
                case (0x89):
                    return "Calibration terminated, in offset (0x89).";
                case (0x8A):
                    return "Communication input buffer has overflowed (0x8a).";
                case (0x8B):
                    return "EOC was not expected (0x8b).";
                case (0x8C):
                    return "Calibration tables were full (0x8c).";
                case (0x8D):
                    return "During a host function stability of the cells used weren’t stable (0x8d).";
                case (0x8E):
                    return "Host attempted to execute a step, in an algorithm, that didn't exist (0x8e).";
                case (0x8F):
                    return "host attempted to execute a step in an algorithm that didn't exist (0x8f).";
                case (0x90):
                    return "host attempted a calculation that ended being out of range (0x90).";
                case (0x91):
                    return "command was found when data was required (0x91).";
                case (0x92):
                    return "EOC was not found when expected(0x92).";
                case (0x93):
                    return "Negative value not allowed (0x93).";
                case (0x94):
                    return "Value is read only (0x94).";
                case (0x95):
                    return "Command expected data where none was found (0x95).";
                case (0x96):
                    return "During a calibration the auto-offset was running (0x96).";
                case (0x97):
                    return "during a calibration the excitation was bad (0x97).";
                case (0x98):
                    return "Already performing a calibration (0x98).";
                case (0x99):
                    return "during a calibration procedure, the temperature changed too much (0x99).";
                case (0x9A):
                    return "cal failure due to cell error (0x9a).";
                case (0x9B):
                    return "bad password number entered (0x9b).";
                // 0x9C still counts as a known code, so it returns this fixed text instead of
                // reaching the default branch.
                case (0x9C):
                    return "not used (0x9c).";
                case (0x9D):
                    return "bad crc (0x9d)";
                // Any byte below 0x80 or above 0x9D lands here, including 0x00 and 0xFF, so the
                // method always returns a string and never throws for an unlisted code.
                default:
                    // The {0:x} format gives lowercase hex with no "0x" prefix and no padding. For
                    // example, 0x05 yields "Unknown error (5)." and 0xAB yields "Unknown error
                    // (ab).".
                    return string.Format("Unknown error ({0:x}).",bCode);
            }
        }
    }
}
