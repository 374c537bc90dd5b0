/*
 * Takes a media kind and a location from the command line, fills one sample entity of that kind
 * with fixed values and the given images, and passes it to the save method of MediaBrowser that
 * matches the kind. Movies and series take the images as posters and backdrops, while seasons and
 * episodes put them in their image list. The first image also becomes the cast member's picture.
 * Bad arguments print the usage and return 1; otherwise the program prints where the data went and
 * returns 0.
 */
using System;
using System.IO;
using System.Linq;
using MetaVideoEditorEvolved.AddIn.Entity;
using SaverMediaBrowser;

namespace Example
{
    /// <summary>
    /// Does the host's part: starts the add-in and saves one kind of media with a few sample values
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Both the kind and the location are required, so a call with an unknown kind such as
            // "film" or with no location exits with 1.
            if (args.Length < 2 || !new[] { "movie", "serie", "season", "episode" }.Contains(args[0]))
            {
                Console.WriteLine("Usage: Example.exe <movie|serie|season|episode> <location> [image...]");
                return 1;
            }

            string location = args[1];

            //The images are http links or file paths
            Uri[] images = args.Skip(2).Select(image => image.StartsWith("http") ? new Uri(image) : new Uri(Path.GetFullPath(image))).ToArray();
            // Arguments starting with "http", including "https", are kept as links and all others
            // become absolute file URIs. FirstOrDefault leaves Picture null when no image is
            // given.
            CastMember castMember = new CastMember { FullName = "Sigourney Weaver", Role = "Ripley", Activity = "Actor", Picture = images.FirstOrDefault() };

            MediaBrowser mediaBrowser = new MediaBrowser();
            switch (args[0])
            {
                case "movie":
                    Movie movie = new Movie { Title = "Alien", OriginalTitle = "Alien", Year = 1979, Duration = 117 };
                    movie.Genres.Add("Sci-Fi");
                    movie.CastMembers.Add(castMember);
                    movie.Posters.AddRange(images);
                    movie.Backdrops.AddRange(images);
                    mediaBrowser.SaveMovie(location, movie);
                    break;
                case "serie":
                    Serie serie = new Serie { Id = "73739", Name = "Lost", Duration = 45 };
                    serie.Genres.Add("Drama");
                    serie.CastMembers.Add(castMember);
                    serie.Posters.AddRange(images);
                    serie.Backdrops.AddRange(images);
                    mediaBrowser.SaveSerie(location, serie);
                    break;
                case "season":
                    Season season = new Season();
                    season.Images.AddRange(images);
                    mediaBrowser.SaveSeason(location, season);
                    break;
                // Only "episode" reaches this branch, because the check at the start rejects every
                // other kind.
                default:
                    Episode episode = new Episode { Name = "Pilot", Number = 1, SeasonNumber = 1 };
                    episode.Images.AddRange(images);
                    mediaBrowser.SaveEpisode(location, episode);
                    break;
            }

            // For an episode the location is the video file, and the output goes into a metadata
            // folder beside it. For "C:\tv\Lost.S01E01.avi" this prints "C:\tv\metadata"; the
            // other kinds print the location as given.
            Console.WriteLine("Saved the {0} in {1}", args[0], args[0] == "episode" ? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(location)), "metadata") : location);
            return 0;
        }
    }
}
