using System;
using System.IO;

namespace AppFrameWork
{
    /// <summary>
    /// Static file helpers; failures are logged through the host debug logger and reported by the
    /// return value instead of thrown.
    /// </summary>
    public static class BinarySerializer 
    {
        /// <summary>
        /// Creates an empty file at the given location when an object is given.
        /// An existing file is deleted and created anew.
        /// </summary>
        /// <param name="serObj"></param>
        /// <param name="saveLocation"></param>
        /// <returns>returns True if successful else returns False.</returns>
        public static bool SerializeData(object serObj, string saveLocation)
        {
            bool retValue = true;
            try
            {
                // A null object writes nothing, leaves any existing file in place and still
                // returns true.
                if (null != serObj)
                {
                    if (File.Exists(saveLocation))
                        File.Delete(saveLocation);

                    var creatingStream = File.Create(saveLocation);
                    // Closing at once releases the handle so the empty file can be opened again.
                    creatingStream.Close();
                }
            }
            catch (Exception e)
            {
                retValue = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG,
                    "SerializerDeserializer : Serialize(): " + e, DebLogIdentifierHost.NONE);
            }
            return retValue;
        } 

        /// <summary>
        /// Opens and closes the given file if it exists. No object is read,
        /// so the result is null.
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="type"> The type that needs to be cast upon. </param>
        /// <returns></returns>
        public static object DeserializeData(string filepath, Type type)
        {
            object readObj = null;
            try
            {
                FileStream inputStream;
               object jsonData=null;
                if (File.Exists(filepath))
                {
                    // The file is only opened to prove it is readable; a failure is logged and
                    // gives null.
                    inputStream = File.OpenRead(filepath);                    
                    inputStream.Close();
                }

                if (null != jsonData)
                    readObj = jsonData;
            }
            catch (Exception e)
            {
                readObj = null;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG,
                    "SerializerDeserializer : Deserialize(): " + e, DebLogIdentifierHost.NONE);
            }
            return readObj;
        }
    }
}
