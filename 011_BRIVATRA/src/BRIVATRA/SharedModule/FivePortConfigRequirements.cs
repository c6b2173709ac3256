/*
 * Collects the inputs for a five-port test run: the test configuration model, the VIF model, and
 * an uploaded VIF file with its name and path. The properties are read-only views. Each Update
 * method replaces the stored reference outright, so the holder shares the caller's objects instead
 * of copying them.
 */
using AppFrameWork;
using AppFrameWork.WebAppModels;
using Microsoft.AspNetCore.Http;

namespace SelvaDex
{
    public class FivePortConfigRequirements
    {
        private FivePortTestingConfigModel TestConfiguration = null;
        private string FilePath = "";
        private string FileName = "";
        private IFormFile VIFFile = null;
        private VIFInfoModelNew VIFMod = null;
        public FivePortTestingConfigModel TestConfig
        {
            get { return TestConfiguration;  }
        }
        public string File_Path
        {
            get { return FilePath; }
        }
        public string File_Name
        {
            get { return FileName; }
        }

        public IFormFile VIF_File
        {
            get { return VIFFile; }
        }

        public VIFInfoModelNew VIF_Mod
        {
            get { return VIFMod; }
        }
        /// <summary>
        /// Both models start as new empty instances, so their getters return non-null before any
        /// update. VIF_File stays null until UpdateVIFFile runs.
        /// </summary>
        public FivePortConfigRequirements()
        {
            FilePath = "";
            FileName = "";
            VIFMod = new VIFInfoModelNew();
            TestConfiguration = new FivePortTestingConfigModel();

        }
        public void UpdateTestConfiguration(FivePortTestingConfigModel TestConfiguration)
        {
            this.TestConfiguration = TestConfiguration;
        }
        public void UpdateVIFModel(VIFInfoModelNew VIFMod)
        {
            this.VIFMod = VIFMod;
        }
        public void UpdateVIFFile(string strName, string strPath,IFormFile file)
        {
            FilePath = strPath;
            FileName = strName;
            VIFFile = file;
        }
    }
}
