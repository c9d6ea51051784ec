namespace QuasaRa.Samples.LearningWcfClient
{
    /// <summary>
    /// Application host
    /// </summary>
    public partial class App
    {
    }
}
