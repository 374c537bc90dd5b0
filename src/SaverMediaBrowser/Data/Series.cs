using System;
using System.Xml.Serialization;

/// <summary>
/// File xml for the saving of a serie
/// </summary>
[Serializable()]
[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
[System.ComponentModel.DesignerCategory("code")]
[System.Diagnostics.DebuggerStepThrough()]
[XmlType(AnonymousType = true)]
[XmlRootAttribute("Series", Namespace = "", IsNullable = false)]
public class Series
{
    /// <summary>
    /// Get or set the id in the website IMDB
    /// </summary>
    public UInt32 id { get; set; }

    /// <summary>
    /// Get or set the url of banner
    /// </summary>
    public String banner { get; set; }

    /// <summary>
    /// Get or set the overview of the serie
    /// </summary>
    public String Overview { get; set; }

    /// <summary>
    /// Get or set the name of serie
    /// </summary>
    public String SeriesName { get; set; }

    /// <summary>
    /// Get or set the list of actors
    /// the format is the character '|' and the name of the actor 
    /// </summary>
    public String Actors { get; set; }

    /// <summary>
    /// Get or set the genre list
    /// the format is the character '|' and the name of the genre
    /// </summary>
    public String Genre { get; set; }

    /// <summary>
    /// Get or set the content rating
    /// </summary>
    public String ContentRating { get; set; }

    /// <summary>
    /// Get or set the running time
    /// </summary>
    public Byte Runtime { get; set; }

    /// <summary>
    /// Get or set the rating
    /// </summary>
    public Decimal Rating { get; set; }

    /// <summary>
    /// Get or set the network list
    /// the format is the character '|' and the name of the studio
    /// </summary>
    public String Network { get; set; }
}
