namespace Zalnolia.quaraRen.Protocol
{
	/// <summary>
	/// Frame checksum of ISACProtocol: CRC-16/ARC (reflected polynomial 0xA001, initial value 0,
	/// no final xor), computed over every byte of the frame before the check bytes.
	/// </summary>
	public class CRC16
	{
		public static ushort CalcCRC(byte[] buf)
		{
			ushort crc = 0;
			foreach (byte b in buf)
			{
				crc ^= b;
				for (int i = 0; i < 8; i++)
				{
					if ((crc & 1) != 0)
						crc = (ushort)((crc >> 1) ^ 0xA001);
					else
						crc >>= 1;
				}
			}
			return crc;
		}
	}
}
