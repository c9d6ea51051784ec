namespace QuasaRa.Samples
{
    /// <summary>
    /// Application host
    /// </summary>
    public partial class App
    {
    }
}
