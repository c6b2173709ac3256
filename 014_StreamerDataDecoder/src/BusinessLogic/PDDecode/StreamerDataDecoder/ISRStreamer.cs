/// <summary>
/// Contract to test for and to take a given number of bytes.
/// </summary>
public interface ISRStreamer
{
    bool IsBytesAvailable(int numberOfBytes);
    byte[] GetBytes(int numberOfBytes);
}
