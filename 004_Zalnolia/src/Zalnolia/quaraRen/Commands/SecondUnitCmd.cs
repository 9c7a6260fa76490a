/*
 * Reads or writes the text of a secondary unit for one scale, using a register address derived
 * from 0x5B and the scale number. A write sends the string in an 8-byte field after the drop
 * address, and UnMarshal reads 8 bytes from the start of the reply into SecondUnit.
 */
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
  /// <summary>
  /// The second units are all the unit tat are hang up of the default one.
  /// </summary>
  public class SecondUnitCmd : ISACCommand
  {
    public const ushort ADDRESS = 0x5B;

    public SecondUnitCmd(byte scale, AccessMode mode, byte dropAddress) 
      : base(mode, (ushort)GetAddress(0x5B, scale), dropAddress) { }

    public SecondUnitCmd(byte scale, string sSecondUnit, AccessMode mode, byte dropAddress)
      : this(scale, mode, dropAddress)
    {
      this.m_sSecondUnit = sSecondUnit;
    }

    public string SecondUnit
    {
      get { return this.m_sSecondUnit; }
      set { this.m_sSecondUnit = value; }
    }

    public override byte[] Marshal()
    {
      // The read or write mode is taken from the base CommandId rather than from a stored mode
      // field.
      if (CommandId == READ_COMMAND)
        return Marshal(DropAddress);

      return Marshal(DropAddress, SecondUnit, 8);
    }

    protected override void UnMarshal(byte[] bArray)
    {
      string str = bArray.Length.ToString();
      ArrayHelper.ByteArrayTo(bArray, 0, 8, out str);
      this.SecondUnit = str;
    }

    public override object CommandValue
    {
      get { return m_sSecondUnit; }
    }

    string m_sSecondUnit;
  }
}
