using System;

using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Protocol
{
	/// <summary>
	/// Summary description for ISACProtocol.
	/// </summary>
	public class ISACProtocol
	{
		/// <summary>
		/// Start of command character. Marks beginning of packet.
		/// </summary>
		public const byte STX = 0x05;

		/// <summary>
		/// End of command character. Marks end of packet
		/// </summary>
		public const byte EOC = 0x0c;

		//
		// Response Command Ids
		//
		
		/// <summary>
		/// response command id for an ack
		/// </summary>
		public const byte ACK = 0x02;
		
		/// <summary>
		/// response command id for a nak
		/// </summary>
		public const byte NAK = 0x04;
		
		/// <summary>
		/// response id for an abort. This occurs when an illegal command is received.
		/// </summary>
		public const byte ABORT = 0x01;

		/// <summary>
		/// result from a parse indicating that the packet should be thrown away,
		/// it is not a valid isac packet
		/// </summary>
		public const byte IGNORE = 0X00;

		/// <summary>
		/// command id for a request from an ISAC
		/// </summary>
		public const byte ISAC_READING = 0x42;

		/// <summary>
		/// command id for a write from an ISAC
		/// </summary>
		public const byte ISAC_WRITING = 0x41;

		/// <summary>
		/// state machine command for a read request from the state machine
		/// </summary>
		public const byte STATE_MACHINE_READING = 0x44;
		/// <summary>
		/// state machine command for a write request from the state machine
		/// </summary>
		public const byte STATE_MACHINE_WRITING = 0x43;

		//
		// Length Info
		//

		/// <summary>
		/// STX + DID + COMMAND + MADDR1 + MADDR0
		/// </summary>
		public const byte BEGIN_SIGNAL_LENGTH = 5;

		/// <summary>
		/// CRC1 + CRC0 + EOC
		/// </summary>
		public const byte END_SIGNAL_LENGTH = 3;

		#region Public Static Methods

		/// <summary>
		/// Create an ISAC read packet
		/// </summary>
		/// <param name="dropAddress"></param>
		/// <param name="command"></param>
		/// <param name="address"></param>
		/// <returns>packed ISAC message</returns>
		public static byte[] Package(byte dropAddress, byte command, ushort address) 
		{
			// A read packet has no payload, so the frame is header, CRC and EOC only.
			return Package(dropAddress, command, address, null);
		}

		/// <summary>
		/// parses out only the command id for a given packet received over the wire
		/// </summary>
		/// <param name="bPacket"></param>
		/// <returns></returns>
		public static byte ParseCommand(byte[] bPacket) 
		{
			// A packet that fails framing or CRC throws MarshalException before any field is read.
			VerifyPackage(bPacket);

			// Bit 7 is set on every header byte when sending, so it is masked off to recover the
			// command id.
			byte command = (byte)(bPacket[2] & 0x7f);
			return command;
		}

		/// <summary>
		/// Checks STX, EOC and CRC in that order; the first failure throws MarshalException. An
		/// empty array throws IndexOutOfRangeException at the STX check.
		/// </summary>
		private static void VerifyPackage(byte[] bPacket) 
		{
			// verify stx
			if (bPacket[0] != STX) 
			{
				throw new MarshalException("STX is not found.");
			}

			// verify eoc
			if (bPacket[bPacket.Length - 1] != EOC) 
			{
				throw new MarshalException("EOC is not found.");
			}

			if (!VerifyCRC(bPacket)) 
			{
				throw new MarshalException("CRC is invalid.");
			}
		}

		/// <summary>
		/// Parses a packet received off the wire
		/// </summary>
		/// <param name="bPacket"></param>
		/// <param name="dropAddress"></param>
		/// <param name="command"></param>
		/// <param name="address"></param>
		/// <param name="data"></param>
		public static void Parse(byte[] bPacket, out byte dropAddress, out byte command, out ushort address, out byte[] data) 
		{
			VerifyPackage(bPacket);

			// The drop address and command carry the bit 7 marker from Package; masking restores
			// the raw values.
			dropAddress = (byte)(bPacket[1] & 0x7f);
			command = (byte)(bPacket[2] & 0x7f);

			data = null;
			address = 0;
			
			// get the address from the byte array returned,
			// only when there is an address (exception or no data)
			if (command != ACK && command != NAK && command != ABORT) 
			{
				ArrayHelper.ByteArrayToAddress(bPacket, 3, out address);
				
				// Payload length is the total minus the 5-byte header and the 3-byte trailer. For
				// example, a 12-byte packet carries 4 data bytes.
				int nDataLength = bPacket.Length - BEGIN_SIGNAL_LENGTH - END_SIGNAL_LENGTH;

				data = new byte[nDataLength];
				Array.Copy(bPacket, BEGIN_SIGNAL_LENGTH, data, 0, nDataLength);
			}
		}
	
		/// <summary>
		/// Create an ISAC packet
		/// </summary>
		/// <param name="dropAddress"></param>
		/// <param name="command"></param>
		/// <param name="address"></param>
		/// <param name="data"></param>
		/// <returns>packed ISAC message</returns>
		public static byte[] Package(byte dropAddress, byte command, ushort address, byte[] data) 
		{ 
			// Any exception while building the packet makes this return null rather than throw, so
			// callers must check for null.
			try
			{
				// build packet minus crc and eoc
				int nLen = 0;
				if (data != null) 
				{
					nLen = data.Length;
				}
				
				byte[] packet = new byte[nLen + BEGIN_SIGNAL_LENGTH];

				int i = 0;
				packet[i++] = STX;
				// Bit 7 is set on the drop address and command bytes; Parse masks it off again.
				packet[i++] = (byte)(dropAddress | 0x80);
				packet[i++] = (byte)(command | 0x80);
				// Writes the 2-byte register address at offset 3 and returns the next free index,
				// which is 5.
				i = ArrayHelper.CopyToByteArray(address, packet, i);
				
				if (data != null) 
				{
					Array.Copy(data, 0, packet, i, nLen);
				}

				// return compiled packet with crc and eoc
				return CRC(packet);
			}
			catch 
			{
				return null;
			}
		}

		#endregion Public Static Methods

		#region Private Static Methods

		/// <summary>
		/// Recomputes the CRC over everything except the trailer and compares the two check bytes.
		/// Any exception, such as a packet shorter than 3 bytes, reports failure.
		/// </summary>
		private static bool VerifyCRC(byte[] bPacket) 
		{
			try 
			{
				//Copy the packet into a new array without the checksum bytes and EOC
				byte[] tempPacket = new byte[bPacket.Length - END_SIGNAL_LENGTH];
				Array.Copy(bPacket, 0, tempPacket, 0, tempPacket.Length);

				byte[] bCRCPacket = CRC(tempPacket);
				
				// see if the single byte versions of the verification bits match the packet checkbytes
				if (bCRCPacket[bPacket.Length - 3] == bPacket[bPacket.Length - 3] && 
					bCRCPacket[bPacket.Length - 2] == bPacket[bPacket.Length - 2]) 
				{
					return true;
				}
				
				return false;
			} 
			catch 
			{
				return false;
			}
		}

		/// <summary>
		/// Returns a new array made of buf, then two CRC bytes, then EOC; buf itself is not
		/// changed.
		/// </summary>
		private static byte[] CRC(byte[] buf) {
			// get the crc
			ushort packetCRC = CRC16.CalcCRC(buf);

			byte lo, hi;

			// calculate the bottom and top bytes 
			lo = (byte)(packetCRC & 0x00ff);
			// The high byte keeps only its lower 6 bits; then it is shifted left one place and
			// receives bit 7 of the low byte.
			hi = (byte)((packetCRC & 0xff00) >> 8 );
			
			// clear the IO bit
			hi &= 0x3f;

			// move the end of the high byte to the lower byte
			byte temp = lo;
			// This spreads 14 CRC bits over two 7-bit fields. For example, for CRC 0x1234, hi
			// becomes 0x12 and then 0x24; the low byte 0x34 has bit 7 clear, so hi stays 0x24.
			temp &= 0x80;
			temp >>= 7;
			hi = (byte)((hi << 1) | temp);
			
			// setup hamming bits
			lo |= 0x80;
			hi |= 0x80;


			byte[] packet = new byte[buf.Length + 3];
			int i = 0;
			foreach (byte c in buf) 
			{
				packet[i++] = c;
			}
					
			packet[i++] = lo;
			packet[i++] = hi;

			packet[i] = EOC;

			return packet;
		}

		#endregion Private Static Methods
	}
}
