// Stand-in for the built-in TellMe provider's JSON writer: writes a list as <directory>/<filePrefix>.json.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace MideLix.TellMeProvider
{
    public interface IJsonWriter<T>
    {
        void Write(string directoryPath, string filePrefix, IEnumerable<T> data);
    }

    public class JsonWriter<T> : IJsonWriter<T>
    {
        public void Write(string directoryPath, string filePrefix, IEnumerable<T> data) =>
            File.WriteAllText(Path.Combine(directoryPath, filePrefix + ".json"), JsonConvert.SerializeObject(data, Formatting.Indented));
    }
}
