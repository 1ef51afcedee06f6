using System;
using System.Collections;
using System.Drawing;

public static partial class Global
{
    /// <summary>
    /// Disposes every disposable item of the collection (the items stay in it).
    /// </summary>
    public static void DisposeCollectionItems(IEnumerable items)
    {
        if (items == null)
            return;
        foreach (object item in items)
        {
            IDisposable disposable = item as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }
    }

    private static Image _gimgResize;

    /// <summary>
    /// The background of the resizing grip of a popup (a blank 12x12 placeholder).
    /// </summary>
    public static Image gimgResize
    {
        get
        {
            if (_gimgResize == null)
                _gimgResize = new Bitmap(12, 12);
            return _gimgResize;
        }
    }
}
