/*
 * Drives MediaBrowser the way the host does and checks the XML and image files it leaves on disk.
 * Each test instance gets a fresh temporary directory, created in the constructor and deleted
 * recursively in Dispose. Before building the saver, NewMediaBrowser writes the shared
 * configuration, so every saver starts with a known PathImagesByName. Sample images are 4x4 PNG
 * files from MakeImage, passed as file URIs. One test serves images from a local HTTP listener to
 * cover downloads.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.Serialization;
using MetaVideoEditorEvolved.AddIn.Entity;
using Xunit;

namespace SaverMediaBrowser.Tests
{
    /// <summary>
    /// The jobs of the saver, as the host calls them.
    /// The configuration file is shared by every run, so these tests stay in one class and never run in parallel.
    /// </summary>
    public class MediaBrowserTests : IDisposable
    {
        /// <summary>
        /// The temporary directory of the test
        /// </summary>
        private readonly string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        /// <summary>
        /// xUnit creates a new instance for each test, so no test sees files written by another.
        /// </summary>
        public MediaBrowserTests()
        {
            Directory.CreateDirectory(this.directory);
        }

        public void Dispose()
        {
            // The recursive delete also removes the subfolders the saver creates, such as
            // metadata, Trailers and ImagesByName.
            Directory.Delete(this.directory, true);
        }

        [Fact]
        public void StartWithoutConfigurationWritesTheDefaultOne()
        {
            // Deleting the configuration file under the common application data folder makes the
            // saver start without one. File.Delete does not throw when the file is already
            // missing.
            string configurationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MetaVideoEditorEvolved\AddIn\SaverMediaBrowser.config");
            File.Delete(configurationPath);

            new MediaBrowser();

            // A readable configuration with an empty PathImagesByName shows that the constructor
            // wrote a default file.
            Assert.Equal(string.Empty, ConfigurationManager.Deserialize().PathImagesByName);
        }

        [Fact]
        public void SaveMovieWritesTheXmlTheImagesAndTheTrailer()
        {
            Movie movie = new Movie { Title = "Alien", OriginalTitle = "Alien", Year = 1979, Duration = 117, Rating = 8.5, MPAARating = "R", Overview = "In space." };
            movie.Genres.AddRange(new[] { "Horror", "Sci-Fi" });
            movie.Countries.Add("USA");
            movie.Studios.Add("Brandywine");
            movie.CastMembers.Add(new CastMember { FullName = "Sigourney Weaver", Role = "Ripley", Activity = "Actor" });
            movie.Posters.Add(this.MakeImage("poster.png"));
            // With two backdrops, the first is saved as backdrop.jpg and the second as
            // backdrop1.jpg, as the assertions below expect.
            movie.Backdrops.AddRange(new[] { this.MakeImage("backdrop-a.png"), this.MakeImage("backdrop-b.png") });
            string trailer = Path.Combine(this.directory, "alien.mov");
            File.WriteAllText(trailer, "trailer");
            // The trailer is a local file given as a URI and is expected to be copied into a
            // Trailers subfolder under its own name.
            movie.Trailers.Add(new Trailer { DefaultPath = new Uri(trailer) });
            string movieDirectory = this.MakeDirectory("Alien");

            this.NewMediaBrowser(string.Empty).SaveMovie(movieDirectory, movie);

            XElement title = XDocument.Load(Path.Combine(movieDirectory, "mymovies.xml")).Root;
            Assert.Equal("Alien", title.Element("LocalTitle").Value);
            Assert.Equal("1979", title.Element("ProductionYear").Value);
            Assert.Equal("117", title.Element("RunningTime").Value);
            Assert.Equal("8.5", title.Element("IMDBrating").Value);
            // Last() checks that genre order is kept: "Horror" first, then "Sci-Fi".
            Assert.Equal("Sci-Fi", title.Element("Genres").Elements("Genre").Last().Value);
            Assert.Equal("Ripley", title.Element("Persons").Element("Person").Element("Role").Value);
            // The single poster is saved as folder.jpg.
            Assert.True(File.Exists(Path.Combine(movieDirectory, "folder.jpg")));
            Assert.True(File.Exists(Path.Combine(movieDirectory, "backdrop.jpg")));
            Assert.True(File.Exists(Path.Combine(movieDirectory, "backdrop1.jpg")));
            Assert.True(File.Exists(Path.Combine(movieDirectory, "Trailers", "alien.mov")));
        }

        [Fact]
        public void MovieValuesBeyondAByteAreSavedAndReadBack()
        {
            string movieDirectory = this.MakeDirectory("Gettysburg");

            // A running time of 271 is above the byte range of 0 to 255, so this checks that the
            // value is not cut down when written.
            this.NewMediaBrowser(string.Empty).SaveMovie(movieDirectory, new Movie { Title = "Gettysburg", Year = 1993, Duration = 271 });

            XDocument saved = XDocument.Load(Path.Combine(movieDirectory, "mymovies.xml"));
            // Both elements must exist in the saved file, or Element returns null and the
            // assignment throws. Setting 299534 (above 65535) and 320 checks that the Title fields
            // can hold these values.
            saved.Root.Element("TMDbId").Value = "299534";
            saved.Root.Element("AudioBitrate").Value = "320";
            // Reads the edited document back through XmlSerializer into Title, so the XML names
            // and field types are checked together.
            Title title = (Title)new XmlSerializer(typeof(Title)).Deserialize(saved.CreateReader());
            Assert.Equal(271, title.RunningTime);
            Assert.Equal(299534u, title.TMDbId);
            Assert.Equal(320, title.AudioBitrate);
        }

        [Fact]
        public void SaveSerieWritesTheJoinedListsAndTheBanner()
        {
            Serie serie = new Serie { Id = "73739", Name = "Lost", Overview = "An island.", Duration = 45, Rating = 9.1 };
            serie.Genres.AddRange(new[] { "Drama", "Mystery" });
            serie.Studios.Add("ABC");
            serie.CastMembers.Add(new CastMember { FullName = "Terry O'Quinn" });
            serie.Posters.Add(this.MakeImage("poster.png"));
            serie.Backdrops.Add(this.MakeImage("backdrop.png"));
            serie.Graphicals.Add(this.MakeImage("banner.png"));
            string serieDirectory = this.MakeDirectory("Lost");

            this.NewMediaBrowser(string.Empty).SaveSerie(serieDirectory, serie);

            XElement series = XDocument.Load(Path.Combine(serieDirectory, "series.xml")).Root;
            // Lists are joined with '|' and also wrapped in it, so ["Drama", "Mystery"] gives
            // "|Drama|Mystery|" and a single studio gives "|ABC|".
            Assert.Equal("|Drama|Mystery|", series.Element("Genre").Value);
            Assert.Equal("|Terry O'Quinn|", series.Element("Actors").Value);
            Assert.Equal("|ABC|", series.Element("Network").Value);
            // The serie Id is written to the lower-case "id" element.
            Assert.Equal("73739", series.Element("id").Value);
            // The Graphicals image is saved as banner.jpg.
            Assert.True(File.Exists(Path.Combine(serieDirectory, "banner.jpg")));
        }

        [Fact]
        public void SaveSeasonWritesTheFolderImage()
        {
            Season season = new Season();
            season.Images.Add(this.MakeImage("season.png"));
            string seasonDirectory = this.MakeDirectory("Season 1");

            this.NewMediaBrowser(string.Empty).SaveSeason(seasonDirectory, season);

            // The season's image becomes folder.jpg in the season folder.
            Assert.True(File.Exists(Path.Combine(seasonDirectory, "folder.jpg")));
        }

        [Fact]
        public void SaveEpisodeWritesTheMetadataOfTheVideo()
        {
            Episode episode = new Episode { Name = "Pilot", Number = 1, SeasonNumber = 1, Rating = 8.2, Overview = "A crash." };
            episode.Directors.Add("J.J. Abrams");
            episode.Writers.AddRange(new[] { "J.J. Abrams", "Damon Lindelof" });
            episode.Images.Add(this.MakeImage("episode.png"));
            // For an episode the location is the video file itself, not a folder.
            string video = Path.Combine(this.directory, "Lost.S01E01.avi");
            File.WriteAllText(video, "video");

            this.NewMediaBrowser(string.Empty).SaveEpisode(video, episode);

            // Episode data goes into a metadata folder beside the video, named after the video
            // without its extension: Lost.S01E01.avi gives metadata/Lost.S01E01.xml and
            // metadata/Lost.S01E01.jpg.
            XElement item = XDocument.Load(Path.Combine(this.directory, "metadata", "Lost.S01E01.xml")).Root;
            Assert.Equal("Pilot", item.Element("EpisodeName").Value);
            Assert.Equal("1", item.Element("SeasonNumber").Value);
            Assert.Equal("|J.J. Abrams|Damon Lindelof|", item.Element("Writer").Value);
            // The filename element holds the image name with a leading slash.
            Assert.Equal("/Lost.S01E01.jpg", item.Element("filename").Value);
            Assert.True(File.Exists(Path.Combine(this.directory, "metadata", "Lost.S01E01.jpg")));
        }

        [Fact]
        public void ImagesByLinkAreDownloadedAndAFailedLinkIsSkipped()
        {
            // Binding to port 0 lets the system pick a free port. The listener is then stopped so
            // HttpListener can take that port.
            TcpListener freePort = new TcpListener(IPAddress.Loopback, 0);
            freePort.Start();
            string address = string.Format("http://127.0.0.1:{0}/", ((IPEndPoint)freePort.LocalEndpoint).Port);
            freePort.Stop();
            byte[] image = File.ReadAllBytes(this.MakeImage("served.png").LocalPath);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            // Answers exactly two requests, one for the poster and one for the backdrop. Only
            // /backdrop.png gets the PNG bytes; any other path gets 404.
            Task.Run(() =>
            {
                //Answer the missing poster and the backdrop
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext context = listener.GetContext();
                    if (context.Request.Url.AbsolutePath == "/backdrop.png")
                    {
                        context.Response.OutputStream.Write(image, 0, image.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    // Close sends the response, including the empty 404 one.
                    context.Response.Close();
                }
            });
            Movie movie = new Movie { Title = "Alien" };
            movie.Posters.Add(new Uri(address + "missing.png"));
            movie.Backdrops.Add(new Uri(address + "backdrop.png"));
            string movieDirectory = this.MakeDirectory("Alien");

            try
            {
                this.NewMediaBrowser(string.Empty).SaveMovie(movieDirectory, movie);
            }
            finally
            {
                // Stopping in finally releases the port even when SaveMovie throws.
                listener.Stop();
            }

            // A poster whose download fails leaves no folder.jpg, and the save still goes on to
            // write the backdrop.
            Assert.False(File.Exists(Path.Combine(movieDirectory, "folder.jpg")));
            using (Image backdrop = Image.FromFile(Path.Combine(movieDirectory, "backdrop.jpg")))
            {
                // A width of 4 shows that the 4x4 image served over HTTP is the one saved.
                Assert.Equal(4, backdrop.Width);
            }
        }

        [Fact]
        public void ActorPicturesGoInTheirFolderUnderPeopleOnly()
        {
            string imagesByName = this.MakeDirectory("ImagesByName");
            Movie movie = new Movie { Title = "Alien" };
            movie.CastMembers.Add(new CastMember { FullName = "Sigourney Weaver", Picture = this.MakeImage("weaver.png") });
            // A name like "../Outside" would point above People if used as a path. The assertion
            // below expects nothing to be written beside People.
            movie.CastMembers.Add(new CastMember { FullName = "../Outside", Picture = this.MakeImage("outside.png") });

            this.NewMediaBrowser(imagesByName).SaveMovie(this.MakeDirectory("Alien"), movie);

            Assert.True(File.Exists(Path.Combine(imagesByName, "People", "Sigourney Weaver", "folder.jpg")));
            // GetFileSystemEntries lists both files and folders at the top level, so People must
            // be the only entry there.
            Assert.Equal(new[] { "People" }, Directory.GetFileSystemEntries(imagesByName).Select(Path.GetFileName));
        }

        /// <summary>
        /// Save the configuration and start the saver as the host does
        /// </summary>
        private MediaBrowser NewMediaBrowser(string pathImagesByName)
        {
            // Writes the shared configuration file before construction. Most tests pass an empty
            // path, which leaves actor pictures with no place to go.
            ConfigurationManager.Serialize(new ConfigurationAddIn { PathImagesByName = pathImagesByName });
            return new MediaBrowser();
        }

        private string MakeDirectory(string name)
        {
            // Returns the full path, so saver locations and assertion paths match.
            return Directory.CreateDirectory(Path.Combine(this.directory, name)).FullName;
        }

        private Uri MakeImage(string name)
        {
            string path = Path.Combine(this.directory, name);
            // A blank 4x4 bitmap saved as PNG. The download test checks its width of 4.
            using (Bitmap bitmap = new Bitmap(4, 4))
            {
                bitmap.Save(path, ImageFormat.Png);
            }
            return new Uri(path);
        }
    }
}
