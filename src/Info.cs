/*
 * Static settings shared by the whole program: platform-dependent folders and files, font
 * defaults, colours, layout margins, grid and zoom limits, and counts used to cap pages, items and
 * histories. Static field initializers run in declaration order, so a field may use only those
 * declared above it, as the paths use Windows and Sep, and Weeks uses Language.
 */
using System.Globalization;

namespace Tomate
{
    /// <summary>
    /// Settings and constants of the program. Folder paths end with a separator.
    /// </summary>
    public static class Info
    {
        /// <summary>
        /// True on Windows NT-based systems; every other platform takes the Unix-style paths and
        /// font file below.
        /// </summary>
        static readonly bool Windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
        static readonly char Sep = Path.DirectorySeparatorChar;

        public static string AppName = "Tomate";
        /// <summary>
        /// 1 for a Japanese UI culture, 0 otherwise; forms replace their Japanese designer texts
        /// with English when it is 0.
        /// </summary>
        public static int Language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? 1 : 0;

        public static string AppFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Tomate") + Sep;
        /// <summary>
        /// Path.GetTempPath already ends with a separator, so plain concatenation gives a valid
        /// folder path.
        /// </summary>
        public static string TempFolder = Path.GetTempPath() + "Tomate" + Sep;
        public static string PartsFolder = AppFolder + "parts" + Sep;
        public static string IniFile = AppFolder + "window.dat";
        public static string IniProjectHistory = AppFolder + "history.txt";
        public static string FontHistoryFile = AppFolder + "fonthistory.txt";
        public static string FontPathList = AppFolder + "fontpath.txt";
        public static string ProductFile = AppFolder + "product.dat";
        public static string ExecuteFile = "TomateRun.exe";
        public static string ZipFile = "package.zip";
        public static string CurrentDirectory = "";

        // Fonts.Init scans the system folder unconditionally and the user folder when it exists.
        public static string SystemFontFolder = Windows ? Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + Sep : "/usr/share/fonts/";
        public static string UserFontFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Windows ? @"Microsoft\Windows\Fonts" : "fonts") + Sep;
        public static Font DefaultFont = new Font(FontFamily.GenericSansSerif, 16f);
        public static string DataFont = Windows ? "micross.ttf" : "DejaVuSans.ttf";
        /// <summary>
        /// Both start at 0.
        /// </summary>
        public static int DefaultFontIndex, DataFontIndex;
        public static char FontSep = ',';
        // Device font sizes are pixels: points at 96 DPI.
        public static float FontSizeFix = 96f / 72f;
        /// <summary>
        /// Starts equal to the size of DefaultFont.
        /// </summary>
        public static float currentFontSize = 16f;
        public static string StrEncode = "utf-8";

        public static Color DefaultColor = Color.Black;
        public static Color DefaultFontColor = Color.Black;
        public static Color DefaultBackColor = Color.White;
        public static Color DefaultPictBackColor = Color.DarkGray;
        public static Color SelectColor1 = Color.Blue;
        public static Color SelectColor2 = Color.White;
        public static Point PictureMargin = new Point(10, 10);
        public static int SelectMargin = 4;
        public static int TextMargin = 2;

        /// <summary>
        /// string.Format(PageFormat, 3) yields Page3.
        /// </summary>
        public static string PageFormat = "Page{0}";
        /// <summary>
        /// OptionData.Set copies this into a project's Size.
        /// </summary>
        public static Size MonitorSize = new Size(800, 480);
        /// <summary>
        /// Set from a loaded project by OptionData.Get and read back by OptionData.Set.
        /// </summary>
        public static bool Rotate, Rotate90, Rotate270;
        public static int GridStep = 10;
        /// <summary>
        /// The grid steps offered; the default GridStep of 10 is one of them.
        /// </summary>
        public static int[] GridStepInt = [1, 2, 5, 10, 20, 50];
        public static float ZoomMax = 14f;
        public const int MAX_ITEM = 1000;
        /// <summary>
        /// Depends on Language, so it must stay below it. Sunday comes first, matching DayOfWeek,
        /// where Sunday is 0.
        /// </summary>
        public static string[] Weeks = Language == 0
            ? ["Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat"]
            : ["日", "月", "火", "水", "木", "金", "土"];

        public static string ProductCode = "";
        /// <summary>
        /// Activate and ProMode start false and Trial starts true.
        /// </summary>
        public static bool Activate, ProMode, Trial = true;
        /// <summary>
        /// Limits named for demo use: 3 pages and 20 items.
        /// </summary>
        public static int MaxPageInDemo = 3;
        public static int MaxObjectInDemo = 20;
        /// <summary>
        /// Ten entries each for the project and font history lists.
        /// </summary>
        public static int MaxProjectHistory = 10;
        public static int MaxFontHistory = 10;
    }
}
