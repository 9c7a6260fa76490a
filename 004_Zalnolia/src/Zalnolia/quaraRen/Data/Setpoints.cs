/*
 * Setpoints has no members of its own; it only scopes the nested Output class. Output groups the
 * settings of one numbered digital output: a variable, host force, mode, operator, a setpoint and
 * a hysteresis. Every property is a plain get/set with no validation.
 */
namespace Zalnolia.quaraRen.Data
{
    public class Setpoints
    {
        public Setpoints()
        {
        }

        /// <summary>
        /// The flags IsSetpointNull and IsHysterisisNull sit beside the two float values, and
        /// nothing in this class links a flag to its value. Callers have to keep each pair
        /// consistent themselves.
        /// </summary>
        public class Output
        {
            private ushort m_uDigitalVariable;
            private byte m_bDigitalHostForce;
            private byte m_bDigitalMode;
            private byte m_bDigitalOperator;
            private float m_fDigitalSetpoints;
            private float m_fDigitalHysterisis;
            private byte m_nOutputNum;
            private bool m_bIsSetpointNull;
            private bool m_bIsHysterisisNull;

            /// <summary>
            /// Only the output number is set here; the other fields start at 0 and the two flags
            /// start at false.
            /// </summary>
            public Output(byte num)
            {
                m_nOutputNum = num;
            }
            public bool IsSetpointNull
            {
                get
                {
                    return m_bIsSetpointNull;
                }
                set
                {
                    m_bIsSetpointNull = value;
                }
            }
            public bool IsHysterisisNull
            {
                get
                {
                    return m_bIsHysterisisNull;
                }
                set
                {
                    m_bIsHysterisisNull = value;
                }
            }
            /// <summary>
            /// The number can still be changed after construction, so it does not fix which output
            /// an instance describes.
            /// </summary>
            public byte OutputNum
            {
                get
                {
                    return m_nOutputNum;
                }
                set
                {
                    m_nOutputNum = value;
                }
            }
            public ushort DigitalVariable
            {
                get
                {
                    return m_uDigitalVariable;
                }
                set
                {
                    m_uDigitalVariable = value;
                }
            }
            public byte DigitalHostForce
            {
                get
                {
                    return m_bDigitalHostForce;
                }
                set
                {
                    m_bDigitalHostForce = value;
                }
            }
            public byte DigitalMode
            {
                get
                {
                    return m_bDigitalMode;
                }
                set
                {
                    m_bDigitalMode = value;
                }
            }
            public byte DigitalOperator
            {
                get
                {
                    return m_bDigitalOperator;
                }
                set
                {
                    m_bDigitalOperator = value;
                }

            }
            public float DigitalSetpoints
            {
                get
                {
                    return m_fDigitalSetpoints;
                }
                set
                {
                    m_fDigitalSetpoints = value;
                } 
            }
            public float DigitalHysterisis
            {
                get
                {
                    return m_fDigitalHysterisis;
                }
                set
                {
                    m_fDigitalHysterisis = value;
                }
            }
        }
    }
}
