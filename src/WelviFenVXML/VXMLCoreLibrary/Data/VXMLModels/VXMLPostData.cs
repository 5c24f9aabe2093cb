/*
 * Model for page posts: the namelist variables ComponentName and Interpretation bind here by name.
 */
namespace VXMLCoreLibrary.Data.VXMLModels
{
    public class VXMLPostData
    {
        public string ComponentName { get; set; }

        public string Interpretation { get; set; }
    }
}
