/*
 * Serves the dialog texts as fixed English strings and the embedded files as byte arrays. Each
 * file property reads its resource anew on every access and returns a fresh array, so a caller
 * using one repeatedly should keep it.
 */
namespace Tomate.Properties
{
    /// <summary>
    /// English texts (the Japanese ones are at their callers) and the files embedded from this
    /// folder under the names Tomate.Properties.&lt;file&gt;.
    /// </summary>
    internal static class Resources
    {
        internal static string SaveProject => "Do you want to save the changes?";
        internal static string RemoveTab => "Are you sure you want to delete the page?\nThis cannot be undone.";
        internal static string AlreadyUse => "This ID is already in use.";
        internal static string ProjectLoad => "Open project";
        internal static string ProjectSave => "Save project";
        internal static string PageSave => "Save page";
        internal static string PageLoad => "Insert page";
        internal static string SaveAsImg => "Save as image";

        internal static byte[] hand_cursor => Read("hand.cur");
        internal static byte[] Parts => Read("Parts.zip");
        internal static byte[] PAD => Read("PAD.tpage");
        internal static byte[] MSG => Read("MSG.tpage");
        internal static byte[] SEL => Read("SEL.tpage");

        static byte[] Read(string name)
        {
            // The name must match the embedded name exactly; an unknown name gives a null stream,
            // and CopyTo then throws.
            using var s = typeof(Resources).Assembly.GetManifestResourceStream("Tomate.Properties." + name);
            using var m = new MemoryStream();
            s.CopyTo(m);
            return m.ToArray();
        }
    }
}
