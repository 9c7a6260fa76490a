/*
 * Carries a float calibration weight at one fixed register address for both reads and writes.
 * Marshal sends the drop address alone for the read command and appends Weight otherwise;
 * UnMarshal decodes into a local first and then assigns through the Weight property.
 */
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Util;

namespace Zalnolia.quaraRen.Commands
{
	/// <summary>
	/// Summary description for SwitchCalWeightCmd.
	/// </summary>
	public class SwitchCalWeightCmd : ISACCommand 
	{
		public const ushort ADDRESS = 231;

		float m_fWeight;

		#region Constructors

		/// <summary>
		/// Constructor for input messages
		/// </summary>
		public SwitchCalWeightCmd(AccessMode mode, byte dropAddress) 
			: base(mode, ADDRESS, dropAddress) { }

		/// <summary>
		/// Only this constructor sets a weight; the mode-only one leaves it zero until a reply
		/// arrives.
		/// </summary>
		public SwitchCalWeightCmd(float weight, AccessMode mode, byte dropAddress) 
			: base(mode, ADDRESS, dropAddress) 
		{
			m_fWeight = weight;
		}
		#endregion Constructors

		#region Element Access Routines for Protected and Private Data Members

		public float Weight
		{
			get
			{
				return m_fWeight;
			}
			set
			{
				m_fWeight = value;
			}
		}

		#endregion Element Access Routines for Protected and Private Data Members


		#region ISACCommand Members

		/// <summary>
		/// The float is returned boxed, so a caller unboxing it must use float exactly.
		/// </summary>
		public override object CommandValue
		{
			get {
				return m_fWeight;
			}
		}

		public override byte[] Marshal()
		{
			if (CommandId == READ_COMMAND)
			{
				return Marshal(DropAddress);
			}
			else // write
			{
				return Marshal(DropAddress, Weight);
			}
		}

		protected override void UnMarshal(byte[] data)
		{
			float fWeight = 0;
			ArrayHelper.ByteArrayTo(data, 0, out fWeight);
			this.Weight = fWeight;
		}

		#endregion ISACCommand Members
	}
}
