/*
 * Saves an object to a file and reads one back with DataContractSerializer, taking the type from
 * the object when saving and from the caller when loading. Failures in either direction are caught
 * and logged through the host's debug logger, then reported as false or null instead of being
 * thrown.
 */
using System;
using System.Runtime.Serialization;
using System.IO;
using Newtonsoft.Json;


namespace AppFrameWork
{
    public static class JSONSerializer
    {

        public static bool SerializeData(object serObj, string saveLocation)
        {
            bool retStatus = true;
            try
            {
                // A null object writes nothing and still returns true.
                if (serObj != null)
                {
                    saveLocation = Path.Combine(saveLocation);
                    DataContractSerializer serializerObj = new DataContractSerializer(serObj.GetType());
                    FileMode fileMode = FileMode.Create;
                    // An existing file is truncated to zero length, so a shorter new output leaves
                    // none of the old bytes behind; otherwise a new file is created.
                    if (File.Exists(saveLocation)) fileMode = FileMode.Truncate;
                    using (FileStream stream = File.Open(saveLocation, fileMode))
                    {
                        serializerObj.WriteObject(stream, serObj);
                        stream.Close();
                    }
                }
            }
            catch (Exception saveDataException)
            {
                retStatus = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "SerializerDeserializer : Serialize(): " + saveDataException, DebLogIdentifierHost.NONE);
            }
            return retStatus;

        }


        /// <summary>
        /// tObjTy must match the type that was saved, or ReadObject fails and null is returned.
        /// </summary>
        public static object DeserializeData(string captureFilePath, Type tObjTy)
        {
            // Initializing the reference data structure object.
            object refCollection = null;
            try
            {

                DataContractSerializer serializerObj = new DataContractSerializer(tObjTy);

                object obj;
                using (FileStream stream = File.Open(captureFilePath, FileMode.Open))
                {
                    obj = serializerObj.ReadObject(stream);

                }

                if (obj != null)
                    refCollection = obj;
            }
            catch (Exception deserObjException)
            {
                // Any failure, including a missing file, yields null, so a missing file and
                // unreadable content look the same to the caller.
                refCollection = null;

                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, "SerializerDeserializer : Deserialize(): " + deserObjException, DebLogIdentifierHost.NONE);

            }
            return refCollection;
        }


    }


}
