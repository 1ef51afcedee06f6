using System;
using System.Data;

namespace ElleNex
{
    /// <summary>
    /// Images of the nodes taken from a column of the bound table (the report and job trees).
    /// </summary>
    public partial class BDBTree
    {
        /// <summary>
        /// Column of DataSource that holds each row's image index.
        /// </summary>
        public string ImageIndexFieldName { get; set; }

        /// <summary>
        /// Builds the nodes from DataSource and gives each node the image index of its row's
        /// ImageIndexFieldName column. True when the nodes were built.
        /// </summary>
        public bool SetNodeImages()
        {
            PopulateTree();
            if (string.IsNullOrEmpty(ImageIndexFieldName))
                return true;
            foreach (DataRow row in DataSource.Rows)
            {
                DBNode node = this[Convert.ToString(row[IDColumn])];
                if (node != null && row[ImageIndexFieldName] != DBNull.Value)
                {
                    node.ImageIndex = Convert.ToInt32(row[ImageIndexFieldName]);
                    node.SelectedImageIndex = node.ImageIndex;
                }
            }
            return true;
        }
    }
}
