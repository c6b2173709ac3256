/*
 * Holds the file path of one waveform file.
 */
namespace SideBandApp.Models
{
    public class WaveformFile
    {
        public string FilePath;
    }
}
