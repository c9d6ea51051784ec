/*
 * Moves document contents in and out of the shared upload folder as streams. A download opens the
 * named file read-only and hands the open stream to WCF to send. An upload copies the incoming
 * stream into a new file named by a fresh GUID and returns that GUID. The client then passes the
 * GUID as the header Id to CwlbDocumentManager.RegisterDocument, which gives the file its real
 * name. Download names pass the same containment check as in the manager.
 */
using System;
using System.IO;
using System.ServiceModel;
using QuasaRa.Samples.LearningWcfContracts;
namespace QuasaRa.Samples.LearningWcfService
{
    public class CwlbDocumentStream : IwlbDocumentStream
    {
        #region IwlbDocumentStream Member

        /// <summary>
        /// Laden eines Dokuments
        /// </summary>
        /// <param name="strName">Name des Downloaddokuments</param>
        /// <returns>Stream des Dokuments</returns>
        public Stream DownloadDocument(string strName)
        {
            FileStream objStreamFile = null;
            // Checked before the existence test, so names outside the folder fault as invalid
            // rather than as not found.
            string strPath = ResolveUploadPath(strName);

            if (File.Exists(strPath))
            {
                try
                {
                    // FileShare.Read allows several downloads of one file at once; the stream is
                    // returned open and not closed here.
                    objStreamFile = new FileStream(strPath, FileMode.Open,
                        FileAccess.Read, FileShare.Read);
                }
                catch (Exception e)
                {
                    if (objStreamFile != null) objStreamFile.Close();
                    throw new FaultException(e.Message);
                }
            }
            else
            {
                throw new FaultException("Die angeforderte Datei konnte nicht gefunden werden.");
            }

            return objStreamFile;
        }

        /// <summary>
        /// Upload eines Dokuments
        /// </summary>
        /// <param name="streamDocument">Stream des Dokuments</param>
        /// <returns>Generierte TempID des Dokuments</returns>
        public string UploadDocument(Stream streamDocument)
        {                       
            // The server chooses the name, so parallel uploads cannot collide and the client
            // cannot pick the path.
            string itemName = Guid.NewGuid().ToString();

            CwlbDocumentManager.CheckUploadFolder();
            // No path check is needed because the name is the GUID created above.
            using (FileStream outstream = new FileStream(Path.Combine(CwlbDocumentManager.UPLOAD, itemName),
                FileMode.OpenOrCreate, FileAccess.Write))
            {
                const int bufferSize = 81920;
                var buffer = new byte[bufferSize];
                int read;

                // Read returns 0 only at end of stream, and short reads write only the bytes
                // received; for example, 100000 bytes arrive as 81920 and then 18080.
                while ((read = streamDocument.Read(buffer, 0, bufferSize)) > 0)
                {
                    outstream.Write(buffer, 0, read);
                }

                streamDocument.Close();
            }

            // This is the temporary Id RegisterDocument expects.
            return itemName;
        }

        #endregion

        /// <summary>
        /// Rejects any name that resolves outside the upload folder, matched case-insensitively.
        /// </summary>
        private static string ResolveUploadPath(string strName)
        {
            string strBase = Path.GetFullPath(CwlbDocumentManager.UPLOAD);
            string strPath = Path.GetFullPath(Path.Combine(strBase, strName));
            if (!strPath.StartsWith(strBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new FaultException("Ungültiger Dokumentname.");
            }
            return strPath;
        }
    }
}
