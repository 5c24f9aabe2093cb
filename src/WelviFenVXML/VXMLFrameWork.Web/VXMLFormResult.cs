using log4net;
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Xml.Serialization;

namespace VXMLFrameWork.Web.VXMLHelper
{
    /// <summary>
    /// Represents a class that is used to send information to a client.
    /// </summary>
    /// <typeparam name="T">Any serializable object type.</typeparam>
    public class VxmlResult<T> : ActionResult
    {
        private static readonly ILog log =
         LogManager.GetLogger("VxmlResult");

        /// <summary>
        /// Gets or sets the encapsulated data to be serialized to the
        /// client.
        /// </summary>
        public T Data { private get; set; }

        /// <summary>
        /// Serializes the encapsulated data as XML and writes it to the
        /// response.
        /// </summary>
        /// <param name="context">The controller context for the current
        /// request.</param>
        public override void ExecuteResult(ControllerContext context)
        {
            HttpContextBase httpContext = context.HttpContext;
            // Buffering and then clearing discards any output already written, so the response
            // holds only the XML.
            httpContext.Response.Buffer = true;
            httpContext.Response.Clear();
            // "2014-04-01_09-25-54"
            string VxmlName = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
            if (Data != null)
            {
                if (Data.GetType().Name == "VXMLRoot")
                {
                    object theName =
                        Data.GetType().GetProperty("VxmlRootName")
                                                .GetValue(Data, null);
                    if (theName != null)
                    {
                        VxmlName = (string)theName + "_" + VxmlName;
                    }
                }
            }
            VxmlName += ".vxml";
            // Clients receive raw XML. The file name built above is not sent.
            httpContext.Response.ContentType = "text/xml";
            using (var writer = new StringWriter())
            {
                var serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(writer, Data);
                // Write(object) writes the writer's accumulated text, which is the serialized
                // document.
                httpContext.Response.Write(writer);
                log.Debug(writer.ToString());
            }
        }
    }
}
