/*
 * Keeps an in-memory list of rations and a list of feeder names, fills both from an XML file, and
 * computes feed quantities from them. Load clears both lists and then walks the root element's
 * children in document order. Ration elements become RationConfig entries, Pen elements are
 * attached to a ration that is already loaded with the matching id, and Feeder elements add feeder
 * names. The calculations build on each other: each pen's cows times its amount fed sums to the
 * ration's amount fed. That total is split across ingredients by their share and by TimeFed, and
 * CalPenAmount scales a loaded weight by one pen's share.
 */
using System.Collections.Generic;
using AlvaRia.TMR.Data;
using System.Xml;
using System.IO;

namespace AlvaRia.TMR.Manager
{
    public class RationManager
    {
        private List<RationConfig> m_lstRations = new List<RationConfig>();
        private List<string> m_lstFeeders = new List<string>();
        /// <summary>
        /// An empty string means no feeder has been chosen; CurrentFeeder then falls back to the
        /// first feeder. ParseFeeders resets it whenever a file supplies feeder names.
        /// </summary>
        private string m_sSelFeeder = string.Empty;

        private AlvaRiaConfig m_DairyConfig = new AlvaRiaConfig();

        public RationManager()
        {
        }
        /// <summary>
        /// Returns the manager's own list object, so anything a caller adds or removes changes the
        /// manager's state directly.
        /// </summary>
        public List<RationConfig> Rations
        {
            get
            {
                return m_lstRations;
            }
        }
        public List<string> Feeders
        {
            get
            {
                return m_lstFeeders;
            }
        }
        public void SetFeeder(string feeder)
        {
            m_sSelFeeder = feeder;
        }
        /// <summary>
        /// When no feeder is selected, this picks Feeders[0] and stores it as the selection. It
        /// needs at least one feeder, because indexing an empty list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string CurrentFeeder
        {
            get
            {
                if (m_sSelFeeder == string.Empty)
                    m_sSelFeeder = Feeders[0];
                return m_sSelFeeder;
            }
        }

        public void AddRation(RationConfig ration)
        {
            m_lstRations.Add(ration);
        }
        public void AddFeeder(string feeder)
        {
            m_lstFeeders.Add(feeder);
        }
        /// <summary>
        /// Linear search that returns the first ration whose Id matches, or null. With duplicate
        /// ids, only the first one is ever found.
        /// </summary>
        public RationConfig FindRation(string id)
        {
            foreach (RationConfig ration in m_lstRations)
            {
                if (ration.Id == id)
                    return ration;
            }
            return null;
        }
        /// <summary>
        /// Returns false if the file is missing or if anything throws while it is read or parsed.
        /// Because the lists are cleared first, a failure partway through leaves them holding only
        /// what was parsed before the error.
        /// </summary>
        public bool Load(string path)
        {
            try
            {
                if (!File.Exists(path)) return false;

                // Clearing first makes a reload replace the earlier contents instead of appending
                // to them.
                m_lstRations.Clear();
                m_lstFeeders.Clear();

                XmlDocument doc = new XmlDocument();
                doc.Load(path);

                XmlElement root = doc.DocumentElement;

                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name == "Ration")
                    {
                        RationConfig ration = new RationConfig();
                        ration.Parse(node);
                        AddRation(ration);
                    }
                    else if (node.Name == "Pen")
                    {
                        PenConfig pen = new PenConfig();
                        pen.Parse(node);

                        // A pen whose ration id matches no loaded ration is dropped without
                        // notice. This includes a ration that appears later in the file than the
                        // pen.
                        RationConfig ration = FindRation(pen.RationId);
                        if (ration != null)
                        {
                            ration.AddPen(pen);
                        }
                    }
                    else if (node.Name == "Feeder")
                    {
                        ParseFeeders(node);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Loads from the fixed file name that RationConfig supplies.
        /// </summary>
        public bool Load()
        {
            string path = RationConfig.FileName;
            return Load(path);
        }
        /// <summary>
        /// Only FeederName children are read, and any other child elements are skipped.
        /// </summary>
        private void ParseFeeders(XmlNode nodeParent)
        {
            foreach (XmlNode node in nodeParent.ChildNodes)
            {
                if (node.Name == "FeederName")
                {
                    // A file that brings feeders of its own gives up the chosen feeder.
                    m_sSelFeeder = string.Empty;
                    AddFeeder(node.InnerText);
                }
            }
        }
        /// <summary>
        /// Example: pens of 50 cows fed 20 and 30 cows fed 25 give 1000 + 750 = 1750. A null ration
        /// gives 0.
        /// </summary>
        public float CalRationAmountFed(RationConfig ration)
        {
            if (ration == null) return 0;

            float total = 0.0F;

            foreach (PenConfig pen in ration.Pens)
            {
                total += CalPenAmountFed(pen);
            }
            return total;
        }
        public float CalPenAmountFed(PenConfig pen)
        {
            if (pen == null) return 0;

            return pen.ActualCows * pen.AmountFed;
        }
        /// <summary>
        /// Sums ActualCows across the ration's pens, and returns 0 for a null ration.
        /// </summary>
        public int CountCows(RationConfig ration)
        {
            if (ration == null) return 0;

            int total = 0;
            foreach (PenConfig pen in ration.Pens)
            {
                total += pen.ActualCows;
            }
            return total;
        }
        /// <summary>
        /// Unlike its neighbours, this has no null check, so a null ration throws here.
        /// </summary>
        public float SumIngredients(RationConfig ration)
        {
            float total = 0.0F;
            foreach (IngredientConfig ingredient in ration.Ingredients)
            {
                total += ingredient.Amount;
            }
            return total;
        }

        /// <summary>
        /// Example: total fed 1750, an ingredient sum of 100, this ingredient's Amount of 40 and
        /// TimeFed 2 give 1750 / 100 * 40 / 2 = 350. A TimeFed of 0 returns 0 before any division.
        /// An ingredient sum of 0 is not caught, and float division then yields Infinity or NaN.
        /// </summary>
        public float CalIngredientAmount(RationConfig ration, IngredientConfig ingre)
        {
            int time_fed = ration.TimeFed;

            if (ration.TimeFed == 0) return 0;
            // Caculate the required amount of Ingredient for
            // the Ration. 
            float total_fed = CalRationAmountFed(ration);
            float total_Ingredient = SumIngredients(ration);

            return total_fed / total_Ingredient * ingre.Amount / time_fed;
        }
        /// <summary>
        /// The ingredient shares add up to one, so this equals the ration's total fed divided by
        /// TimeFed, up to float rounding. In the example above that is 1750 / 2 = 875.
        /// </summary>
        public float CalActualIngredients(RationConfig ration)
        {
            float total = 0.0F;
            foreach (IngredientConfig ingredient in ration.Ingredients)
            {
                float amountLoader = CalIngredientAmount(ration, ingredient);
                total += amountLoader;
            }
            return total;
        }
        /// <summary>
        /// Adds the UnloadAmount of every pen in the unload record; with no pens it returns 0.
        /// </summary>
        public float CalUnLoadedAmount(UnloadInfo unload)
        {
            float amount = 0;
            foreach (UnloadInfo.PenInfo pen in unload.UnloadPens)
            {
                amount += pen.UnloadAmount;
            }

            return amount;
        }
        /// <summary>
        /// Adds the LoadAmount of every ingredient in the load record; with no ingredients it
        /// returns 0.
        /// </summary>
        public float CalLoadedAmount(LoadInfo load)
        {
            float weight = 0;


            foreach (LoadInfo.IngredientInfo i  in load.LoadIngredients)
            {
                weight += i.LoadAmount;
            }

            return weight;

        }



        /// <summary>
        /// Gives the pen's share of the loaded weight: the pen's amount per feeding divided by the
        /// ration's amount per feeding, times the weight loaded. Example: 1000 / 2 = 500, and 500 /
        /// 875 * 8000 ≈ 4571.4.
        /// </summary>
        public float CalPenAmount(RationConfig ration, PenConfig pen, LoadInfo load)
        {
            int time_fed = ration.TimeFed;

            if (ration.TimeFed == 0) return 0;

            float total_fed = CalPenAmountFed(pen);
            float total_Ingredient = CalActualIngredients(ration);

            return total_fed / time_fed /total_Ingredient * CalLoadedAmount(load);
        }

        public AlvaRiaConfig DairyConfig
        {
            get
            {
                return m_DairyConfig;
            }
            set
            {
                m_DairyConfig = value;
            }
        }
        /// <summary>
        /// The checks run in order and report only the first failure found. A ration with no
        /// ingredients or no pens passes, and on success errors is set to an empty string.
        /// </summary>
        public bool VerifyRation(RationConfig ration, out string errors)
        {
            if (ration == null)
            {
                errors = "Ration is Empty!";
                return false;
            }
            if (ration.TimeFed <= 0)
            {
                errors = "TimeFed must be greater than zero";
                return false;
            }
            foreach (IngredientConfig ingredient in ration.Ingredients)
            {
                if (ingredient.Amount <= 0)
                {
                    errors = "Ingredient, " + ingredient.Name + " Amount must be greater than zero";
                    return false;
                }
            }
            foreach (PenConfig pen in ration.Pens)
            {
                if (pen.ActualCows <= 0)
                {
                    errors = "The number of Cows in " + pen.Name + " must be greater than zero";
                    return false;
                }
                if (pen.AmountFed <= 0)
                {
                    errors = "AmountFed in " + pen.Name + " must be greater than zero";
                    return false;
                }
            }

            errors = "";
            return true;
        }

        /// <summary>
        /// Matches FindRation's lookup, but it returns the ration's own Pens list, or a new empty
        /// list when no ration matches, and never null.
        /// </summary>
        public List<PenConfig> GetPens(string rationId)
        {
            foreach (RationConfig ration in m_lstRations)
            {
                if (ration.Id == rationId)
                {
                    return ration.Pens;
                }
            }
            return new List<PenConfig>() ;
        }
    }
}
