/*
 * Loads rations, pens and feeder names from one XML file and computes feed quantities from them.
 * Load clears the lists, then walks the root's children in document order. Each Ration is parsed
 * and stored, each Pen is attached to an already-loaded ration whose Id matches its RationId, and
 * each Feeder adds its FeederName children. Because a pen is matched when it is read, a Pen placed
 * before its Ration is dropped. The calculation methods chain together: pen amount, ration total,
 * per-ingredient share and finally each pen's share of a load's loaded total.
 */
using System.Collections.Generic;
using AlvaRia.TMR.Data;
using System.Xml;
using System.IO;

namespace AlvaRia.TMR.Manager 
{
    /// <summary>
    /// Read rations and feeders from xml file
    /// </summary>
    public class RationManager
    {
        public List<RationConfig> Rations
        {
            get { return this.m_lstRations; }
        }

        public List<string> Feeders
        {
            get { return this.m_lstFeeders; }
        }

        public void SetFeeder(string feeder)
        {
            m_sSelFeeder = feeder;
        }

        /// <summary>
        /// With no feeder selected, this picks the first feeder and keeps it; if the feeder list is
        /// empty, Feeders[0] throws ArgumentOutOfRangeException.
        /// </summary>
        public string CurrentFeeder 
        {
            get 
            {
                if (m_sSelFeeder == string.Empty)
                {
                    m_sSelFeeder = this.Feeders[0];
                }

                return this.m_sSelFeeder; 
            }
        }

        public void AddRation(RationConfig ration)
        {
            this.m_lstRations.Add(ration);
        }

        public void AddFeeder(string feeder)
        {
            this.m_lstFeeders.Add(feeder);
        }

        /// <summary>
        /// find ration by its id
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>ration config</returns>
        public RationConfig FindRation(string id)
        {
            // Linear scan that returns the first match, so with duplicate ids the earlier ration
            // wins; null when none matches.
            foreach (RationConfig i in this.m_lstRations)
            {
                if (i.Id == id)
                {
                    return i;
                }
            }

            return null;
        }

        public bool Load(string path)
        {
            try
            {
                // Check to see if the file exists.
                if (!File.Exists(path))
                {
                    return false;
                }

                // From here on, an exception leaves the lists partly filled while Load returns
                // false.
                this.m_lstRations.Clear();
                this.m_lstFeeders.Clear();

                XmlDocument doc = new XmlDocument();
                doc.Load(path);

                XmlElement root = doc.DocumentElement;

                foreach (XmlNode nodeChild in root.ChildNodes)
                {
                    if (nodeChild.Name == "Ration")
                    {
                        RationConfig ration = new RationConfig();
                        // Parse's result is not checked, so a ration that fails to parse is still
                        // added with whatever fields it set.
                        ration.Parse(nodeChild);

                        this.AddRation(ration);
                    }
                    else if (nodeChild.Name == "Pen")
                    {
                        PenConfig pen = new PenConfig();
                        pen.Parse(nodeChild);

                        // Only rations that appeared earlier in the file can be found at this
                        // point.
                        RationConfig ration =
                            this.FindRation(pen.RationId);
                        if (ration != null)
                            ration.AddPen(pen);
                    }
                    else if (nodeChild.Name == "Feeder")
                    {
                        ParseFeeders(nodeChild);
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Load()
        {
            string path = AppManager.DataFolder + RationConfig.FileName;
            return this.Load(path);
        }

        private void ParseFeeders(XmlNode nodeParent)
        {
            foreach (XmlNode node in nodeParent.ChildNodes)
            {
                if (node.Name == "FeederName")
                {
                    AddFeeder(node.InnerText);
                }
            }
        }

        /// <summary>
        /// A null ration gives 0; otherwise this sums CalPenAmountFed over the attached pens.
        /// </summary>
        public float CalRationAmountFed(RationConfig ration)
        {
            if (ration == null)
            {
                return 0f;
            }

            float fSum = 0f; 
            foreach (PenConfig pen in ration.Pens)
            {
                fSum += this.CalPenAmountFed(pen);
            }

            return fSum;
        }

        public float CalPenAmountFed(PenConfig pen)
        {
            if (pen == null)
            {
                return 0f;
            }

            // Example: a pen with 10 cows and an amount fed of 20 gives 200.
            return (pen.ActualCows * pen.AmountFed);
        }

        public int CountCows(RationConfig ration)
        {
            if (ration == null)
            {
                return 0;
            }

            int nTotalCows = 0;
            foreach (PenConfig pen in ration.Pens)
            {
                nTotalCows += pen.ActualCows;
            }

            return nTotalCows;
        }

        /// <summary>
        /// Sums the recipe amounts, which later act only as proportions; ration must not be null.
        /// </summary>
        public float SumIngredients(RationConfig ration)
        {
            float fIngredients = 0f;
            foreach (IngredientConfig ingre in ration.Ingredients)
            {
                fIngredients += ingre.Amount;
            }

            return fIngredients;
        }

        /// <summary>
        /// Example: pens totalling 800, ingredients 60 and 40 (sum 100), TimeFed 2: the 60
        /// ingredient gets 800/100*60/2 = 240. This is float division, so a zero ingredient sum
        /// gives infinity or NaN rather than an exception.
        /// </summary>
        public float CalIngredientAmount(RationConfig ration, IngredientConfig ingre)
        {
            int nTimeFed = ration.TimeFed;

            if (ration.TimeFed == 0)
            {
                return 0f;
            }

            float fAmountFed = CalRationAmountFed(ration);
            float fTotalIngredients = SumIngredients(ration);
            return fAmountFed / fTotalIngredients * ingre.Amount / nTimeFed; 
        }

        /// <summary>
        /// When the ingredient sum is non-zero, this equals the ration total divided by TimeFed
        /// (400 in the example above).
        /// </summary>
        public float CalActualIngredients(RationConfig ration)
        {
            float fActualIngredient = 0f;
            foreach (IngredientConfig ingre in ration.Ingredients)
            {
                fActualIngredient += CalIngredientAmount(ration, ingre);
            }

            return fActualIngredient;
        }

        public float CalLoadedAmount(LoadInfo load)
        {
            float fLoaded = 0f;
            foreach (LoadInfo.IngredientInfo ingre in load.LoadIngredients)
            {
                fLoaded += ingre.LoadAmount;
            }

            return fLoaded;
        }

        /// <summary>
        /// Reduces to the pen's share of the ration total times the loaded amount. Example: pen 200
        /// of ration 800, TimeFed 2, loaded 380: 200/2/400*380 = 95.
        /// </summary>
        public float CalPenAmount(RationConfig ration, PenConfig pen, LoadInfo load)
        {
            int nTimeFed = ration.TimeFed;

            if (ration.TimeFed == 0)
            {
                return 0f;
            }

            float fPenAmount = CalPenAmountFed(pen);
            float fActualIngredients = CalActualIngredients(ration);
            return fPenAmount / nTimeFed / fActualIngredients * CalLoadedAmount(load);
        }

        /// <summary>
        /// Starts as a defaulted AlvaRiaConfig; the manager never calls Load on it.
        /// </summary>
        public AlvaRiaConfig DairyConfig
        {
            get { return this.m_DairyConfig; }
            set { this.m_DairyConfig = value; }
        }
        

        private List<RationConfig> m_lstRations = new List<RationConfig>();
        private List<string> m_lstFeeders = new List<string>();
        /// <summary>
        /// An empty string means no selection, which makes CurrentFeeder pick the first feeder.
        /// </summary>
        private string m_sSelFeeder = string.Empty;

        private AlvaRiaConfig m_DairyConfig = new AlvaRiaConfig();
    }
}
