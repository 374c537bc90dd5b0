// Stand-in for the MetaVideoEditorEvolved host: the add-in view that a saver overrides.
namespace MetaVideoEditorEvolved.AddIn.AddInViews
{
    using MetaVideoEditorEvolved.AddIn.Entity;

    public abstract class SaverView
    {
        public abstract void SaveMovie(string mediaLocation, Movie movie);

        public abstract void SaveSerie(string mediaLocation, Serie serie);

        public abstract void SaveSeason(string mediaLocation, Season season);

        public abstract void SaveEpisode(string mediaLocation, Episode episode);

        public abstract void ShowOption();

        public abstract bool HasOption();
    }
}
