/*
 * Fills an image combo box with one item for each file type in an XML fragment, each shown with
 * its system icon. ProcessFileTypes needs the combo's SmallImages to be an ImageCollection. It
 * puts a prefix in front of the fragment, selects one node, and reads the first attribute of each
 * child as an extension. Icons are stored in the image collection under the lower-case extension,
 * so a repeated extension reuses one image. Failures go to the error handler and return false.
 */
namespace BDocumentsUI
{
    using App.Holders;
    using ZalriLor;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using System;
    using System.Drawing;
    using System.Xml;

    public static class Extensions
    {
        /// <summary>
        /// Returns true only when the whole fragment is processed; items added before an exception
        /// stay in the combo.
        /// </summary>
        public static bool ProcessFileTypes(this RepositoryItemImageComboBox combo, string fileTypesXml)
        {
            bool flag = false;
            try
            {
                ImageCollection images = null;
                if (combo.SmallImages is ImageCollection)
                {
                    images = (ImageCollection) combo.SmallImages;
                }
                else
                {
                    throw new Exception(StringLookup.Get(0x961b));
                }
                XmlDocument doc = new XmlDocument();
                // With no resolver, the XmlDocument does not fetch external DTDs or entities that
                // the XML references.
                doc.XmlResolver = null;
                // The prefix is joined as plain text, so it and fileTypesXml together must form
                // well-formed XML.
                doc.LoadXml(StringLookup.Get(0x9648) + fileTypesXml);
                XmlNode node = doc.SelectSingleNode(StringLookup.Get(0x24a));
                // If the selected node is missing, node is null and the loop throws, which ends in
                // false.
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    if (node2.Attributes.Count > 0)
                    {
                        // Joining with the empty string turns a null value into "" before ToLower,
                        // so "PDF" and "pdf" share one key.
                        string ext = (string.Empty + node2.Attributes[0].Value).ToLower();
                        int num = -1;
                        if (!images.Images.Keys.Contains(ext))
                        {
                            // A type whose icon cannot be found gets no image and no item.
                            Icon icon = IconHelper.GetFileIcon(ext);
                            if (icon != null)
                            {
                                num = images.Images.Add(icon.ToBitmap(), ext);
                            }
                        }
                        else
                        {
                            // The item needs the image's index, not its key, so this scan turns
                            // the key back into a position.
                            for (int i = 0; i < images.Images.Count; i++)
                            {
                                if (images.Images.Keys[i] == ext)
                                {
                                    num = i;
                                    break;
                                }
                            }
                        }
                        if (num != -1)
                        {
                            // An extension listed twice gives two items that share one image.
                            combo.Items.AddRange(new ImageComboBoxItem[] { new ImageComboBoxItem(StringLookup.Get(0xb9df), ext, num) });
                        }
                    }
                }
                flag = true;
            }
            catch (Exception exception)
            {
                ZalriLor.Errors.Handle(exception, ErrorTypes.Database, string.Empty, false, false);
            }
            return flag;
        }
    }
}
