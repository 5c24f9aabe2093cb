/*
 * Store of TTS prompt texts: load one definition file per language, then list them all.
 */
using System.Collections.Generic;
using VXMLCoreLibrary.Data.VXMLModels;

namespace VXMLCoreLibrary.Data.Services
{
    public interface IStaticAudio
    {
        void ReadTTSDefinition(string path, LanguageType language);

        IEnumerable<StaticAudio> GetAll();
    }
}
