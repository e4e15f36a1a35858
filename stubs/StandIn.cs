// Stand-in helper: the stand-ins in this folder answer each call with the value stored under the
// method's name in standin.json beside the program. A name that is absent throws.
using System;
using System.IO;
using Newtonsoft.Json.Linq;

internal static class StandIn
{
    private const string FileName = "standin.json";

    internal static JToken Token(string name)
    {
        var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
        var answers = JObject.Parse(File.ReadAllText(path));

        return answers[name] ?? throw new InvalidOperationException($"'{FileName}' holds no answer for '{name}'.");
    }

    internal static T Answer<T>(string name)
    {
        return Token(name).ToObject<T>();
    }
}
