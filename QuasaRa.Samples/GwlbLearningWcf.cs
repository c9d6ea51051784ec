/*
 * Exposes the demo service name as one shared compile-time constant.
 */
namespace QuasaRa.Samples {
    public static class GwlbLearningWcf {
        public const string WcfDemoServiceName = "LearningWcf";
    }
}
