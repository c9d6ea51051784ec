/*
 * Keeps documents as files in a relative "Upload" folder and lets clients list, name and delete
 * them. Listing returns each file's name and byte size. RegisterDocument takes a file already
 * written under a temporary name (the header's Id) and renames it to the header's Name. It then
 * notifies the calling client through its duplex callback channel, and RemoveDocument deletes a
 * file and notifies the same way. Both resolve client-supplied names through ResolveUploadPath,
 * and errors reach the client as FaultException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using QuasaRa.Samples.LearningWcfContracts;

namespace QuasaRa.Samples.LearningWcfService
{
    public class CwlbDocumentManager : IwlbDocumentManager
    {
        /// <summary>
        /// Relative, so it resolves against the process's current directory; CwlbDocumentStream
        /// uses the same folder.
        /// </summary>
        internal const string UPLOAD = "Upload";

        #region IwlbDocumentManager Member

        public List<CwlbDocumentHeader> GetDocumentList()
        {
            List<CwlbDocumentHeader> documents = new List<CwlbDocumentHeader>();

            // A missing folder yields an empty list instead of an error.
            if (Directory.Exists(UPLOAD))
            {
                string[] files = Directory.GetFiles(UPLOAD);

                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo objFileInfo = new FileInfo(files[i]);

                    documents.Add(new CwlbDocumentHeader()
                    {
                        Name = objFileInfo.Name,
                        Size = objFileInfo.Length
                    });
                }
            }

            return documents;
        }

        public void RegisterDocument(CwlbDocumentHeader objDocumentHeader)
        {          
            // Resolved outside the try, so an invalid Id faults without deleting anything.
            string strSourceFile = ResolveUploadPath(objDocumentHeader.Id);
            
            try
            {
                string strTargetFile = ResolveUploadPath(objDocumentHeader.Name);
                // File.Move throws if the target already exists, so a duplicate name ends in the
                // catch, which deletes the temporary upload.
                File.Move(strSourceFile, strTargetFile);
                // The client is notified only after the rename succeeded; this needs a duplex call
                // context.
                OperationContext.Current.GetCallbackChannel<IwlbDocumentManagementCallback>()
                        .OnAddedDocument(objDocumentHeader);
            }
            catch (Exception e)
            {
                //Wenn rename fehlschlägt, dann temporäre Datei löschen
                File.Delete(strSourceFile);
                Console.WriteLine(e.Message);
                // Wrapped so the message travels back to the WCF client.
                throw new FaultException(e.Message);
            }
        }

        public void RemoveDocument(CwlbDocumentHeader objDocumentHeader)
        {
            try
            {
                string strTargetFile = ResolveUploadPath(objDocumentHeader.Name);
                // File.Delete does not throw for a missing file, so removing an unknown name still
                // raises the callback.
                File.Delete(strTargetFile);
                OperationContext.Current.GetCallbackChannel<IwlbDocumentManagementCallback>()
                       .OnRemovedDocument(objDocumentHeader);
            }
            catch (Exception e)
            {
                throw new FaultException(e.Message);
            }
        }

        #endregion

        /// <summary>
        /// Called before each upload writes its temporary file.
        /// </summary>
        internal static void CheckUploadFolder()
        {
            if (!Directory.Exists(UPLOAD))
            {
                Directory.CreateDirectory(UPLOAD);
            }
        }

        private static string ResolveUploadPath(string strName)
        {
            string strBase = Path.GetFullPath(UPLOAD);
            string strPath = Path.GetFullPath(Path.Combine(strBase, strName));
            // The separator is appended so that the base folder itself and siblings such as
            // "Upload2" fail the check; "..\x" resolves above Upload and is rejected too.
            if (!strPath.StartsWith(strBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new FaultException("Ungültiger Dokumentname.");
            }
            return strPath;
        }
    }
}
