using System.AddIn;
using MetaVideoEditorEvolved.AddIn.AddInViews;
using MetaVideoEditorEvolved.AddIn.Entity;
using System;
using System.Linq;
using MetaVideoEditorEvolved.Helper;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
namespace SaverMediaBrowser
{
    /// <summary>
    /// Writes movie, series, season and episode metadata as XML files and images next to the media.
    /// </summary>
    [AddIn("MediaBrowser Saver", Version = "1.0.0.0", Description = "MediaBrowser Saver", Publisher = "Jordan Sample")]
    public class MediaBrowser : SaverView
    {

        /// <summary>
        /// The file name for the movie xml file
        /// </summary>
        private const string MovieFileName = "mymovies.xml";

        /// <summary>
        /// The file name for the serie xml file
        /// </summary>
        private const string SerieFileName = "series.xml";

        /// <summary>
        /// The configuration of the addIn.
        /// </summary>
        private ConfigurationAddIn configurationAddIn;

        /// <summary>
        /// Constructor
        /// </summary>
        public MediaBrowser()
        {
            //Deserialize the configuration
            //It's the configuration the path of the script
            this.configurationAddIn = ConfigurationManager.Deserialize();

            //if not exist we create a new configuration
            if (this.configurationAddIn == null)
            {
                // Starting with an empty path means SaveActorImage does nothing until a folder is
                // chosen in the option window. Saving at once means the next start finds a file.
                this.configurationAddIn = new ConfigurationAddIn();
                this.configurationAddIn.PathImagesByName = string.Empty;
                //Serialize thie configuration
                ConfigurationManager.Serialize(this.configurationAddIn);
            }
        }

        /// <summary>
        /// Save the metadatas of the movie
        /// </summary>
        /// <param name="mediaLocation">The directory of the media</param>
        /// <param name="movie">The global entity of the movie</param>
        public override void SaveMovie(string mediaLocation, Movie movie)
        {
            Tracer.TracerInstance.TraceInformation(string.Format("Start the SaveMovie in the MediaBrowser Saver in {0}", mediaLocation));

            //Create the entity movie
            Title titleMovie = new Title();

            //Fill the parameters of the movie for the media browser entity
            titleMovie.Countries = movie.Countries.ToArray();
            // Duration goes through its text form, so anything that is not a whole number in
            // 0..65535 throws here, before any image or mymovies.xml is written.
            titleMovie.RunningTime = UInt16.Parse(movie.Duration.ToString());
            titleMovie.Genres = movie.Genres.ToArray();
            titleMovie.MPAARating = movie.MPAARating;
            titleMovie.OriginalTitle = movie.OriginalTitle;
            titleMovie.Description = movie.Overview;
            titleMovie.IMDBrating = movie.Rating.ToString();
            titleMovie.Studios = movie.Studios.ToArray();
            titleMovie.LocalTitle = movie.Title;
            // Same rule as RunningTime: the year text must be a whole number in 0..65535.
            titleMovie.ProductionYear = UInt16.Parse(movie.Year.ToString());
           
            //if the movie contains some cast members
            if (movie.CastMembers.Any())
            {
                //the cast member list
                List<TitlePerson> castMembers = new List<TitlePerson>();

                //for each cast member we add in the list
                foreach (CastMember castMember in movie.CastMembers)
                {
                    TitlePerson person = new TitlePerson();
                    person.Name = castMember.FullName;
                    person.Role = castMember.Role;
                    person.Type = castMember.Activity;

                    #region Person... Images

                    if (castMember.Picture != null)
                    {
                        // Images are stored per actor name, so every movie or series with that
                        // actor rewrites the same folder.jpg.
                        SaveActorImage(castMember.Picture, castMember.FullName);
                    }

                    #endregion

                    castMembers.Add(person);
                }
                titleMovie.Persons = castMembers.ToArray();
            }

            //Save cover
            this.SaveImage(mediaLocation, movie.Posters, movie.Backdrops, new List<Uri>());

            //Save trailer
            this.SaveTrailer(mediaLocation, movie.Trailers);

            //Serialize the movie entity
            XmlSerializer titleXmlSerializer = new XmlSerializer(typeof(Title));
            // Any mymovies.xml already in the folder is overwritten.
            string titlePathFile = Path.Combine(mediaLocation, MovieFileName);
            using (StreamWriter streamWriter = new StreamWriter(titlePathFile))
            {
                titleXmlSerializer.Serialize(streamWriter, titleMovie);
            }

            Tracer.TracerInstance.TraceInformation(string.Format("End the SaveMovie in the MediaBrowser Saver in {0}", mediaLocation));
        }

        /// <summary>
        /// Saved the metadatas of the serie
        /// </summary>
        /// <param name="mediaLocation">The directory of the media</param>
        /// <param name="serie">The global entity of the serie</param>
        public override void SaveSerie(string mediaLocation, Serie serie)
        {
            //Create the serie entity
            Series seriesSerie = new Series();

            //if the serie contains some cast members
            if (serie.CastMembers.Any())
            {
                //we have the string format '|' + cast name + ...
                seriesSerie.Actors = "|";
                // Builds "|" + name + "|" per actor, e.g. A and B give "|A|B|"; with no cast
                // members Actors stays null.
                foreach (CastMember castMember in serie.CastMembers)
                {
                    seriesSerie.Actors += castMember.FullName;
                    seriesSerie.Actors += "|";

                    #region Personnes... Images

                    if (castMember.Picture != null)
                    {
                        SaveActorImage(castMember.Picture, castMember.FullName);
                    }

                    #endregion
                }
            }

            //The list of the genres
            if (serie.Genres.Any())
            {
                // Same "|A|B|" format as Actors; null when there are no genres.
                seriesSerie.Genre = "|";
                foreach (string genre in serie.Genres)
                {
                    seriesSerie.Genre += genre;
                    seriesSerie.Genre += "|";
                }
            }

            //The list of the studio
            if (serie.Studios.Any())
            {
                // Same "|A|B|" format; null when there are no studios.
                seriesSerie.Network = "|";
                foreach (string studio in serie.Studios)
                {
                    seriesSerie.Network += studio;
                    seriesSerie.Network += "|";
                }
            }

            //Other informations 
            seriesSerie.Rating = decimal.Parse(serie.Rating.ToString(), System.Globalization.NumberStyles.Float);
            seriesSerie.SeriesName = serie.Name;
            seriesSerie.Overview = serie.Overview;
            // Byte.Parse throws for a duration outside 0..255, and then series.xml is not written.
            seriesSerie.Runtime = Byte.Parse(serie.Duration.ToString());
            // The id text must be a whole number in 0..4294967295.
            seriesSerie.id = UInt32.Parse(serie.Id.ToString());

            //Serialize the serie entity
            XmlSerializer seriesXmlSerializer = new XmlSerializer(typeof(Series));
            string seriesPathFile = Path.Combine(mediaLocation, SerieFileName);
            using (StreamWriter streamWriter = new StreamWriter(seriesPathFile))
            {
                // Unlike movies, the XML is written before the images, so a failing image leaves
                // series.xml in place.
                seriesXmlSerializer.Serialize(streamWriter, seriesSerie);
            }

            //Save the cover
            this.SaveImage(mediaLocation, serie.Posters, serie.Backdrops, serie.Graphicals);
        }

        /// <summary>
        /// Save the metadatas of the season
        /// </summary>
        /// <param name="mediaLocation">The directory of the media</param>
        /// <param name="season">The global entity of the season</param>
        public override void SaveSeason(string mediaLocation, Season season)
        {
            //if the season contains some images so we download it and "save" it
            if (season.Images.Any())
            {
                // Only the first season image is used; it becomes folder.jpg in the season folder.
                string path = season.Images.First().AbsoluteUri;

                // Any URI whose text contains "http" (https too) is downloaded; every other URI is
                // copied from its local path.
                if (path.Contains("http"))
                {
                    Image img = DownloadManager.RetrieveImage(path);
                    // When RetrieveImage returns null nothing is written and any previous
                    // folder.jpg stays.
                    if (img != null)
                    {
                        //If a cover exist the new will replace it
                        img.Save(Path.Combine(mediaLocation, @"folder.jpg"));
                    }
                }
                else
                {
                    //If a cover exist the new will replace it
                    File.Copy(season.Images.First().LocalPath, Path.Combine(mediaLocation, @"folder.jpg"), true);
                }
            }
        }

        /// <summary>
        /// Save the metadatas of the episode
        /// </summary>
        /// <param name="mediaLocation">The location of the media</param>
        /// <param name="episode">The global entity of the episode</param>
        public override void SaveEpisode(string mediaLocation, Episode episode)
        {
            // Here mediaLocation is the episode file itself. Its directory gets a metadata
            // subfolder.
            FileInfo fileMedia = new FileInfo(mediaLocation);

            //The directory where the information will be save
            String pathDirectory = Path.Combine(fileMedia.Directory.FullName, "metadata");

            //Create the directory if not exist
            if (!Directory.Exists(pathDirectory))
            {
                Directory.CreateDirectory(pathDirectory);
            }

            //Create the entity episode
            Item item = new Item();
            item.EpisodeName = episode.Name;
            // Episode and season numbers must be whole numbers in 0..255, or Byte.Parse throws
            // before the XML is written.
            item.EpisodeNumber = Byte.Parse(episode.Number.ToString());
            item.Overview = episode.Overview;

            //If the episode contains some directors
            if (episode.Directors.Any())
            {
                item.Directors = "|";
                foreach (string director in episode.Directors)
                {
                    item.Directors += director;
                    item.Directors += "|";
                }
            }

            //If the episode contains some guest stars
            if (episode.GuestStars.Any())
            {
                item.GuestStars = "|";
                foreach (string guest in episode.GuestStars)
                {
                    item.GuestStars += guest;
                    item.GuestStars += "|";
                }
            }

            //If the episode contains some writers
            if (episode.Writers.Any())
            {
                item.Writer = "|";
                foreach (string writer in episode.Writers)
                {
                    item.Writer += writer;
                    item.Writer += "|";
                }
            }

            // Parsed with the current culture, matching the culture the ToString call used.
            item.Rating = Decimal.Parse(episode.Rating.ToString());
            item.SeasonNumber = Byte.Parse(episode.SeasonNumber.ToString());

            //if the episode contains some images
            if (episode.Images.Any())
            {
                string path = episode.Images.First().AbsoluteUri;

                if (path.Contains("http"))
                {
                    Image img = DownloadManager.RetrieveImage(path);
                    if (img != null)
                    {
                        // The extension text is replaced, e.g. "S01E02.avi" gives "S01E02.jpg".
                        img.Save(Path.Combine(pathDirectory, fileMedia.Name.Replace(fileMedia.Extension, ".jpg")));
                    }
                }
                else
                {
                    File.Copy(episode.Images.First().LocalPath, Path.Combine(pathDirectory, fileMedia.Name.Replace(fileMedia.Extension, ".jpg")), true);
                }

                // Set whenever the episode has images, whether or not a file was saved. The value
                // is relative to the metadata folder, e.g. "/S01E02.jpg".
                item.filename =String.Format(@"/{0}", fileMedia.Name.Replace(fileMedia.Extension, ".jpg"));
            }

            //Serialize the episode entity
            XmlSerializer itemXmlSerializer = new XmlSerializer(typeof(Item));
            // e.g. "S01E02.avi" gives metadata\S01E02.xml, overwritten if present.
            using (StreamWriter streamWriter = new StreamWriter(Path.Combine(pathDirectory, fileMedia.Name.Replace(fileMedia.Extension, ".xml"))))
            {
                itemXmlSerializer.Serialize(streamWriter, item);
            }

        }

        /// <summary>
        /// Save the image of the actor
        /// </summary>
        /// <param name="path">The path of the image</param>
        /// <param name="name">The name of the actor</param>
        private void SaveActorImage(Uri path, string name)
        {
            // An empty PathImagesByName turns off actor images completely.
            if (!string.IsNullOrEmpty(this.configurationAddIn.PathImagesByName) && path != null)
            {
                //The directory of the actor must stay inside the People folder
                string peopleDirectory = Path.GetFullPath(Path.Combine(this.configurationAddIn.PathImagesByName, "People"));
                string pathDirectory = Path.GetFullPath(Path.Combine(peopleDirectory, name));
                // Skips names that resolve outside People, e.g. "..\x" or a rooted path. The
                // appended separator also rejects a sibling like "People2" and a name that
                // resolves to People itself. The comparison ignores case, as Windows paths do.
                if (!pathDirectory.StartsWith(peopleDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                //Create the directory if not exist
                if (!Directory.Exists(pathDirectory))
                {
                    Directory.CreateDirectory(pathDirectory);
                }

                //Save the image
                if (path.AbsoluteUri.Contains("http"))
                {
                    Image img = DownloadManager.RetrieveImage(path.AbsoluteUri);
                    if (img != null)
                    {
                        // Each actor ends up with People\<name>\folder.jpg, replaced on every
                        // save.
                        img.Save(Path.Combine(pathDirectory, @"folder.jpg"));
                    }
                }
                else
                {
                    File.Copy(path.LocalPath, Path.Combine(pathDirectory, @"folder.jpg"), true);
                }
            }
        }

        /// <summary>
        /// Save the image of the movie or the serie
        /// </summary>
        /// <param name="mediaLocation">The location of the movie or the serie</param>
        /// <param name="poster">The list of the url of the poster</param>
        /// <param name="backdrops">The list of the url of the backdrop</param>
        /// <param name="banner">The list of the url of the banner</param>
        private void SaveImage(string mediaLocation, List<Uri> poster, List<Uri> backdrops, List<Uri> banner)
        {
            // The old poster and all files starting with "backdrop" are removed first. If no new
            // image arrives, the folder is left without them.
            if (File.Exists(Path.Combine(mediaLocation, @"folder.jpg")))
            {
                File.Delete(Path.Combine(mediaLocation, @"folder.jpg"));
            }

            //Clean the backdrops
            FileInfo[] backDropList = new DirectoryInfo(mediaLocation).GetFiles("backdrop*");
            foreach (FileInfo file in backDropList)
            {
                File.Delete(file.FullName);
            }

            //Save Poster
            foreach (Uri url in poster)
            {
                // A download stops at the first success, but local copies do not break the loop,
                // so with several local posters the last one copied ends up in folder.jpg.
                if (url.AbsoluteUri.Contains("http"))
                {
                    Image img = DownloadManager.RetrieveImage(url.AbsoluteUri);
                    if (img != null)
                    {
                        img.Save(Path.Combine(mediaLocation, @"folder.jpg"));

                        //Stop if we find one poster with a link
                        break;
                    }
                }
                else
                {
                    File.Copy(url.LocalPath, Path.Combine(mediaLocation, @"folder.jpg"), true);
                }
            }

            //Save backdrop
            if (backdrops.Any())
            {
                for (int i = 0; i < backdrops.Count; i++)
                {
                    // Index 0 gives backdrop.jpg, then backdrop1.jpg, backdrop2.jpg and so on; a
                    // failed download leaves a gap in the numbering.
                    string name = i == 0 ? "backdrop.jpg" : string.Format("backdrop{0}.jpg", i);

                    if (backdrops[i].AbsoluteUri.Contains("http"))
                    {
                        Image img = DownloadManager.RetrieveImage(backdrops[i].AbsoluteUri);
                        if (img != null)
                        {
                            img.Save(Path.Combine(mediaLocation, name));
                        }
                    }
                    else
                    {
                        File.Copy(backdrops[i].LocalPath, Path.Combine(mediaLocation, name), true);
                    }
                }


                //Save banner
                if (banner.Any())
                {
                    // The banner is handled only inside the backdrops branch, so it is saved only
                    // when there is at least one backdrop. Only the first banner is used, and
                    // banner.jpg is not deleted first.
                    string path = banner.First().AbsoluteUri;

                    if (path.Contains("http"))
                    {
                        Image img = DownloadManager.RetrieveImage(path);
                        if (img != null)
                        {
                            img.Save(Path.Combine(mediaLocation, @"banner.jpg"));
                        }
                    }
                    else
                    {
                        File.Copy(banner.First().LocalPath, Path.Combine(mediaLocation, @"banner.jpg"), true);
                    }
                }
            }
        }

        /// <summary>
        /// Show the option of the addIn
        /// </summary>
        public override void ShowOption()
        {
            //Show the form for the configuration of MediaBrowser
            new Option(this.configurationAddIn).ShowDialog();
        }

        /// <summary>
        /// Save the trailers
        /// </summary>
        /// <param name="mediaLocation">The directory of the media</param>
        /// <param name="trailers">The gloabl entity of the trailers</param>
        private void SaveTrailer(string mediaLocation, List<Trailer> trailers)
        {
            // The Trailers subfolder is created only when at least one trailer exists.
            if (trailers.Any())
            {
                //Create the directory of the trailers
                DirectoryInfo directory = new DirectoryInfo(mediaLocation);
                string pathTrailer = Path.Combine(directory.FullName, "Trailers");
                if (!Directory.Exists(pathTrailer))
                {
                    Directory.CreateDirectory(pathTrailer);
                }

                //Download or "save" the trailer
                foreach (Trailer trailer in trailers)
                {
                    // A failing copy is logged to the debug output and the remaining trailers are
                    // still processed.
                    try
                    {
                        // Remote trailers are skipped; only local files are copied, keeping their
                        // file name.
                        if (trailer.DefaultPath.AbsoluteUri.Contains("http"))
                        {
                            //Too long but not necessary
                        }
                        else
                        {
                            File.Copy(trailer.DefaultPath.LocalPath, Path.Combine(pathTrailer, Path.GetFileName(trailer.DefaultPath.LocalPath)), true);
                        }
                    }
                    catch (Exception)
                    {
                        System.Diagnostics.Debug.WriteLine("The save trailer is interrupted : "+ trailer.DefaultPath.AbsoluteUri + " in location "+ mediaLocation);
                    }
                }
            }
        }

        /// <summary>
        /// Tells the host that ShowOption has a window to show.
        /// </summary>
        public override bool HasOption()
        {
            return true;
        }
    }
}
