using System.Windows.Forms;

namespace BReport
{
    /// <summary>
    /// The one image list the report and job trees show their node images from.
    /// </summary>
    public class ImageListProvider
    {
        private static ImageListProvider _instance;

        public ImageList ImageList { get; private set; }

        private ImageListProvider(ImageList imageList)
        {
            ImageList = imageList ?? new ImageList();
        }

        /// <summary>
        /// The provider; a given image list becomes its list, null keeps the current one.
        /// </summary>
        public static ImageListProvider Instance(ImageList imageList)
        {
            if (_instance == null)
                _instance = new ImageListProvider(imageList);
            else if (imageList != null)
                _instance.ImageList = imageList;
            return _instance;
        }
    }

    /// <summary>
    /// Finds the image of a report type (0 = folder) in the provider's list: the image is keyed by
    /// the type number.
    /// </summary>
    public class ImageListIndexer
    {
        private readonly ImageListProvider _provider;

        public ImageListIndexer(ImageListProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// Index of the image keyed by the type number, -1 when the list holds none.
        /// </summary>
        public int GetImageIndex(int typeId)
        {
            return _provider.ImageList.Images.IndexOfKey(typeId.ToString());
        }
    }
}
