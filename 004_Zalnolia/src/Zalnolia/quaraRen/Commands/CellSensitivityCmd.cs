using System;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
  // ############################# CellSensitivityCmd #########################
  /// <summary>
  ///
  /// This command is used to type in the capacity of the cell with corresponding
  /// address. The capacity shall be of Single-SP3B format.
  /// </summary>
  public class CellSensitivityCmd : ISACCommand
  {

    // ----- class public constants -----
    public const byte ADDRESS = 0x11;


    /// <summary>
    /// Constructor for Read
    /// </summary>
    public CellSensitivityCmd(byte nCellId, AccessMode mode, byte dropAddress)
      : base(mode, (ushort)GetAddress(0x11, nCellId), dropAddress)
    {
      this.m_mode = mode;
    }

    /// <summary>
    /// Write constructor; the cell id selects the address combined with 0x11.
    /// </summary>
    public CellSensitivityCmd(byte nCellId, float fSensitivity, AccessMode mode, byte dropAddress)
      : this(nCellId, mode, dropAddress)
    {
      this.m_fSensitivity = fSensitivity;
    }

    // ----- class properties -----
    public float Sensitivity
    {
      get
      {
        return this.m_fSensitivity;
      }
      set
      {
        this.m_fSensitivity = value;
      }
    }

    public override byte[] Marshal()
    {
      if (m_mode == AccessMode.READ)
        return Marshal(DropAddress);

      // A read sends only the drop address; a write appends the sensitivity float.
      return Marshal(DropAddress, Sensitivity);
    }

    protected override void UnMarshal(byte[] data)
    {
      // The reply's float at offset 0 is stored directly in the sensitivity field.
      ArrayHelper.ByteArrayTo(data, 0, out m_fSensitivity);
    }

    public override object CommandValue
    {
      get { return m_fSensitivity; }
    }

    float m_fSensitivity;
    private AccessMode m_mode;
  }
}
