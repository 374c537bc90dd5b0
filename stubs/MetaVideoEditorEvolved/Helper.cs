// Stand-in for the MetaVideoEditorEvolved host: its trace output and its image download.
namespace MetaVideoEditorEvolved.Helper
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Net;

    public static class Tracer
    {
        public static TraceSource TracerInstance { get; } = new TraceSource("MetaVideoEditorEvolved", SourceLevels.Information);
    }

    public static class DownloadManager
    {
        /// <summary>
        /// Download the image of the link; null when the download or the image fails
        /// </summary>
        public static Image RetrieveImage(string url)
        {
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    return Image.FromStream(new MemoryStream(webClient.DownloadData(url)));
                }
            }
            catch (Exception exception)
            {
                Tracer.TracerInstance.TraceInformation(string.Format("The image {0} is not retrieved: {1}", url, exception.Message));
                return null;
            }
        }
    }
}
