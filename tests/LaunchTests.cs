using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LaunchTests : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

    public LaunchTests()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
        EngineHost.Reset();
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }

    static DataController Start()
    {
        var data = new GameObject("Data").AddComponent<DataController>();
        EngineHost.Frame();
        return data;
    }

    [Fact]
    public void FirstStartSeedsTheSaveAndARestartKeepsIt()
    {
        DataController data = Start();
        Assert.Equal(data.TruckName, data.Truck_data._data.Select(t => t._name));
        Assert.Equal(Enumerable.Range(1, 11), data.Truck_data._data.Select(t => t._TruckId));
        Assert.Equal(26, data.Result_Data._resultdata.Count(r => !r._iscomplete));
        Assert.Equal(16, data.CareerData._careerdata.Count);
        Assert.Equal(889999999, data.PlayerCoins);
        data.PlayerCoins = 1234;
        data.Save_Data();

        EngineHost.Reset();
        data = Start();
        Assert.Equal(11, data.Truck_data._data.Count);
        Assert.Equal(26, data.Result_Data._resultdata.Count);
        Assert.Equal(1234, data.PlayerCoins);
    }
}
