/*
 * Bundles a list of papers into one object and stores it in a file or loads it back with
 * BinaryFormatter. Save creates or overwrites the file and lets any error propagate. From opens
 * the file read-only and returns null on any failure. Both methods close the stream in their
 * finally blocks.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace FensaRa
{
    [Serializable]
    public class PprPkg
    {
        /// <summary>
        /// BinaryFormatter requires every object reachable from this list to be serializable for
        /// Save to succeed.
        /// </summary>
        public List<Ppr> papers = new List<Ppr>();
        public static void Save(string path, PprPkg obj)
        {
            System.Runtime.Serialization.IFormatter obFormatter = new BinaryFormatter();
            System.IO.Stream fptr = null;
            try
            {
                // FileMode.Create truncates an existing file, and FileShare.None keeps other
                // openers out while writing.
                fptr = new System.IO.FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
                if (fptr == null)
                    return;
                obFormatter.Serialize(fptr, obj);
                fptr.Close();
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                if (fptr != null)
                    fptr.Close();
            }
        }
        public static PprPkg From(string path)
        {
            System.IO.Stream fptr = null;
            try
            {
                System.Runtime.Serialization.IFormatter obFormatter =new BinaryFormatter();
                fptr = new System.IO.FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                // If the file holds another type, the cast throws and the catch below turns that
                // into null.
                PprPkg obj = (PprPkg)obFormatter.Deserialize(fptr);
                return obj;
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                if (fptr != null)
                    fptr.Close();
            }
        }
    }
}
