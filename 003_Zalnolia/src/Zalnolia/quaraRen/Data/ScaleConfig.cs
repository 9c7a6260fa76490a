/*
 * Holds the configuration and last known values of one scale and persists them as XML. Load and
 * Write move every property through the single file at SCALE_PATH, stored as attributes of one
 * root element, so all instances share that file and each Write replaces what the previous one
 * saved. LoadDisplayConfig and WriteDisplayConfig handle a subset of six values for all scales at
 * once in the file at DISPLAY_SCALE_PATH, one child element per scale. Values change only through
 * plain property setters, none of which checks its input.
 */
using System;
using System.IO;
using System.Xml;
using Zalnolia.quaraRen.Util;


namespace Zalnolia.quaraRen.Data
{
    public class ScaleConfig
    {
        /// <summary>
        /// Both paths sit under QuaraRenConfig.DIRECTORY, which Write and WriteDisplayConfig create
        /// when it is absent.
        /// </summary>
        public readonly static string SCALE_PATH = QuaraRenConfig.DIRECTORY + "\\ScaleConfig.icf";
        public readonly static string DISPLAY_SCALE_PATH = QuaraRenConfig.DIRECTORY + "\\DisplayScaleConfig.icf";
        private string m_sScaleName = string.Empty;
        private string m_sMaterial = string.Empty;

        /// <summary>
        /// Set by the constructor, but Load and LoadDisplayConfig overwrite it with the file's
        /// ScaleNum attribute when present.
        /// </summary>
        private byte m_nScaleNum = 0;
        private float m_dWeigh = 0.0F;

        private SystemStatus m_eStatus;
        private byte m_nAssignedCell;

        private string m_sPrimaryUnit = string.Empty;
        /// <summary>
        /// Defaults to "KG" while PrimaryUnit starts empty; Load or LoadDisplayConfig replace it
        /// when the file has a SecondUnit attribute.
        /// </summary>
        private string m_sSecondUnit = "KG";

        /// <summary>
        /// Starts at 1.0 rather than zero; Load replaces it from the Convertion attribute.
        /// </summary>
        private float m_fConvertion = 1.0F;
        private float m_fGraduation;
        private bool m_bGraduated;

        private float m_fPrimaryDecimalPos;
        private float m_fSecondDecimalPos;

        private bool m_bPrimaryUnit = true; //Indica si la unidad primaria es la que se esta mostrando actualmente 
        private byte m_bNumberLenght = 6;

        private string m_sMaterialType = string.Empty;
        private string m_sSerialNumber = string.Empty;
        private float m_fScaleCapacity;
        private float m_fDeactivation;

        private byte m_bSamples;
        /// <summary>
        /// Defaults to WEIGH_GROSS; Load changes it only for the exact text WEIGH_NET or
        /// WEIGH_GROSS.
        /// </summary>
        private ScaleMode m_eScaleMode = ScaleMode.WEIGH_GROSS;

        private byte m_bTareMode;

        private bool m_bView;
        private float m_fMax;
        private float m_fCenter;
        private float m_fStep;
        private float m_fSnap;
        private float m_fStability;
        /// <summary>
        /// A ushort, so the Timer attribute must parse within 0 to 65535 or Load returns false.
        /// </summary>
        private ushort m_iTimer;

        public ushort Timer
        {
            get { return m_iTimer; }
            set { m_iTimer = value; }
        }

        /// <summary>
        /// Sets only the scale number; every other field keeps its initializer or type default
        /// until Load or a setter changes it.
        /// </summary>
        public ScaleConfig(byte scale)
        {
            this.m_nScaleNum = scale;
        }

        public string MaterialType
        {
            get { return this.m_sMaterialType; }
            set { this.m_sMaterialType = value; }
        }

        public string SerialNumber
        {
            get { return this.m_sSerialNumber; }
            set { this.m_sSerialNumber = value; }
        }

        public float ScaleCapacity
        {
            get { return this.m_fScaleCapacity; }
            set { this.m_fScaleCapacity = value; }
        }

        public byte Samples
        {
            get { return this.m_bSamples; }
            set { this.m_bSamples = value; }
        }

        public float Deactivation
        {
            get { return this.m_fDeactivation; }
            set { this.m_fDeactivation = value; }
        }

        public float Stability
        {
            get { return this.m_fStability; }
            set { this.m_fStability = value; }
        }

        public byte TareMode
        {
            get { return this.m_bTareMode; }
            set { this.m_bTareMode = value; }
        }

        public float Step
        {
            get { return this.m_fStep; }
            set { this.m_fStep = value; }
        }

        public float Snap
        {
            get { return this.m_fSnap; }
            set { this.m_fSnap = value; }
        }

        public float Center
        {
            get { return this.m_fCenter; }
            set { this.m_fCenter = value; }
        }

        public float Max
        {
            get { return this.m_fMax; }
            set { this.m_fMax = value; }
        }

        public byte NumberLenght
        {
            get { return m_bNumberLenght; }
            set { m_bNumberLenght = value; }
        }

        public byte ScaleNum
        {
            set { this.m_nScaleNum = value; }
            get { return this.m_nScaleNum; }
        }

        public string ScaleName
        {
            set { this.m_sScaleName = value; }
            get { return this.m_sScaleName; }
        }

        public string Material
        {
            set { this.m_sMaterial = value; }
            get { return this.m_sMaterial; }
        }

        public float Weigh
        {
            set { this.m_dWeigh = value; }
            get { return this.m_dWeigh; }
        }

        public SystemStatus Status
        {
            set { this.m_eStatus = value; }
            get { return this.m_eStatus; }
        }

        public byte AssignedCell
        {
            set { this.m_nAssignedCell = value; }
            get { return this.m_nAssignedCell; }
        }

        /// <summary>
        /// Returns just the scale number, e.g. "3" for scale 3, so anything relying on ToString
        /// shows the number rather than ScaleName.
        /// </summary>
        public override string ToString()
        {
            return this.m_nScaleNum.ToString();
        }

        public string PrimaryUnit
        {
            get { return this.m_sPrimaryUnit; }
            set { this.m_sPrimaryUnit = value; }
        }

        public string SecondUnit
        {
            get { return this.m_sSecondUnit; }
            set { this.m_sSecondUnit = value; }
        }

        public float Convertion
        {
            get { return this.m_fConvertion; }
            set { this.m_fConvertion = value; }
        }

        public float PrimaryDecimalPos
        {
            get { return this.m_fPrimaryDecimalPos; }
            set { this.m_fPrimaryDecimalPos = value; }
        }

        public float SecondDecimalPos
        {
            get { return this.m_fSecondDecimalPos; }
            set { this.m_fSecondDecimalPos = value; }
        }

        public ScaleMode ScaleMode
        {
            get { return this.m_eScaleMode; }
            set { this.m_eScaleMode = value; }
        }

        public bool PrimaryUnitSelected
        {
            set { m_bPrimaryUnit = value; }
            get { return m_bPrimaryUnit; }
        }

        public float Graduation
        {
            get { return m_fGraduation; }
            set { m_fGraduation = value; }
        }

        /// <summary>
        /// True when the indicator shows this scale's weight in graduations (display view bit
        /// 4 + scale - 1); the weight is then polled graduated.
        /// </summary>
        public bool Graduated
        {
            get { return m_bGraduated; }
            set { m_bGraduated = value; }
        }

        public bool View
        {
            get { return m_bView; }
            set { m_bView = value; }
        }

        /// <summary>
        /// Returns false when the file is absent or any step throws, true otherwise. Attributes are
        /// applied in file order, so on a parse failure midway the fields set earlier keep their
        /// new values while the later ones stay as they were.
        /// </summary>
        public bool Load()
        {
            try
            {
                if (!File.Exists(ScaleConfig.SCALE_PATH))
                {
                    return false;
                }

                XmlDocument lDoc = new XmlDocument();
                // Stops the parser from fetching external resources, such as DTDs, named in the
                // file.
                lDoc.XmlResolver = null;
                lDoc.Load(ScaleConfig.SCALE_PATH);

                // Only attributes of the document's first child node are read; unknown names are
                // skipped and missing ones leave their fields unchanged.
                foreach (XmlAttribute xlAtr in lDoc.FirstChild.Attributes)
                {
                    if (xlAtr.Name == "Status")
                    {
                        // The match is exact and case-sensitive: Status="WARN" sets WARN, while
                        // "warn" or an unknown name leaves m_eStatus as it was rather than
                        // failing.
                        if (xlAtr.Value.Equals(SystemStatus.GOOD.ToString()))
                            this.m_eStatus = SystemStatus.GOOD;
                        else if (xlAtr.Value.Equals(SystemStatus.WARN.ToString()))
                            this.m_eStatus = SystemStatus.WARN;
                        else if (xlAtr.Value.Equals(SystemStatus.DANGEROUS.ToString()))
                            this.m_eStatus = SystemStatus.DANGEROUS;
                    }
                    // byte.Parse throws for text outside 0 to 255, e.g. "256", which ends the loop
                    // and makes Load return false.
                    if (xlAtr.Name == "ScaleNum")
                        this.m_nScaleNum = byte.Parse(xlAtr.Value);
                    if (xlAtr.Name == "ScaleName")
                        this.m_sScaleName = xlAtr.Value;
                    if (xlAtr.Name == "Material")
                        this.m_sMaterial = xlAtr.Value;
                    // The Parse calls use the current culture, so the numbers in the file must use
                    // that culture's format.
                    if (xlAtr.Name == "Weigh")
                        this.m_dWeigh = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "AssignedCell")
                        this.m_nAssignedCell = byte.Parse(xlAtr.Value);
                    if (xlAtr.Name == "Graduation")
                        this.m_fGraduation = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "PrimaryUnit")
                        this.m_sPrimaryUnit = xlAtr.Value;
                    if (xlAtr.Name == "SecondUnit")
                        this.m_sSecondUnit = xlAtr.Value;
                    if (xlAtr.Name == "Convertion")
                        this.m_fConvertion = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "PrimaryUnitSelected")
                        this.m_bPrimaryUnit = Boolean.Parse(xlAtr.Value);
                    if (xlAtr.Name == "PrimaryDecimalPos")
                        this.m_fPrimaryDecimalPos = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "SecondDecimalPos")
                        this.m_fSecondDecimalPos = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "NumberLenght")
                        this.m_bNumberLenght = byte.Parse(xlAtr.Value);
                    if (xlAtr.Name == "MaterialType")
                        this.m_sMaterialType = xlAtr.Value;
                    if (xlAtr.Name == "SerialNumber")
                        this.m_sSerialNumber = xlAtr.Value;
                    if (xlAtr.Name == "ScaleCapacity")
                        this.m_fScaleCapacity = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "Deactivation")
                        this.m_fDeactivation = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "Samples")
                        this.m_bSamples = byte.Parse(xlAtr.Value);
                    if (xlAtr.Name == "TareMode")
                        this.m_bTareMode = byte.Parse(xlAtr.Value);
                    if (xlAtr.Name == "View")
                        this.m_bView = bool.Parse(xlAtr.Value);
                    if (xlAtr.Name == "Max")
                        this.m_fMax = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "Center")
                        this.m_fCenter = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "Step")
                        this.m_fStep = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "Snap")
                        this.m_fSnap = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "Stability")
                        this.m_fStability = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "ScaleMode")
                    {
                        // Same exact-match rule as Status; any other text keeps the current mode.
                        if (xlAtr.Value.Equals(ScaleMode.WEIGH_NET.ToString()))
                            this.m_eScaleMode = ScaleMode.WEIGH_NET;
                        else if (xlAtr.Value.Equals(ScaleMode.WEIGH_GROSS.ToString()))
                            this.m_eScaleMode = ScaleMode.WEIGH_GROSS;
                    }
                    if (xlAtr.Name == "Timer")
                    {
                        m_iTimer = ushort.Parse(xlAtr.Value);
                    }
                }
            }
            catch
            {
                // Swallows every exception, including XML syntax errors, so callers see only
                // false.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overwrites SCALE_PATH with all properties of this instance. Unlike WriteDisplayConfig it
        /// has no try/catch, so directory, serialization or save errors reach the caller.
        /// </summary>
        public void Write()
        {
            // Created first because XmlDocument.Save fails when the target folder does not exist.
            if (!Directory.Exists(QuaraRenConfig.DIRECTORY))
            {
                Directory.CreateDirectory(QuaraRenConfig.DIRECTORY);
            }

            XmlDocument lDoc = new XmlDocument();

            // Each attribute below has a matching branch in Load; a new property needs both an
            // attribute here and a branch there to survive a round trip, while the order of
            // attributes does not matter because Load matches by name.
            XmlNode lXmlConfig = XmlHelper.CreateNode(lDoc, "ScaleConfig");
            XmlHelper.CreateAttribute(lXmlConfig, "Status", this.Status);
            XmlHelper.CreateAttribute(lXmlConfig, "ScaleNum", this.ScaleNum);
            XmlHelper.CreateAttribute(lXmlConfig, "ScaleName", this.ScaleName);
            XmlHelper.CreateAttribute(lXmlConfig, "Material", this.Material);
            XmlHelper.CreateAttribute(lXmlConfig, "Weigh", this.Weigh);
            XmlHelper.CreateAttribute(lXmlConfig, "AssignedCell", this.AssignedCell);
            XmlHelper.CreateAttribute(lXmlConfig, "Graduation", this.Graduation);
            XmlHelper.CreateAttribute(lXmlConfig, "PrimaryUnit", this.PrimaryUnit);
            XmlHelper.CreateAttribute(lXmlConfig, "SecondUnit", this.SecondUnit);
            XmlHelper.CreateAttribute(lXmlConfig, "Convertion", this.Convertion);
            XmlHelper.CreateAttribute(lXmlConfig, "PrimaryUnitSelected", this.PrimaryUnitSelected);
            XmlHelper.CreateAttribute(lXmlConfig, "PrimaryDecimalPos", this.PrimaryDecimalPos);
            XmlHelper.CreateAttribute(lXmlConfig, "SecondDecimalPos", this.SecondDecimalPos);
            XmlHelper.CreateAttribute(lXmlConfig, "NumberLenght", this.NumberLenght);
            XmlHelper.CreateAttribute(lXmlConfig, "MaterialType", this.MaterialType);
            XmlHelper.CreateAttribute(lXmlConfig, "SerialNumber", this.SerialNumber);
            XmlHelper.CreateAttribute(lXmlConfig, "ScaleCapacity", this.ScaleCapacity);
            XmlHelper.CreateAttribute(lXmlConfig, "Deactivation", this.Deactivation);
            XmlHelper.CreateAttribute(lXmlConfig, "Samples", this.Samples);
            XmlHelper.CreateAttribute(lXmlConfig, "TareMode", this.TareMode);
            XmlHelper.CreateAttribute(lXmlConfig, "View", this.View);
            XmlHelper.CreateAttribute(lXmlConfig, "Max", this.Max);
            XmlHelper.CreateAttribute(lXmlConfig, "Center", this.Center);
            XmlHelper.CreateAttribute(lXmlConfig, "Step", this.Step);
            XmlHelper.CreateAttribute(lXmlConfig, "Snap", this.Snap);
            XmlHelper.CreateAttribute(lXmlConfig, "Stability", this.Stability);
            XmlHelper.CreateAttribute(lXmlConfig, "ScaleMode", this.ScaleMode);
            XmlHelper.CreateAttribute(lXmlConfig, "Timer", this.Timer);
            // Save replaces any existing file at this path.
            lDoc.Save(ScaleConfig.SCALE_PATH);

        }

        /// <summary>
        /// Returns false only when the file is absent; XML and parse errors throw, as there is no
        /// try/catch here.
        /// </summary>
        public static bool LoadDisplayConfig()
        {
            if (!File.Exists(DISPLAY_SCALE_PATH))
            {
                return false;
            }

            XmlDocument lDoc = new XmlDocument();
            // Stops the parser from fetching external resources, such as DTDs, named in the file.
            lDoc.XmlResolver = null;
            lDoc.Load(DISPLAY_SCALE_PATH);

            // The root is taken as the document's first child, so the first node must be the
            // DisplayScale element that WriteDisplayConfig creates.
            XmlNode lRoot = lDoc.FirstChild; //Configuraciones para cada Scale
            XmlNode lScaleConfigs = lRoot.FirstChild; //Configuraciones de Cada scala

            // Pairs configs with elements by position: with three scales and display elements A,
            // B, C in that order, the first config receives A, the second B and the third C; extra
            // elements are never read.
            foreach (ScaleConfig lScaleConfig in AlvaRia.TMR.Manager.AppManager.WeighManager.ScaleConfigs) //Se recorren todas las balanzas 
            {
                foreach (XmlAttribute xlAtr in lScaleConfigs.Attributes)//Recorremos los atributos de las balanzas
                {
                    // Overwrites the scale number as well, so a reordered file renumbers the
                    // configs rather than being matched to them by ScaleNum.
                    if (xlAtr.Name == "ScaleNum")
                        lScaleConfig.ScaleNum = byte.Parse(xlAtr.Value);
                    if (xlAtr.Name == "Graduation")
                        lScaleConfig.Graduation = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "PrimaryUnit")
                        lScaleConfig.PrimaryUnit = xlAtr.Value;
                    if (xlAtr.Name == "SecondUnit")
                        lScaleConfig.SecondUnit = xlAtr.Value;
                    if (xlAtr.Name == "PrimaryDecimalPos")
                        lScaleConfig.PrimaryDecimalPos = float.Parse(xlAtr.Value);
                    if (xlAtr.Name == "View")
                        lScaleConfig.View = bool.Parse(xlAtr.Value);
                }

                // Advances one sibling per config; if the file has fewer elements than there are
                // configs, this becomes null and the next Attributes access throws.
                lScaleConfigs = lScaleConfigs.NextSibling; //Pasamos a la siguiente Balanza
            }

            return true;
        }

        /// <summary>
        /// Writes one DisplayScaleConfig element per entry of lstScale, in array order, which is
        /// the order LoadDisplayConfig relies on. Returns false on any exception, including a null
        /// array, and true after a successful save; an empty array yields a root with no children.
        /// </summary>
        public static bool WriteDisplayConfig(ScaleConfig[] lstScale)
        {
            try
            {
                if (!Directory.Exists(QuaraRenConfig.DIRECTORY))
                {
                    Directory.CreateDirectory(QuaraRenConfig.DIRECTORY);
                }

                //Creamos el Documento Xml
                XmlDocument lDoc = new XmlDocument();

                //Creamos la Raiz del documento
                XmlNode lRoot = XmlHelper.CreateNode(lDoc, "DisplayScale");

                foreach (ScaleConfig lScaleConfig in lstScale)
                {
                    //Creamos Balanza
                    XmlNode lDisplayScale = XmlHelper.CreateNode(lRoot, "DisplayScaleConfig");

                    XmlHelper.CreateAttribute(lDisplayScale, "ScaleNum", lScaleConfig.ScaleNum);
                    XmlHelper.CreateAttribute(lDisplayScale, "Graduation", lScaleConfig.Graduation);
                    XmlHelper.CreateAttribute(lDisplayScale, "PrimaryUnit", lScaleConfig.PrimaryUnit);
                    XmlHelper.CreateAttribute(lDisplayScale, "SecondUnit", lScaleConfig.SecondUnit);
                    // SecondDecimalPos, Convertion and the remaining fields are not part of the
                    // display file; only these six attributes go through it.
                    XmlHelper.CreateAttribute(lDisplayScale, "PrimaryDecimalPos", lScaleConfig.PrimaryDecimalPos);
                    XmlHelper.CreateAttribute(lDisplayScale, "View", lScaleConfig.View);
                }

                // Saved only after every entry is built, so an exception in the loop leaves any
                // previous file untouched.
                lDoc.Save(DISPLAY_SCALE_PATH);
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
