/*
 * Keeps TTS prompt texts in memory, one list per definition file path under App_Data. GetAll
 * flattens every list into one sequence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VXMLCoreLibrary.Data.Services;
using VXMLCoreLibrary.Data.VXMLModels;

namespace VXMLApp.Data.Services
{
    public class InMemoryStaticAudios : IStaticAudio
    {
        private readonly Dictionary<string, List<StaticAudio>> audios = new Dictionary<string, List<StaticAudio>>();

        /// <summary>
        /// Each line must hold a space, or indexing parts[1] throws IndexOutOfRangeException. Only
        /// the first space splits, so "A hello there" gives name A and text "hello there".
        /// </summary>
        public void ReadTTSDefinition(string path, LanguageType language)
        {
            // Reading a file again replaces its entries; a line is the audio name, a space and its text.
            audios[path] = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", path))
                .Select(line => line.Split(new[] { ' ' }, 2))
                .Select(parts => new StaticAudio { Name = parts[0], Language = language, TTS = parts[1] })
                .ToList();
        }

        public IEnumerable<StaticAudio> GetAll()
        {
            return audios.Values.SelectMany(a => a);
        }
    }
}
