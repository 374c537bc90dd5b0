namespace SaverMediaBrowser
{
    /// <summary>
    /// Stored as XML; an empty PathImagesByName turns off actor image saving.
    /// </summary>
    public class ConfigurationAddIn
    {
        /// <summary>
        /// Get or set the path of the images by the name actors
        /// </summary>
        public string PathImagesByName { get; set; }
    }
}
