/*
 * Language tagged on each StaticAudio read from a TTS definition file.
 */
namespace VXMLCoreLibrary.Data.VXMLModels
{
    public enum LanguageType
    {
        English,
        Spanish
    }
}
