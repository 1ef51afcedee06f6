// Stand-in for DevExpress WinForms (namespaces DevExpress.Utils, DevExpress.LookAndFeel, DevExpress.Skins),
// written for this project from its callers; not the vendor's code. Appearance and look-and-feel settings are
// plain holders; the colours handed back come from SystemColors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// A drop-down that shows a control of the stand-in (a popup container, a checked list) under
    /// its owner, and puts it away again.
    /// </summary>
    internal static class DropDownHost
    {
        public static ToolStripDropDown Create(Control content)
        {
            var host = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = content.Size };
            // The host only lends the control to the drop-down; Mono's finalizer of an undisposed host would re-parent it.
            GC.SuppressFinalize(host);
            var dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(host);
            return dropDown;
        }

        /// <summary>Closes the drop-down if it is shown and gives its control back; the field is cleared first.</summary>
        public static void Close(ref ToolStripDropDown dropDown)
        {
            var d = dropDown;
            dropDown = null;
            if (d != null) { if (d.Visible) d.Close(); d.Items.Clear(); }
        }
    }

    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
        /// <summary>Shorthand for HAlignment.</summary>
        public HorzAlignment Alignment { get => HAlignment; set => HAlignment = value; }
    }

    /// <summary>Colour/font settings of a control or part. When an owner control is attached, colours and font
    /// set here are passed on to it.</summary>
    public class AppearanceObject
    {
        Color backColor = Color.Empty, foreColor = Color.Empty;
        Font font;
        internal Control Owner;
        public AppearanceObject() { }
        internal AppearanceObject(Control owner) { Owner = owner; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor { get => backColor; set { backColor = value; if (Owner != null && !value.IsEmpty) Owner.BackColor = value; } }
        public Color ForeColor { get => foreColor; set { foreColor = value; if (Owner != null && !value.IsEmpty) Owner.ForeColor = value; } }
        public Color BorderColor { get; set; }
        public Font Font { get => font; set { font = value; if (Owner != null && value != null) Owner.Font = value; } }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
        public string Format(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable f)
            {
                try { return f.ToString(FormatString, null); } catch (FormatException) { }
            }
            return value.ToString();
        }
    }

    /// <summary>Base of the layout options (what a saved layout contains).</summary>
    public class OptionsLayoutBase
    {
        /// <summary>Options that store and restore everything.</summary>
        public static OptionsLayoutBase FullLayout => new OptionsLayoutBase();
    }

    public class KeyShortcut
    {
        public KeyShortcut() { }
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class ToolTipItem { public string Text { get; set; } public int LeftIndent { get; set; } }
    public class ToolTipTitleItem : ToolTipItem { }
    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
    }

    /// <summary>Mouse arguments with a Handled flag.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public bool Handled { get; set; }
    }

    /// <summary>Serialized image list as stored in a form's resources; holds an ImageList stream when one is given.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer() { }
        internal List<Image> Images = new List<Image>();
    }

    /// <summary>The images of an ImageCollection, reachable by index or key.</summary>
    public class Images : IEnumerable
    {
        readonly List<Image> list = new List<Image>();
        readonly List<string> keys = new List<string>();
        public int Count => list.Count;
        public Image this[int index] => list[index];
        public Image this[string key] { get { int i = keys.IndexOf(key); return i < 0 ? null : list[i]; } }
        public List<string> Keys => keys;
        public int Add(Image image) => Add(image, "");
        public int Add(Image image, string key) { list.Add(image); keys.Add(key ?? ""); return list.Count - 1; }
        public void SetKeyName(int index, string key) { while (keys.Count <= index) { keys.Add(""); list.Add(null); } keys[index] = key ?? ""; }
        public void Clear() { list.Clear(); keys.Clear(); }
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>An image list component.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) : this() { container?.Add(this); }
        public Images Images { get; } = new Images();
        public Size ImageSize { get; set; } = new Size(16, 16);
        ImageCollectionStreamer stream;
        public ImageCollectionStreamer ImageStream
        {
            get => stream;
            set { stream = value; if (value != null) foreach (var i in value.Images) Images.Add(i); }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>Look-and-feel settings; a plain holder.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public string SkinName { get; set; } = "";
        public Color SkinForeColor => SystemColors.ControlText;
    }
}

namespace DevExpress.Skins
{
    using DevExpress.LookAndFeel;

    public class CommonColors { public const string Control = "Control"; }

    public class SkinColor
    {
        public Color ForeColor => SystemColors.ControlText;
        public Color BackColor => SystemColors.Control;
        public Color GetBackColor() => BackColor;
        public Color GetForeColor() => ForeColor;
    }
    public class SkinBorder { public Color All => SystemColors.ControlDark; }
    public class SkinElement
    {
        public SkinColor Color { get; } = new SkinColor();
        public SkinBorder Border { get; } = new SkinBorder();
    }
    public class SkinColors
    {
        public Color GetColor(string name)
        {
            var c = System.Drawing.Color.FromName(name ?? "");
            return c.IsKnownColor ? c : SystemColors.Control;
        }
    }
    /// <summary>A skin; its elements and colours come from the system colours.</summary>
    public class Skin
    {
        readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();
        public SkinColors Colors { get; } = new SkinColors();
        public SkinElement this[string name]
        {
            get { if (!elements.TryGetValue(name ?? "", out var e)) elements[name ?? ""] = e = new SkinElement(); return e; }
        }
    }
    public class CommonSkins
    {
        public const string SkinTextBorder = "TextBorder";
        public const string SkinGroupPanel = "GroupPanel";
        static readonly Skin skin = new Skin();
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => skin;
    }
}
