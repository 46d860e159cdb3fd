using MessagePack;

namespace Tomate
{
    /// <summary>
    /// The device options stored with a project. Get puts a loaded project's options in force;
    /// Set takes the options in force back after the options dialog.
    /// </summary>
    [MessagePackObject(true)]
    public class OptionData
    {
        public bool Rotate;
        public string StartPage;
        public int Language;
        public string Python;
        public int Sleep;
        public int Brightness;
        public int Volume;
        public int FPS;
        public string BacklightPath;
        public bool ScreenMode;
        public SizeData Size2;
        public bool Pointer;
        public bool Rotate90;
        public bool Rotate270;
        public int BrightnessLow;
        public int BrightnessHigh;

        /// <summary>The device size.</summary>
        [IgnoreMember] public Size Size;

        public static void Get(OptionData od)
        {
            Info.Rotate = od.Rotate;
            Info.Rotate90 = od.Rotate90;
            Info.Rotate270 = od.Rotate270;
        }

        public void Set()
        {
            Rotate = Info.Rotate;
            Rotate90 = Info.Rotate90;
            Rotate270 = Info.Rotate270;
            Size = Info.MonitorSize;
        }
    }
}
