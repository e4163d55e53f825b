// What the test classes share: the device started as a user starts it, remote config as the console
// serves it, the server's answers and its data file.
using System;
using System.IO;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

public static class TestDevice
{
    static readonly HttpClient http = new HttpClient();

    /// <summary>A fresh device with the update dialog of the start closed.</summary>
    public static Device Start(string data = null)
    {
        var device = new Device(data);
        device.Run("tap Cancel");
        return device;
    }

    /// <summary>A remote-config value as the app gets it: served by the console, then a config push makes the app fetch and activate.</summary>
    public static void Config(Device device, string key, string value)
    {
        device.Run("config " + key + "=" + value);
        Assert.Contains("toast: Configuration Updated", device.Run("push /topics/config update=true"));
    }

    /// <summary>The server's answer to GET /api/v2/path.</summary>
    public static JObject Get(Device device, string path) =>
        JObject.Parse(http.GetAsync(device.Server.BaseUrl + "/api/v2/" + path).Result.Content.ReadAsStringAsync().Result);

    /// <summary>The server's data.json.</summary>
    public static JObject ServerData() => JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));

    /// <summary>The server's data.json with a change, in a file of its own.</summary>
    public static string Data(string name, Action<JObject> change)
    {
        var data = ServerData();
        change(data);
        var path = Path.Combine(Path.GetTempPath(), "pelmetia-" + name + ".json");
        File.WriteAllText(path, data.ToString());
        return path;
    }
}
