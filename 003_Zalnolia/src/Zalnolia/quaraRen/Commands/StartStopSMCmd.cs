/*
 * Reads or writes a single status byte at state-machine register 0 on a drop. A read carries only
 * the drop address, while a write adds the status byte. The reply's first byte replaces the stored
 * status, which CommandValue then exposes.
 */
using System;
using Zalnolia.quaraRen.Protocol;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
  public class StartStopSMCmd : StateMachineCommand
  {
    private const byte ADDRESS = 0;

    private byte m_nStatus;

    public StartStopSMCmd(byte status, AccessMode mode, byte dropAddress)
      : base(mode, ADDRESS, dropAddress)
    {
      m_nStatus = status;
    }

    /// <summary>
    /// Builds a read request; the status is set to 0 because a read never sends it.
    /// </summary>
    public StartStopSMCmd(byte dropAddress)
      : this((byte)0, AccessMode.READ, dropAddress)
    {
    }
    public byte Status
    {
      get { return m_nStatus; }
      set { m_nStatus = value; }
    }
    public override byte[] Marshal()
    {
            // A state-machine read sends the drop address alone; any other command id appends
            // Status.
            if(CommandId == ISACProtocol.STATE_MACHINE_READING)
                return Marshal(DropAddress);

            return Marshal(DropAddress, Status);
    }

    protected override void UnMarshal(byte[] bArray)
    {
      ArrayHelper.ByteArrayTo(bArray, 0, out m_nStatus);
    }
    public override Object CommandValue
    {
      get { return this.m_nStatus; }
    }
  }
}
