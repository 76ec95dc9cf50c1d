// Stands in for the phone: Microsoft.Devices' vibration, XNA's title storage and sound, and isolated
// storage's application settings, as the app calls them. Vibration and sound are printed by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using PhoneStandIn;

namespace Microsoft.Devices
{
    public sealed class VibrateController
    {
        private static readonly VibrateController defaultController = new VibrateController();

        public static VibrateController Default
        {
            get { return defaultController; }
        }

        /// <summary>
        /// Prints the duration instead of vibrating, and accepts any duration, while the phone's
        /// controller throws ArgumentOutOfRangeException for a negative duration or one over five
        /// seconds.
        /// </summary>
        public void Start(TimeSpan duration)
        {
            Device.Print("vibrate: " + (long)duration.TotalMilliseconds + " ms");
        }
    }
}

namespace Microsoft.Xna.Framework
{
    public static class TitleContainer
    {
        /// <summary>Reads a file of the app's install folder.</summary>
        public static Stream OpenStream(string name)
        {
            return File.OpenRead(Path.Combine(AppContext.BaseDirectory, name));
        }
    }

    public static class FrameworkDispatcher
    {
        /// <summary>
        /// Does nothing in this stub, while XNA's Update pumps the framework's dispatcher.
        /// </summary>
        public static void Update()
        {
        }
    }
}

namespace Microsoft.Xna.Framework.Audio
{
    public sealed class SoundEffect
    {
        private readonly string name;

        private SoundEffect(string name)
        {
            this.name = name;
        }

        /// <summary>Reads a real WAV header: RIFF/WAVE with a PCM fmt chunk (mono or stereo, 8 or 16 bits) and a data chunk.</summary>
        public static SoundEffect FromStream(Stream stream)
        {
            var reader = new BinaryReader(stream);
            var pcm = false;
            var data = false;
            if (Encoding.ASCII.GetString(reader.ReadBytes(4)) == "RIFF")
            {
                reader.ReadInt32();
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) == "WAVE")
                {
                    while (!data && stream.Position + 8 <= stream.Length)
                    {
                        var id = Encoding.ASCII.GetString(reader.ReadBytes(4));
                        var size = reader.ReadInt32();
                        var next = stream.Position + size + (size & 1);
                        if (id == "fmt " && size >= 16)
                        {
                            var format = reader.ReadInt16();
                            var channels = reader.ReadInt16();
                            var rate = reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt16();
                            var bits = reader.ReadInt16();
                            pcm = format == 1 && (channels == 1 || channels == 2) && rate >= 8000 && rate <= 48000 && (bits == 8 || bits == 16);
                        }
                        data = id == "data" && pcm;
                        stream.Position = next;
                    }
                }
            }
            if (!data)
                throw new ArgumentException("Ensure that the specified stream contains valid PCM mono or stereo wave data.");
            var file = stream as FileStream;
            return new SoundEffect(file == null ? "stream" : Path.GetFileName(file.Name));
        }

        /// <summary>
        /// Prints the name instead of playing and always returns true, while XNA's Play can return
        /// false when no more sounds can play.
        /// </summary>
        public bool Play()
        {
            Device.Print("sound: " + name);
            return true;
        }
    }
}

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// The application settings: Save() writes them to a file in the folder the host names; at the next
    /// start values come back with their own types (string, double, bool, int, int[]).
    /// </summary>
    public sealed class IsolatedStorageSettings
    {
        private static readonly IsolatedStorageSettings applicationSettings = new IsolatedStorageSettings();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private string file;

        public static IsolatedStorageSettings ApplicationSettings
        {
            get { return applicationSettings; }
        }

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }

        public bool Contains(string key)
        {
            return values.ContainsKey(key);
        }

        public void Add(string key, object value)
        {
            values.Add(key, value);
        }

        public void Save()
        {
            var saved = new Dictionary<string, string[]>();
            foreach (var pair in values)
            {
                var type = pair.Value == null ? "null" : pair.Value.GetType().Name;
                saved[pair.Key] = new[] { type, JsonSerializer.Serialize(pair.Value) };
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonSerializer.Serialize(saved));
        }

        /// <summary>Points the settings at a store folder and reads what was saved there.</summary>
        internal void Load(string folder)
        {
            file = Path.Combine(folder, "ApplicationSettings.json");
            values.Clear();
            if (!File.Exists(file))
                return;
            foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file)))
                values[pair.Key] = Read(pair.Value[0], pair.Value[1]);
        }

        /// <summary>
        /// Only these types come back at the next start, and any other saved type throws here,
        /// while the phone's settings read back any serializable type.
        /// </summary>
        private static object Read(string type, string json)
        {
            switch (type)
            {
                case "null": return null;
                case "String": return JsonSerializer.Deserialize<string>(json);
                case "Double": return JsonSerializer.Deserialize<double>(json);
                case "Boolean": return JsonSerializer.Deserialize<bool>(json);
                case "Int32": return JsonSerializer.Deserialize<int>(json);
                case "Int32[]": return JsonSerializer.Deserialize<int[]>(json);
                default: throw new InvalidDataException("A setting of type " + type + " can't be read back.");
            }
        }
    }
}
