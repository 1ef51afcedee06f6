using System;
using System.ComponentModel;
using ZalriLor.Interfaces;

namespace BDocumentsUI {
  /// <summary>
  /// Types of document property items.
  /// </summary>
  public enum PropertyType {

    /// <summary>
    /// Property unknown.
    /// </summary>
    Unknown = 0,
    /// <summary>
    /// Required item.
    /// </summary>
    RequiredItem = 1,
    /// <summary>
    /// Non required item.
    /// </summary>
    NonRequiredItem = 2,
    /// <summary>
    /// Group item.
    /// </summary>
    Group = 3,
    /// <summary>
    /// All group.
    /// </summary>
    GroupAll = 4,
    /// <summary>
    /// One group.
    /// </summary>
    GroupOne = 5
  }

  /// <summary>
  /// The command is passed by reference, so a handler can replace the string the caller goes on to
  /// use.
  /// </summary>
  public delegate void ProcessPropertyEventHandler(ref string command);

  /// <summary>
  /// Properties can be compared, ordered, cloned and saved to XML.
  /// </summary>
  public interface IDocumentProperty : IIdentifiedMember, IOrdered, IXMLSupport, ICloneable,  System.IComparable {
    string Key { get; }
    string DefaultValue { get; }
    string Source { get; }
    string Caption { get; set; }
    PropertyType Type { get; set; }
    object AdditionalData { get; set; }
    string ParentID { get; set; }
    bool Required { get; set; }
    /// <summary>
    /// Returns false when the copy did not succeed.
    /// </summary>
    bool CopyFrom(IDocumentProperty item);
  }
}
