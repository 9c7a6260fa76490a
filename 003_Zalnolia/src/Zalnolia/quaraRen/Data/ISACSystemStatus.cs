/*
 * Plain holder for a LoadCells byte and two unsigned values, Scale and ISAC, with no logic.
 */
namespace Zalnolia.quaraRen.Data
{
	public class ISACSystemStatus
	{
		private byte m_bLoadCells;
		private uint m_iScale;
		private uint m_iISAC;
		public byte LoadCells
		{
			get {return m_bLoadCells;}
			set	{ m_bLoadCells = value;}
		}
		public uint Scale
		{
			get {return m_iScale;}
			set	{ m_iScale = value;}
		}
		public uint ISAC
		{
			get {return m_iISAC;}
			set	{ m_iISAC = value;}
		}
	}
}
