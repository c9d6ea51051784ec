/*
 * Holds a document's identifier, name and size; the document manager and callback contracts pass
 * it as the document header.
 */
namespace QuasaRa.Samples.LearningWcfContracts
{
  public class CwlbDocumentHeader
  {
    private string m_sId;
    private string m_sName;
    private long m_lSize;

    public string Id
    {
      get { return m_sId; }
      set { m_sId = value; }
    }

    public string Name
    {
      get { return m_sName; }
      set { m_sName = value; }
    }

    public long Size
    {
      get { return m_lSize; }
      set { m_lSize = value; }
    }
  }
}
