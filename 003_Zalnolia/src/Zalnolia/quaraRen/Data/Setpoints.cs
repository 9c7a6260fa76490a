namespace Zalnolia.quaraRen.Data
{
    public class Setpoints
    {
        /// <summary>
        /// Settings for one digital output, identified by OutputNum.
        /// </summary>
        public class Output
        {
           /// <summary>
           /// Only the output number is set here. Every other field starts at 0 or false, so a new
           /// output has operator code 0, setpoint 0 and both null flags false until assigned.
           /// </summary>
           public Output(byte num)
           {
               m_nOutputNum = num;
           }

           /// <summary>
           /// A float field cannot be null, so this flag is the only record of whether the setpoint
           /// is meant to be empty; 0 alone does not say so.
           /// </summary>
           public bool IsSetpointNull
           {
               get { return m_bIsSetpointNull; }
               set { m_bIsSetpointNull = value; }
           }

           /// <summary>
           /// The same rule applies to the hysteresis value.
           /// </summary>
           public bool IsHysterisisNull
           {
               get { return m_bIsHysterisisNull; }
               set { m_bIsHysterisisNull = value; }
           }

           /// <summary>
           /// The number given at construction can be changed later, so it is not a fixed key.
           /// </summary>
           public byte OutputNum
           {
               get { return m_nOutputNum; }
               set { m_nOutputNum = value; }
           }
           
           /// <summary>
           /// variable to use for comparison (VID)
           /// </summary>
           public ushort DigitalVariable
           {
               get { return m_uDigitalVariable; }
               set { m_uDigitalVariable = value; }
           }

           /// <summary>
           /// force high or low status 
           /// </summary>
           public byte DigitalHostForce
           {
               get { return m_bDigitalHostForce; }
               set { m_bDigitalHostForce = value; }
           }

           /// <summary>
           /// set the high/low state of the output during fault conditions
           /// </summary>
           public byte DigitalMode
           {
               get { return m_bDigitalMode; }
               set { m_bDigitalMode = value; }
           }

           /// <summary>
           /// set</clear >= (0,1)
           /// set <= 2
           /// clear >=3
           /// set </clear <=4
           /// Both (use setpoint and hysteresis to create a deadband around center)5
           /// Always on
           /// Always off
           /// </summary>
           public byte DigitalOperator
           {
               get { return m_bDigitalOperator; }
               set { m_bDigitalOperator = value; }
           }

           /// <summary>
           /// set point
           /// </summary>
           public float DigitalSetpoints
           {
               get { return m_fDigitalSetpoints; }
               set { m_fDigitalSetpoints = value; }
           }

           /// <summary>
           /// deadband
           /// </summary>
           public float DigitalHysterisis
           {
               get { return m_fDigitalHysterisis; }
               set { m_fDigitalHysterisis = value; }
           }            


            #region Private Members
            
            private ushort m_uDigitalVariable;
            private byte m_bDigitalHostForce;
            private byte m_bDigitalMode;
            private byte m_bDigitalOperator;
            private float m_fDigitalSetpoints;
            private float m_fDigitalHysterisis;
            
            private byte m_nOutputNum;
            private bool m_bIsSetpointNull;
            private bool m_bIsHysterisisNull;
            #endregion
        }
    }
}
