/*
 * One TTS prompt: its audio name, its language and the text to speak.
 */
namespace VXMLCoreLibrary.Data.VXMLModels
{
    public class StaticAudio
    {
        public string Name { get; set; }

        public LanguageType Language { get; set; }

        public string TTS { get; set; }
    }
}
