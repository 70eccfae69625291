// Stand-in for DevExpress (DevExpress.Utils, DevExpress.Data): the enums and helper types the program calls.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }
    }

    public class TextOptions { public HorzAlignment HAlignment { get; set; } }
    public class AppearanceOptions { public bool UseTextOptions { get; set; } }

    public class AppearanceObject
    {
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    /// <summary>Serialized image list of a designer; the stand-in carries no art.</summary>
    public class ImageCollectionStreamer { }

    public class ImageNames : System.Collections.Generic.Dictionary<int, string>
    {
        public void SetKeyName(int index, string name) { this[index] = name; }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollectionStreamer ImageStream { get; set; }
        /// <summary>Key names of the images; the stand-in has no art, so SetKeyName only records them.</summary>
        public ImageNames Images { get; } = new ImageNames();
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}
