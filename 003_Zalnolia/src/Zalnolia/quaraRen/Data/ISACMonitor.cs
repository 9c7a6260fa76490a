/*
 * Holds five float readings, for excitation, supply, reference, voltage and temperature, as plain
 * properties with no checks or unit conversion.
 */
namespace Zalnolia.quaraRen.Data
{
	public class ISACMonitor
	{
		private float m_fExcitation;
		private float m_fSupply;
		private float m_fReference;
		private float m_fVoltage;
		private float m_fTemperature;

		public float Excitation
		{
			get{	return m_fExcitation;}
			set{	m_fExcitation = value;}
		}

		public float Supply
		{
			get{	return m_fSupply;}
			set{	m_fSupply = value;}
		}

		public float Reference
		{
			get{	return m_fReference ;}
			set{	m_fReference = value;}
		}
		/// <summary>
		/// The property is spelled Votage, and callers must use that name to reach the voltage
		/// value.
		/// </summary>
		public float Votage
		{
			get{ return m_fVoltage;}
			set{ m_fVoltage = value;}
		}

		public float Temperature
		{
			get{	return m_fTemperature;}
			set{	m_fTemperature = value;}
		}
	}
}
