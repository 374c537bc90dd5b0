using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace SaverMediaBrowser
{
    /// <summary>
    /// Logique d'interaction pour Option.xaml
    /// </summary>
    public partial class Option : Window
    {

        /// <summary>
        /// The configuration of the AddIn
        /// </summary>
        private ConfigurationAddIn configurationAddIn;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configurationAddIn">The configuration of the addIn</param>
        public Option(ConfigurationAddIn configurationAddIn)
        {
            // This is the same instance the add-in holds, so Save updates the running add-in as
            // well as the file; null is allowed.
            this.configurationAddIn = configurationAddIn;
            InitializeComponent();

            //Show the path by names images
            if (this.configurationAddIn != null)
            {
                // Runs after InitializeComponent because the text box exists only from then on.
                this.PathImagesByName.Text = this.configurationAddIn.PathImagesByName;
            }
        }

        /// <summary>
        /// Save the configuration
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            //If the configuration is null so we create a new configuration
            if (this.configurationAddIn == null)
            {
                // Only reached when the window was built with null; the new instance is then not
                // shared with the caller.
                this.configurationAddIn = new ConfigurationAddIn();
            }

            //Save the path of the images by names
            this.configurationAddIn.PathImagesByName = this.PathImagesByName.Text;

            //Save the configuration
            ConfigurationManager.Serialize(this.configurationAddIn);

            //And close the window
            this.Close();
        }

        /// <summary>
        /// Close the window
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel drops any text box edits; the configuration object is left as it was.
            this.Close();
        }

        /// <summary>
        /// Select a directory
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        private void buttonBrowse_Click(object sender, RoutedEventArgs e)
        {
            // The chosen folder only fills the text box; nothing is stored until Save is clicked.
            System.Windows.Forms.FolderBrowserDialog openDirectory = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult result = openDirectory.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                //If ok we save the path in the TextBox
                this.PathImagesByName.Text = openDirectory.SelectedPath;
            }
        }
    }
}
