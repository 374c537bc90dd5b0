using System;
using System.Xml.Serialization;

/// <summary>
/// File xml for the saving of a episode
/// </summary>
[Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategory("code")]
[XmlType(AnonymousType = true)]
[XmlRootAttribute("Item", Namespace = "", IsNullable = false)]
[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
public class Item
{
    /// <summary>
    /// Get or set the filename
    /// </summary>
    public Object filename { get; set; }

    /// <summary>
    /// Get or set the overview of the episode
    /// </summary>
    public String Overview { get; set; }

    /// <summary>
    /// Get or set the number of episode
    /// </summary>
    public Byte EpisodeNumber { get; set; }

    /// <summary>
    /// Get or set the name of the episode
    /// </summary>
    public String EpisodeName { get; set; }

    /// <summary>
    /// Get or set the season number
    /// </summary>
    public Byte SeasonNumber { get; set; }

    /// <summary>
    /// Get or set the rating of Episode
    /// </summary>
    public Decimal Rating { get; set; }

    /// <summary>
    /// Get or set the guest stars list
    /// the format is the characters '|' and a name
    /// </summary>
    public String GuestStars { get; set; }

    /// <summary>
    /// Get or set the directors list
    /// the format is the characters '|' and a name
    /// </summary>
    public String Directors { get; set; }

    /// <summary>
    /// Get or set the writers list
    /// the format is the characters '|' and a name
    /// </summary>
    public String Writer { get; set; }
}
