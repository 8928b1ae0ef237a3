/*
 * Holds image paths for normal, hover and checked looks, deriving the last two from the normal
 * path: btn.png gives btn_h.png and btn_c.png.
 */
namespace Beldevo.Configuration
{
    internal class BackgroundImage
    {
        public BackgroundImage(string path)
        {
            this.NormalState = path;
            // Replace changes every ".png" in the path, and a path without it leaves all three
            // states equal.
            this.HoverState = path.Replace(".png", "_h.png");
            this.CheckedState = path.Replace(".png", "_c.png");
        }

        public string NormalState
        {
            get;
            set;
        }

        public string HoverState
        {
            get;
            set;
        }

        public string CheckedState
        {
            get;
            set;
        }
    }
}
