// Placeholder art: every image is the same blank picture (Resources/blank.png).
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace RenreZa.Properties
{
    internal class Resources
    {
        static ResourceManager resourceMan = new ResourceManager("RenreZa.Properties.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        static Bitmap Get(string name)
        {
            return (Bitmap)resourceMan.GetObject(name, Culture);
        }

        internal static Bitmap ChartTrendline { get { return Get("ChartTrendline"); } }
        internal static Bitmap FrameSaveCurrentAs { get { return Get("FrameSaveCurrentAs"); } }
        internal static Bitmap GroupPlay { get { return Get("GroupPlay"); } }
        internal static Bitmap OutlineViewClose { get { return Get("OutlineViewClose"); } }
        internal static Bitmap _00177 { get { return Get("_00177"); } }
        internal static Bitmap _00178 { get { return Get("_00178"); } }
        internal static Bitmap _00418 { get { return Get("_00418"); } }
        internal static Bitmap _00420 { get { return Get("_00420"); } }
        internal static Bitmap _00545 { get { return Get("_00545"); } }
        internal static Bitmap _00566 { get { return Get("_00566"); } }
        internal static Bitmap _00608 { get { return Get("_00608"); } }
        internal static Bitmap _00748 { get { return Get("_00748"); } }
        internal static Bitmap _01894 { get { return Get("_01894"); } }
        internal static Bitmap _02648 { get { return Get("_02648"); } }
        internal static Bitmap _02649 { get { return Get("_02649"); } }
        internal static Bitmap _03823 { get { return Get("_03823"); } }
        internal static Bitmap _03850 { get { return Get("_03850"); } }
        internal static Bitmap _04266 { get { return Get("_04266"); } }
        internal static Bitmap _07431 { get { return Get("_07431"); } }
        internal static Bitmap _09524 { get { return Get("_09524"); } }
        internal static Bitmap application_view_icons { get { return Get("application_view_icons"); } }
        internal static Bitmap dontFileSave { get { return Get("dontFileSave"); } }
        internal static Bitmap report_magnify { get { return Get("report_magnify"); } }
        internal static Bitmap toolPuse { get { return Get("toolPuse"); } }
        internal static Bitmap toolmeter { get { return Get("toolmeter"); } }
        internal static Bitmap toolsearch { get { return Get("toolsearch"); } }
        internal static Bitmap toolselect { get { return Get("toolselect"); } }
        internal static Bitmap toolset { get { return Get("toolset"); } }
        internal static Bitmap toolwav { get { return Get("toolwav"); } }
    }
}
