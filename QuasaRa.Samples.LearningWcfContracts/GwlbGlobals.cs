namespace QuasaRa.Samples.LearningWcfContracts
{
    /// <summary>
    ///     Contains constant values used in all applications
    /// </summary>
    public static class GwlbGlobals
    {
        /// <summary>
        ///     Contains the WCF namespace being used on contracts
        /// </summary>
        public const string WcfNamespace = "http://QuasaRa.example/LearningWcf";
    }
}
