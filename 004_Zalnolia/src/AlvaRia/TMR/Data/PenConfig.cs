/*
 * Holds one pen's feeding settings: name, target and actual cow counts, amount fed, ration id and
 * a modifiable flag. Parse fills them from the child elements of an XML node and then sets the
 * actual count to the target count. Write appends the name, both counts and the amount fed as
 * child elements of a given node.
 */
using System.Xml;
using Zalnolia.quaraRen.Util;

namespace AlvaRia.TMR.Data
{
  public class PenConfig
  {
    public PenConfig() { }
    public PenConfig(string name, int animalCount, float amountFed)
    {
      m_sName = name;
      m_nAnimalCount = animalCount;
      m_fAmountFed = amountFed;
    }
    //Name of the pen
    public string Name
    {
      get { return m_sName; }
      set { m_sName = value; }
    }
    // number of animals assigned to the pen
    public int NumberOfAnimals
    {
      get { return m_nAnimalCount; }
      set { m_nAnimalCount = value; }
    }

    // the total ammount to be fed in the batch.
    public float AmountFed
    {
      get { return m_fAmountFed; }
      set { m_fAmountFed = value; }
    }

    // the actual number of cows that are in the pen.
    public int ActualCows
    {
      get { return m_nActualCows; }
      set { m_nActualCows = value; }
    }

    public string RationId
    {
      get { return m_sRationId; }
      set { m_sRationId = value; }
    }

    public bool Modifiable
    {
      get { return m_bModifiable; }
      set { m_bModifiable = value; }
    }

    /// <summary>
    /// Returns only the name, so anything that shows the object as text shows the pen name, which
    /// may be null.
    /// </summary>
    public override string ToString()
    {
      return m_sName;
    }

    public void SetDefaulActualCows()
    {
      m_nActualCows = m_nAnimalCount;
    }

    /// <summary>
    /// Matches each child element by exact, case-sensitive name and skips all others. A missing
    /// element leaves its property unchanged, and non-numeric text makes float.Parse or int.Parse
    /// throw.
    /// </summary>
    public void Parse(XmlNode node)
    {
      foreach (XmlNode member in node.ChildNodes)
      {
        if (member.Name == "PenAmountFed")
        {
          AmountFed = float.Parse(member.InnerText);
        }
        else if (member.Name == "PenNumberCows")
        {
          NumberOfAnimals = int.Parse(member.InnerText);
          Modifiable = XmlHelper.ReadAttribute(member, "modifiable", false);
        }
        else if (member.Name == "PenName")
        {
          Name = member.InnerText;
        }
        else if(member.Name == "RationID")
        {
          RationId = member.InnerText;
        }
      }
      // Runs after the loop, so ActualCows ends equal to NumberOfAnimals and any earlier value is
      // discarded; for example, PenNumberCows 40 gives ActualCows 40.
      SetDefaulActualCows();
    }

    public void Write(XmlNode node)
    {
      XmlHelper.CreateNode(node, "PenName", Name);
      XmlHelper.CreateNode(node, "TargetNumberCows", NumberOfAnimals);
      XmlHelper.CreateNode(node, "ActualNumberCows", ActualCows);
      XmlHelper.CreateNode(node, "AmountFed", AmountFed);
    }

    string m_sRationId;
    string m_sName;
    int m_nAnimalCount;
    float m_fAmountFed;
    bool m_bModifiable;
    int m_nActualCows;
  }
}
