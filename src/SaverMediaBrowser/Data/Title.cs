using System;
using System.Xml.Serialization;

/// <summary>
/// File xml for the saving of a movie
/// </summary>
[Serializable()]
[XmlRootAttribute("Title", Namespace = "", IsNullable = false)]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategory("code")]
[XmlType(AnonymousType = true)]
[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
public class Title
{
    /// <summary>
    /// Get or set the title in local language
    /// </summary>
    public String LocalTitle { get; set; }

    /// <summary>
    /// Get or set the title in original name
    /// </summary>
    public String OriginalTitle { get; set; }

    /// <summary>
    /// Get or set the sort title
    /// </summary>
    public String SortTitle { get; set; }

    /// <summary>
    /// Get or set the title forced
    /// </summary>
    public Object ForcedTitle { get; set; }

    /// <summary>
    /// Get or set the IMDB rating
    /// </summary>
    public String IMDBrating { get; set; }

    /// <summary>
    /// Get or set the production year
    /// </summary>
    public UInt16 ProductionYear { get; set; }

    /// <summary>
    /// Get or set the Motion Picture Association of America rating
    /// </summary>
    public String MPAARating { get; set; }

    /// <summary>
    /// Get or set the added date
    /// </summary>
    public String Added { get; set; }

    /// <summary>
    /// Get or set the id in the site IMDB
    /// </summary>
    public String IMDbId { get; set; }

    /// <summary>
    /// Get or set the running time
    /// </summary>
    public UInt16 RunningTime { get; set; }

    /// <summary>
    /// Get or set the id in the website TMDb
    /// </summary>
    public UInt32 TMDbId { get; set; }

    /// <summary>
    /// Get or set a multiuniverse id
    /// </summary>
    public Object CDUniverseId { get; set; }

    /// <summary>
    /// Get or set the list of persons implied in the movie
    /// </summary>
    [XmlArrayItem("Person", IsNullable = false)]
    public TitlePerson[] Persons { get; set; }

    /// <summary>
    /// Get or set the list of genres
    /// </summary>
    [XmlArrayItem("Genre", IsNullable = false)]
    public String[] Genres { get; set; }

    /// <summary>
    /// Get or set the list of countries
    /// </summary>
    [XmlArrayItem("Country", IsNullable = false)]
    public String[] Countries { get; set; }

    /// <summary>
    /// Get or set the description of the movie
    /// </summary>
    public String Description { get; set; }

    /// <summary>
    /// Get or set the link of the movie in the site IMDB
    /// </summary>
    public String IMDB { get; set; }

    /// <summary>
    /// Get or set the budget of the movie
    /// </summary>
    public UInt32 Budget { get; set; }

    /// <summary>
    /// Get or set the revenue of the movie
    /// </summary>
    public UInt32 Revenue { get; set; }

    /// <summary>
    /// Get or set the list of studios.
    /// </summary>
    [XmlArrayItem("Studio", IsNullable = false)]
    public String[] Studios { get; set; }

    /// <summary>
    /// Get o rset the aspect ratio
    /// </summary>
    public String VideoAspect { get; set; }

    /// <summary>
    /// Get or set the bit rate of the video file
    /// </summary>
    public UInt16 VideoBitrate { get; set; }

    /// <summary>
    /// Get or set the codec of the video file
    /// </summary>
    public String VideoCodec { get; set; }

    /// <summary>
    /// Get or set the name of the codec
    /// </summary>
    public String VideoCodecRaw { get; set; }

    /// <summary>
    /// Get or set the file size of the video file
    /// </summary>
    public UInt32 VideoFileSize { get; set; }

    /// <summary>
    /// Get or set the heigth of the video
    /// </summary>
    public UInt16 VideoHeight { get; set; }

    /// <summary>
    /// Get or set the length of the video
    /// </summary>
    public String VideoLength { get; set; }

    /// <summary>
    /// Get or set the quality of the video file
    /// </summary>
    public String VideoQuality { get; set; }

    /// <summary>
    /// Get or set the width of the video
    /// </summary>
    public UInt16 VideoWidth { get; set; }

    /// <summary>
    /// Get or set the audio bit rate
    /// </summary>
    public UInt16 AudioBitrate { get; set; }

    /// <summary>
    /// Get or set the number of audio channels
    /// </summary>
    public Byte AudioChannels { get; set; }

    /// <summary>
    /// Get or set the audio codec
    /// </summary>
    public String AudioCodec { get; set; }

    /// <summary>
    /// Get or set the audio raw codec
    /// </summary>
    public String AudioCodecRaw { get; set; }

    /// <summary>
    /// Get or set the audio frequency
    /// </summary>
    public UInt16 AudioFrequency { get; set; }
}
