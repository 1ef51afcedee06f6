/*
 * Declares two document enums: folder kinds, and document property kinds whose Description
 * attributes hold display captions.
 */
using System.ComponentModel;

namespace BDocuments
{
  public enum DocumentFolderTypes
  {
    Normal = 0,
    Dynamic = 1
  }

  /// <summary>
  /// Property types used in document properties
  /// </summary>
  public enum PropertyTypes
  {
    /// <summary>
    /// Values start at 1, so zero matches no property; the caption is read from this Description
    /// attribute.
    /// </summary>
    [Description("Created By")]
    CreatedBy = 1,
    [Description("Created Date")]
    CreatedDate = 2,
    [Description("Report")]
    Report = 3,
    [Description("Job")]
    Job = 4,
    [Description("Document Name")]
    DocumentName = 5,
    [Description("Document Description")]
    DocumentDescription = 6,
    [Description("Document File Extension")]
    DocumentFileExtension = 7
  }
}
