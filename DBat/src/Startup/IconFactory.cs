/*
 * The program's icons. The art is not part of the sources: the database icon is a blank
 * placeholder.
 */
using System.Drawing;

namespace ATSIICore.Icons
{
    public class IconFactory
    {
        public Icon GetDatabaseIcon()
        {
            using (Bitmap blank = new Bitmap(32, 32))
                return Icon.FromHandle(blank.GetHicon());
        }
    }
}
