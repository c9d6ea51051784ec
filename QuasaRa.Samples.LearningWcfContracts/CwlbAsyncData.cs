namespace QuasaRa.Samples.LearningWcfContracts
{
    /// <summary>
    ///     Defines the object that is send with asynchronous calls
    /// </summary>
    public class CwlbAsyncData
    {
        /// <summary>
        ///     Contains the seconds that the test method should take
        /// </summary>
        private int iDuration;

        /// <summary>
        ///     Contains the number of generated random values
        /// </summary>
        private int iLoad;

        /// <summary>
        ///     Contains the minimal value for the random values
        /// </summary>
        private int iMinimalValue;

        /// <summary>
        ///     Contains the maximal value for the random values
        /// </summary>
        private int iMaximalValue;

        /// <summary>
        ///     Contains the generated data of the test method, after and only after the test was completed
        /// </summary>
        private int[] iData;


        /// <summary>
        ///     Gets or sets the seconds that the test method should take
        /// </summary>
        public int Duration
        {
            // The setter accepts any value, including zero or negative seconds; how these are
            // treated is left to the code that runs the test.
            get => iDuration;
            set => iDuration = value;
        }


        /// <summary>
        ///     Gets or sets the number of generated random values
        /// </summary>
        public int Load
        {
            // This count sets how many values are expected in Data once the test completes, e.g. a
            // load of 100 should yield an array of 100 ints.
            get => iLoad;
            set => iLoad = value;
        }


        /// <summary>
        ///     Gets or sets the minimal value for the random values
        /// </summary>
        public int MinimalValue
        {
            // No check ties this to MaximalValue here, so a minimum above the maximum is stored
            // unchanged and must be handled by the generating code.
            get => iMinimalValue;
            set => iMinimalValue = value;
        }


        /// <summary>
        ///     Gets or sets the maximal value for the random values
        /// </summary>
        public int MaximalValue
        {
            get => iMaximalValue;
            set => iMaximalValue = value;
        }


        /// <summary>
        ///     Gets or sets the generated data of the test method, after and only after the test was completed
        /// </summary>
        public int[] Data
        {
            // Data stays null until the test has completed, so callers have to test for null
            // before reading it.
            get => iData;
            set => iData = value;
        }
    }
}
