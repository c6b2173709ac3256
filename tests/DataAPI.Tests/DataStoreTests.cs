using AppFrameWork;
using PelvoTec;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // one shared FWAppObj.FWHost

namespace DataAPI.Tests;

public class DataStoreTests
{
    const int Channel = 1;
    /// <summary>
    /// 30000 samples span 30000 * 4000 = 120,000,000 ticks, i.e. 1.2 s. Times in seconds are ticks
    /// * 1e-8.
    /// </summary>
    const long Start = 1000, Interval = 4000; // 10 ns ticks: 40 us per sample
    static readonly string Root = Path.Combine(Path.GetTempPath(), "DataAPI.Tests");

    public DataStoreTests()
    {
        // xUnit builds a new instance for every test, so the host is made only once and shared by
        // all of them.
        if (FWAppObj.FWHost == null)
            new Host(Root);
        // Reset before each test, because OldTraceVersionIsNotLoaded sets a version that would
        // otherwise carry into the next save.
        FWAppObj.FWHost.TraceMetaDat = new TraceFileMetaData(); // a loaded trace leaves its metadata in the host
    }

    // a triangle wave 100..3100 with a single spike, fed in three chunks as the sniffer does
    static List<ushort> Samples()
    {
        // i % 6000 - 3000 runs -3000..2999, so the wave is 3100 at i = 0 and 100 at i = 3000, with
        // a period of 6000 samples.
        var s = Enumerable.Range(0, 30000).Select(i => (ushort)(100 + Math.Abs(i % 6000 - 3000))).ToList();
        // 4000 is above the wave's 3100 peak, so it is the single maximum. Index 17777 sits inside
        // the second chunk, away from the chunk edges.
        s[17777] = 4000;
        return s;
    }

    static DataStore Store(List<ushort> samples)
    {
        var store = new DataStore { TestApp = true };
        for (int c = 0; c < 3; c++)
            store.AddRawData(Channel, samples.GetRange(c * 10000, 10000), Start + c * 10000 * Interval, Interval);
        return store;
    }

    static string CcLineFile(string name) => FWAppObj.FWHost.AppDataFolder + "SignalFiles\\" + name; // as 010 writes them

    [Fact] // store, thin for display, save a .grltrace, load it back with equal content
    public void StoreThinSaveLoad()
    {
        var samples = Samples();
        DataStore store = Store(samples);
        Func<ushort, double> volts = v => FWAppObj.FWHost.RTDataManager.Decode12BitADCValue(Channel, v, true);

        Assert.Equal(Start * 1e-8, store.MinTime, 12);
        // MaxTime is one interval past the last sample at index 29999: (1000 + 120,000,000) * 1e-8
        // = 1.20001 s.
        Assert.Equal((Start + 30000 * Interval) * 1e-8, store.MaxTime, 12);
        var series = store.GetDisplaySeries(Channel, store.MinTime, store.MaxTime, 1000);
        Assert.InRange(series.Count, 500, 2000);
        Assert.Equal(volts(4000), series.Max(p => p.Value), 9); // min/max thinning keeps the spike
        Assert.Equal(volts(100), series.Min(p => p.Value), 9);
        var display = store.GetDisplayPoints(Channel).DisplayDataChunk.ToList();
        Assert.NotEmpty(display);
        double[] times = new[] { 0, 1234, 17777, 29999 }.Select(i => (Start + i * Interval) * 1e-8).ToArray();
        var values = times.Select(t => store.GetValueAtTimeForChannel(Channel, t)).ToList();
        Assert.Equal(volts(4000), values[2], 9);

        byte[] mdata = { 1, 2, 3, 4 }, pktdata = { 9, 8, 7 };
        File.WriteAllBytes(CcLineFile("mdata.gdat"), mdata);
        File.WriteAllBytes(CcLineFile("pktdata.gpkt"), pktdata);
        string folder = Path.Combine(Root, "Saved");
        Assert.True(store.SaveTrace(folder, "capture"));
        string trace = Path.Combine(folder, "capture.grltrace");
        Assert.True(File.Exists(trace));
        // Saving moves the CC-line files into the trace, and loading puts them back, as checked
        // below.
        Assert.False(File.Exists(CcLineFile("mdata.gdat")));

        FWAppObj.FWHost.TraceMetaDat = new TraceFileMetaData(); // loaded as in a new session
        var loaded = new DataStore();
        Assert.True(loaded.LoadTrace(trace, out string err, out bool isCcLineBin), err);
        Assert.Equal("SUCCESS", err);
        Assert.False(isCcLineBin);
        Assert.Equal(new List<int> { Channel }, loaded.GetChannelData);
        Assert.Equal(store.MinTime, loaded.MinTime, 12);
        Assert.Equal(times.Select(t => loaded.GetValueAtTimeForChannel(Channel, t)), values);
        Assert.Equal(display, loaded.GetDisplayPoints(Channel).DisplayDataChunk);
        Assert.Equal(mdata, File.ReadAllBytes(CcLineFile("mdata.gdat")));
        Assert.Equal(pktdata, File.ReadAllBytes(CcLineFile("pktdata.gpkt")));
    }

    [Fact] // the display buffers the save empties take the next chunk and show it
    public void SaveThenAddMoreData_DisplayShowsTheNewChunk()
    {
        DataStore store = Store(Samples());
        // These files are written before every save because the save takes them out of
        // SignalFiles.
        File.WriteAllBytes(CcLineFile("mdata.gdat"), new byte[1]);
        File.WriteAllBytes(CcLineFile("pktdata.gpkt"), new byte[1]);
        Assert.True(store.SaveTrace(Path.Combine(Root, "Continued"), "continued"));

        // Starts one interval after the last saved sample, on the same time line.
        store.AddRawData(Channel, Enumerable.Repeat((ushort)2500, 10000).ToList(), Start + 30000 * Interval, Interval);

        var display = store.GetDisplayPoints(Channel).DisplayDataChunk;
        var fresh = new DataStore { TestApp = true };
        // A constant chunk gives every display point the same value, so the fresh store's first
        // point must equal the continued store's last.
        fresh.AddRawData(Channel, Enumerable.Repeat((ushort)2500, 10000).ToList(), Start, Interval);
        Assert.NotEmpty(display);
        Assert.Equal(fresh.GetDisplayPoints(Channel).DisplayDataChunk[0], display.Last());
        fresh.ClearFileStreamer(); // its ch_1.bin is closed now, not by a finalizer in the middle of the next test
    }

    [Fact] // a trace written by an older trace-file version is refused (PlotHelper.BRIVATRATraceFileVersion gate)
    public void OldTraceVersionIsNotLoaded()
    {
        DataStore store = Store(Samples());
        File.WriteAllBytes(CcLineFile("mdata.gdat"), new byte[1]);
        File.WriteAllBytes(CcLineFile("pktdata.gpkt"), new byte[1]);
        FWAppObj.FWHost.TraceMetaDat = new TraceFileMetaData();
        FWAppObj.FWHost.TraceMetaDat.AddMetaData(MetaDataTyp.TraceFileVersion, 1u);
        string folder = Path.Combine(Root, "Old");
        Assert.True(store.SaveTrace(folder, "old"));

        var loaded = new DataStore();
        // The return value is not checked. Refusal shows as no channels and as a message on the
        // host.
        loaded.LoadTrace(Path.Combine(folder, "old.grltrace"), out _, out _);
        Assert.Empty(loaded.GetChannelData);
        Assert.Contains("could not be loaded", FWAppObj.FWHost.UIMessage.Message);
    }

    [Fact]
    public void NotATraceFileIsRefused()
    {
        Assert.False(new DataStore().LoadTrace(Path.Combine(Root, "x.zip"), out string err, out _));
        Assert.Equal("Not a valid file", err);
    }
}
