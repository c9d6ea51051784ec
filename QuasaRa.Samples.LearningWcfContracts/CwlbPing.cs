using System;

namespace QuasaRa.Samples.LearningWcfContracts
{
    /// <summary>
    ///     Defines the object that is send with ping calls
    /// </summary>
    public class CwlbPing
    {
        /// <summary>
        ///     Contains the name of the client
        /// </summary>
        private string strClientName;

        /// <summary>
        ///     Contains the name of the server
        /// </summary>
        private string strServerName;

        /// <summary>
        ///     Contains the load of the object in kilo bytes
        /// </summary>
        private int iLoad;

        /// <summary>
        ///     Contains the generated data of the test method, after and only after the test was completed
        /// </summary>
        private byte[] objData;

        /// <summary>
        ///     Contains the time for which the object was sent by the client
        /// </summary>
        private DateTime objClientSent;

        /// <summary>
        ///     Contains the time for which the object was sent by the server
        /// </summary>
        private DateTime objServerSent;


        /// <summary>
        ///     Gets or sets the name of the client
        /// </summary>
        public string ClientName
        {
            get => strClientName;
            set => strClientName = value;
        }


        /// <summary>
        ///     Gets or sets the name of the server
        /// </summary>
        public string ServerName
        {
            get => strServerName;
            set => strServerName = value;
        }


        /// <summary>
        ///     Gets or sets the load of the object in kilo bytes
        /// </summary>
        public int Load
        {
            // Load is given in kilobytes while Data holds bytes, so a load of 4 corresponds to
            // roughly 4096 bytes of payload.
            get => iLoad;
            set => iLoad = value;
        }


        /// <summary>
        ///     Gets or sets the generated data of the test method, after and only after the test was completed
        /// </summary>
        public byte[] Data
        {
            // Data is null until it is filled in, and its length, not Load, sets the actual
            // message size sent over the wire.
            get => objData;
            set => objData = value;
        }


        /// <summary>
        ///     Gets or sets the time for which the object was sent by the client
        /// </summary>
        public DateTime ClientSent
        {
            // ServerSent minus ClientSent is only meaningful if both machines' clocks agree,
            // because the two values are read on different hosts.
            get => objClientSent;
            set => objClientSent = value;
        }


        /// <summary>
        ///     Gets or sets the time for which the object was sent by the server
        /// </summary>
        public DateTime ServerSent
        {
            get => objServerSent;
            set => objServerSent = value;
        }
    }
}
