/*
 * Extension methods on a string queue that buffer log lines. EnqueueLog adds a line,
 * WriteLogToFile drains every queued line into a file, and ResetLogFile deletes the named file
 * without touching the queue. Each of them returns false.
 */
using System.Collections.Concurrent;

namespace DPAuxDecoder
{
    public static class Extensions
    {
        public static bool WriteLogToFile(this ConcurrentQueue<string> logData, string fileName)
        {
            // Passing true opens the file in append mode, so earlier contents are kept, and a
            // missing file is created.
            StreamWriter file = new StreamWriter(fileName, true);
            while (true)
            {
                // TryDequeue returns false once the queue is empty, which ends the drain.
                if (logData.TryDequeue(out string data) == false)
                {
                    break;
                }
                file.WriteLine(data);
            }
            file.Close();
            return false;
        }

        public static bool EnqueueLog(this ConcurrentQueue<string> logData, string data)
        {
            logData.Enqueue(data);
            return false;
        }

        public static bool ResetLogFile(this ConcurrentQueue<string> logData, string fileName)
        {
            File.Delete(fileName);
            return false;
        }

    }
}
