/*
 * Loads register metadata from a JSON array file and gives each main field and each nested
 * subfield a cleaned name usable as an identifier. The constructor runs the whole load:
 * ReadJsonData deserializes the file, then TraverseToCleanAndManipFields and the recursive
 * subfield pass write cleaned names into MainFieldManip and SubFldNameManip in place. When
 * IsLogEnumFields is true, the cleaned names are also collected and LogEnumFieldNames writes them
 * out as two enum blocks. Each stage catches its own exceptions and reports them to the framework
 * debug logger, so a failure yields a partial or empty list rather than an exception.
 */
using AppFrameWork;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace HDMIProtocolDecode
{
    public class JsonDataMapper
    {
        private string strMetaDataJsonFilePath = "";
        private List<RegisterMetadata> m_MetaData = null;
        public List<RegisterMetadata> MetaData { get => m_MetaData; set => m_MetaData = value; }

        //for removing extra/special characters from the main and subfield names.
        private readonly string RegexPattern;
        /// <summary>
        /// Collects cleaned subfield names from every nesting level; as a set it drops repeated
        /// names, while MainFields keeps each main name in file order, duplicates included.
        /// </summary>
        private readonly HashSet<string> SubFields;
        private readonly List<string> MainFields;

        //logging the enums in text file for documentation purpose, (we can set from outside of this class)
        public bool IsLogEnumFields = false;
        /// <summary>
        /// Relative path, so it resolves against the working directory; if the folder is absent,
        /// the writer throws and the catch in LogEnumFieldNames logs it.
        /// </summary>
        public string EnumLogPath = $"AppData{FilePathConfig.separator}EnumFile.txt";
        public JsonDataMapper(string filepath)
        {
            RegexPattern = "[^A-Za-z0-9]";
            SubFields = new HashSet<string>();
            MainFields = new List<string>();

            strMetaDataJsonFilePath = filepath;
            m_MetaData = new List<RegisterMetadata>();
            // This runs while IsLogEnumFields still holds its default false, so enum logging
            // happens only if a caller sets the flag and then calls GetMetaDataDetails again,
            // which also appends to MainFields again.
            m_MetaData = GetMetaDataDetails(strMetaDataJsonFilePath);
        }
        public List<RegisterMetadata> GetMetaDataDetails(string JsonFilePath)
        {
            List<RegisterMetadata> metadata = new();

            try
            {
                metadata = ReadJsonData(JsonFilePath);
                metadata = TraverseToCleanAndManipFields(metadata); //field name manipulation

                if (IsLogEnumFields) //logging the manipulated names
                    LogEnumFieldNames(EnumLogPath);

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.FDBG, $"GetMetaDataDetails()-->", ex);
            }

            return metadata;
        }

        public List<RegisterMetadata> ReadJsonData(string Filename)
        {
            List<RegisterMetadata> metadata = new();
            try
            {
                if (File.Exists(Filename))
                {
                    using (StreamReader r = File.OpenText(Filename))
                    {
                        string jsonContent = r.ReadToEnd();
                        // JArray.Parse throws if the root is not a JSON array; the catch then
                        // returns the empty list, the same result as a missing file.
                        JArray jsonData = JArray.Parse(jsonContent);
                        if (jsonData != null)
                        {
                            metadata = jsonData.ToObject<List<RegisterMetadata>>();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.FDBG, $"Ërror: Reading the Json File ReadJsonData()", ex);
            }

            return metadata;
        }

        public string CleanMetadataField(string fieldname)
        {
            try
            {
                fieldname = Regex.Replace(fieldname, RegexPattern, "");         //remove any special characters
                // Example: "1.2 V Rail" becomes "12VRail" after the first replace, then "_2VRail",
                // since only the single leading digit is swapped. A null name makes Regex.Replace
                // throw; the catch logs it and returns null.
                fieldname = Regex.Replace(fieldname, @"^[0-9]", "_");           //replaces the front integer
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.FDBG, $"Error : when removing special characters/checking first index of" + fieldname, ex);
            }

            return fieldname;
        }
        public List<RegisterMetadata> TraverseToCleanAndManipFields(List<RegisterMetadata> ele)
        {
            try
            {
                for (int j = 0; j < ele.Count; j++)
                {
                    string namemanip = CleanMetadataField(ele[j].FieldName);
                    ele[j].MainFieldManip = namemanip;
                    if (IsLogEnumFields)
                        MainFields.Add(namemanip);   //stores in a list for further usage/enums

                    // A SubFields list set to null by the JSON throws here; the catch ends the
                    // loop, so later entries keep empty cleaned names.
                    if (ele[j].SubFields.Count != 0)
                    {
                        ele[j].SubFields = TraverseToCleanAndManipSubFields(ele[j].SubFields);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.FDBG, $"Error: TraverseToCleanAndManipFields() ", ex);
            }

            return ele;
        }
        public List<SubField> TraverseToCleanAndManipSubFields(List<SubField> sublist)
        {
            try
            {
                for (int k = 0; k < sublist.Count; k++)
                {
                    sublist[k].SubFldNameManip = CleanMetadataField(sublist[k].SubFieldName);
                    if (IsLogEnumFields)
                        SubFields.Add(sublist[k].SubFldNameManip); //stores in a list for further usage (specially for Enums.)

                    if (sublist[k].SubFields.Count != 0)
                    {
                        // The recursion edits the nested list in place, so its return value is not
                        // needed; depth follows the JSON nesting.
                        TraverseToCleanAndManipSubFields(sublist[k].SubFields);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.FDBG, $"Error: TraverseToCleanAndManipSubFields()-", ex);
            }

            return sublist;
        }
        public void LogEnumFieldNames(string filename)
        {
            try
            {
                // Overwrites any existing file; main names A and B give the lines "enum
                // MainFieldnames", "{", "A,", "B,", "}".
                using (StreamWriter logfile = new StreamWriter(filename))
                {
                    logfile.WriteLine("enum MainFieldnames\n{");
                    foreach (string eachmain in MainFields)
                        logfile.WriteLine(eachmain + ",");
                    logfile.WriteLine("}");

                    logfile.WriteLine("\nenum SubFieldnames\n{");
                    foreach (string eachsub in SubFields)
                        logfile.WriteLine(eachsub + ",");
                    logfile.WriteLine("}");
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.FDBG, $"Error: LogEnumFieldNames() Enums to " + filename, ex);
            }
        }

    }
}
