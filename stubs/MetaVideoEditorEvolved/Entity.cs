// Stand-in for the MetaVideoEditorEvolved host: the metadata that it scraped and hands to a saver.
namespace MetaVideoEditorEvolved.AddIn.Entity
{
    using System;
    using System.Collections.Generic;

    public class CastMember
    {
        public string FullName { get; set; }

        public string Role { get; set; }

        public string Activity { get; set; }

        public Uri Picture { get; set; }
    }

    public class Trailer
    {
        public Uri DefaultPath { get; set; }
    }

    public class Movie
    {
        public string Title { get; set; }

        public string OriginalTitle { get; set; }

        public int Year { get; set; }

        public int Duration { get; set; }

        public double Rating { get; set; }

        public string MPAARating { get; set; }

        public string Overview { get; set; }

        public List<string> Genres { get; } = new List<string>();

        public List<string> Countries { get; } = new List<string>();

        public List<string> Studios { get; } = new List<string>();

        public List<CastMember> CastMembers { get; } = new List<CastMember>();

        public List<Uri> Posters { get; } = new List<Uri>();

        public List<Uri> Backdrops { get; } = new List<Uri>();

        public List<Trailer> Trailers { get; } = new List<Trailer>();
    }

    public class Serie
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Overview { get; set; }

        public int Duration { get; set; }

        public double Rating { get; set; }

        public List<string> Genres { get; } = new List<string>();

        public List<string> Studios { get; } = new List<string>();

        public List<CastMember> CastMembers { get; } = new List<CastMember>();

        public List<Uri> Posters { get; } = new List<Uri>();

        public List<Uri> Backdrops { get; } = new List<Uri>();

        public List<Uri> Graphicals { get; } = new List<Uri>();
    }

    public class Season
    {
        public List<Uri> Images { get; } = new List<Uri>();
    }

    public class Episode
    {
        public string Name { get; set; }

        public int Number { get; set; }

        public int SeasonNumber { get; set; }

        public double Rating { get; set; }

        public string Overview { get; set; }

        public List<string> Directors { get; } = new List<string>();

        public List<string> GuestStars { get; } = new List<string>();

        public List<string> Writers { get; } = new List<string>();

        public List<Uri> Images { get; } = new List<Uri>();
    }
}
