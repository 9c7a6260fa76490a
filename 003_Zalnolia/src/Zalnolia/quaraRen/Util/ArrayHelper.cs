using System;
using System.Text;

namespace Zalnolia.quaraRen.Util
{
	/// <summary>
	/// Helper class that performs array manipulation
	/// </summary>
	public class ArrayHelper
	{
		/// <summary>
		/// Converts the value to byte array
		/// </summary>
		/// <param name="data">the value to convert</param>
		/// <returns>the byte array representation of the value</returns>
		public static byte[] ConvertToByteArray(byte data)
		{
			// A byte is sent as two 7-bit groups, enough for 8 bits; for example 0xC8 becomes 0xC8
			// (low group 0x48 with bit 7 set) then 0x81.
			return ArrayHelper.ConvertToByteArray((int) data, 2);
		}
		/// <summary>
		/// Converts the value to byte array
		/// </summary>
		/// <param name="data">the value to convert</param>
		/// <returns>the byte array representation of the value</returns>
		public static byte[] ConvertToByteArray(ushort data)
		{
			// A ushort takes three 7-bit groups, covering up to 21 bits, so all 16 bits fit.
			return ArrayHelper.ConvertToByteArray((int) data, 3);
		}
		/// <summary>
		/// Converts the value to byte array
		/// </summary>
		/// <param name="data">the value to convert</param>
		/// <returns>the byte array representation of the value</returns>
		public static byte[] ConvertToByteArray(float data)
		{
			// The float's IEEE bits are reinterpreted as an unsigned integer, so the bit pattern
			// itself is sent, not a rounded value.
			byte[] dataBytes		= BitConverter.GetBytes(data);
			uint intData			= BitConverter.ToUInt32(dataBytes, 0);
			// Five 7-bit groups give 35 bits, enough for the 32-bit pattern.
			return ArrayHelper.ConvertToByteArray(intData, 5);
		}
		/// <summary>
		/// Converts the value to byte array
		/// </summary>
		/// <param name="data">the value to convert</param>
		/// <returns>the byte array representation of the value</returns>
		public static byte[] ConvertToByteArray(int data)
		{
			// Negative ints are shifted arithmetically, so the upper groups carry sign bits; only
			// the low 35 bits survive.
			return ArrayHelper.ConvertToByteArray(data, 5);
		}
		/// <summary>
		/// Copies one array to the other
		/// </summary>
		/// <param name="data">the data to be copied</param>
		/// <param name="outdata">the output array to copy the data to</param>
		/// <param name="pos">the position in the output array to start copying at</param>
		/// <returns>the size of the array in bytes</returns>
		public static int CopyToByteArray(ushort data, byte[] outdata, int pos)
		{
			// Two groups cover 14 bits, so values above 0x3FFF lose their high bits.
			byte nLen				= 2;//enough bytes for 11 bit number
			// Returns -1 instead of throwing when the two bytes would not fit at pos.
			if(outdata.Length < pos+nLen) //don't go outside array bounds
				return -1;
			byte[] dataBytes		= ArrayHelper.ConvertToByteArray((int) data, nLen);
			Array.Copy(dataBytes, 0, outdata, pos, nLen);
			// Returns the next free position after the copied bytes, not a size.
			return nLen + pos;
		}
		/// <summary>
		/// Convert a byte array to a float (5 bytes)
		/// according to IWA96 notes.
		/// </summary>
		/// <param name="bArray">the byte array to convert</param>
		/// <param name="data">the output data</param>
		public static void ByteArrayTo(byte[] bArray, int index, out float data)
		{
			byte[] bArrayTemp		= new byte[4];
			// The length check ignores index, so a non-zero index can still read past the end.
			if(bArray.Length < 5)
				throw new ArgumentException("Arrays passed to ByteArrayToFloat() must be five bytes in length");
			ulong inData			= 0;
			int i					= 0;
			inData					= 0;
			ulong tTemp				= 0;
			for(int x=0; x < 5; x++)
			{
				// A raw 0x03 in any of the five positions marks the value as not available and
				// yields NaN.
				if(bArray[x + index] == 0x03)
				{
					data = float.NaN;
					return;
				}
				// Bit 7 is a framing flag and is dropped; each group supplies 7 payload bits,
				// least significant first.
				tTemp		= 			(ulong) (bArray[x + index] & 0x7F);
				// Group x lands at bit 7*x, so five groups fill bits 0 to 34.
				inData		= 			inData | (tTemp << i++ * 7);				
			}
			i						= 0;
			// Only the low 32 bits are kept and laid out little-endian for BitConverter.
			for(; i < 4; i++)
			{
				tTemp				= inData >> i * 8;
				bArrayTemp[i]		= 	(byte) tTemp;
			}
			data					= 	BitConverter.ToSingle(bArrayTemp, 0);
		}

		/// <summary>
		/// Convert from an Array of accepted five bytes to a byte
		/// </summary>
		/// <param name="bArray">the byte array to convert</param>
		/// <param name="index">the starting index in the array</param>
		/// <param name="data">the byte value</param>
		public static void ByteArrayTo(byte[] bArray, int index, out byte data)
		{
			// The low 7 bits come from the first byte.
			data		=			(byte) (bArray[index]		& 0x7F);
			// The second byte only decides bit 7: any non-zero payload there sets it, so its exact
			// value is ignored.
			data		=	(byte)	(data | (byte) ((bArray[index + 1] & 0x7F) > 0 ? 0x80 : 0x00));
		}
		/// <summary>
		/// Convert from an Array of accepted three bytes to a word value
		/// </summary>
		/// <param name="bArray">the byte array to convert</param>
		/// <param name="index">the starting index in the array</param>
		/// <param name="data">the word value</param>
		public static void ByteArrayToAddress(byte[] bArray, int index, out ushort data)
		{
			// Only two groups are read, giving a 14-bit value, unlike the three-byte ByteArrayTo
			// for ushort.
			ushort temp		= 			(ushort) (bArray[index]		& 0x7F);
			ushort temp2	=			 (ushort) (bArray[++index]	& 0x7F);
			// The second group supplies bits 7 to 13.
			temp2		<<= 7;
			data		=	(ushort)	(temp	| temp2);
		}
		/// <summary>
		/// Convert from an Array of accepted three bytes to a word value
		/// </summary>
		/// <param name="bArray">the byte array to convert</param>
		/// <param name="index">the starting index in the array</param>
		/// <param name="data">the word value</param>
		public static void ByteArrayTo(byte[] bArray, int index, out ushort data)
		{
			byte[] bArrayTemp		= new byte[2];
			if(bArray.Length < 3)
				throw new ArgumentException("Arrays passed to ByteArrayToWord() must be three bytes in length");
			ulong inData			= 0;
			int i					= 0;
			inData					= 0;
			ulong tTemp				= 0;
			for(int x=0; x < 3; x++)
			{
				tTemp		= 			(ulong) (bArray[x + index] & 0x7F);
				// Three groups give 21 bits; the cast to two bytes keeps the low 16.
				inData		= 			inData | (tTemp << i++ * 7);				
			}
			i						= 0;
			for(; i < 2; i++)
			{
				tTemp				= inData >> i * 8;
				bArrayTemp[i]		= 	(byte) tTemp;
			}
			data					= 	BitConverter.ToUInt16(bArrayTemp, 0);
		}
		/// <summary>
		/// Convert from an Array of accepted five bytes to an unsigned long value
		/// </summary>
		/// <param name="bArray">the byte array to convert</param>
		/// <param name="index">the starting index in the array</param>
		/// <param name="data">the integer value</param>
		public static void ByteArrayTo(byte[] bArray, int index, out uint data)
		{
			byte[] bArrayTemp		= new byte[4];
			if(bArray.Length < 5)
				throw new ArgumentException("Arrays passed to ByteArrayToInt() must be five bytes in length");
			ulong inData			= 0;
			int i					= 0;
			inData					= 0;
			ulong tTemp				= 0;
			// Unlike the float overload, 0x03 is not treated as a marker here and decodes as an
			// ordinary group.
			for(int x=0; x < 5; x++)
			{
				tTemp		= 			(ulong) (bArray[x + index] & 0x7F);
				inData		= 			inData | (tTemp << i++ * 7);				
			}
			i						= 0;
			for(; i < 4; i++)
			{
				tTemp				= inData >> i * 8;
				bArrayTemp[i]		= 	(byte) tTemp;
			}
			data					= 	BitConverter.ToUInt32(bArrayTemp, 0);
		}

		/// <summary>
		/// Convert from an ASCII byte array to ASCII string
		/// </summary>
		/// <param name="bArray">the byte array to convert</param>
		/// <param name="data">the string value</param>
		public static void ByteArrayTo(byte[] bArray, int pos, int nMax, out string data)
		{
			//strip highest bit
			byte[] bArrayTemp		= (byte[]) bArray.Clone();
			// All nMax bytes are used as characters, so nFilled is zero only when nMax is zero.
			int nFilled				= 0;
			for(;nFilled < nMax; nFilled++)
			{
				// Only the clone is masked, so the caller's array keeps its framing bits.
				bArrayTemp[pos + nFilled ]	&= 0x7F;
			}
			if(nFilled > 0)
			{
				Encoding encoding		= Encoding.ASCII;
				data					= encoding.GetString(bArrayTemp,pos, nFilled);
			}
			else
			{
				data					= "";
			}
			// Trimming happens before reversal, so padding spaces on either end are removed.
			data						=	data.Trim();
			char[] cData				= data.ToCharArray();
			// The device stores text last character first; reversing restores reading order,
			// matching ConvertToByteArray(string).
			Array.Reverse(cData, 0, cData.Length);
			data						= new string(cData);
		}

		/// <summary>
		/// Convert from an integer value to a seven bit array of five bytes
		/// </summary>
		/// <param name="data">the source value</param>
		/// <param name="len">the length of the output array</param>
		/// <returns>the seven bit byte array</returns>
		private static byte[] ConvertToByteArray(int data, byte len)
		{
			byte[] outData			= new byte[len];
			for(int i=0; i < len; i++)
			{
				// Each output byte holds the next 7 bits, least significant group first.
				byte tempData		= (byte) ((data >> i * 7) & 0x7F);
				// Bit 7 is always set on outgoing data bytes.
				outData[i]			= (byte) (tempData | 0x80);
			}
			return outData;
		}
		
		/// <summary>
		/// Convert from an integer value to a seven bit array of five bytes
		/// </summary>
		/// <param name="data">the source value</param>
		/// <param name="len">the length of the output array</param>
		/// <returns>the seven bit byte array</returns>
		private static byte[] ConvertToByteArray(uint data, byte len)
		{
			byte[] outData			= new byte[len];
			for(int i=0; i < len; i++)
			{
				byte tempData		= (byte) ((data >> i * 7) & 0x7F);
				outData[i]			= (byte) (tempData | 0x80);
			}
			return outData;
		}

		/// <summary>
		/// Convert an ASCII string to a byte array
		/// </summary>
		/// <param name="data">the source value</param>
		/// <param name="len">the length of the output array</param>
		/// <returns>the ASCII byte array</returns>
		public static byte[] ConvertToByteArray(string data, int len)
		{
			// Strings longer than len are rejected with null, never truncated.
			if(data.Length > len)
				return null;
			// Left padding becomes trailing padding after reversal; for example "AB" with len 4 is
			// sent as 'B','A',' ',' '.
			data					= data.PadLeft(len, ' ');
			char[] cData			= data.ToCharArray();
			Array.Reverse(cData, 0, cData.Length);
			data					= new string(cData);
			byte[] outData			= new byte[len];
			for(int i=0; i < len; i++)
			{
				// Characters are cast straight to bytes; bit 7 is forced on next, so non-ASCII
				// characters lose their upper bits.
				outData[i]			= (byte) data[i];
				outData[i]			|= 0x80;
			}
			return outData;
		}
	}
}
