using System;
using System.Xml.Serialization;

/// <summary>
/// Information about one person implied in a Movie
/// </summary>
[Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
[System.ComponentModel.DesignerCategory("code")]
[XmlType(AnonymousType = true)]
public class TitlePerson
{
    /// <summary>
    /// Get or set the name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Get or set the type
    /// Actor, Guest star ...
    /// </summary>
    public string Type { get; set; }

    /// <summary>
    /// Get or set the role, if the person is an actor
    /// </summary>
    public string Role { get; set; }
}
