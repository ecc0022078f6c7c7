// Stand-in for OpenNETCF.Windows.Forms.PictureBox2: a picture box that shows its Image and
// raises Click.
namespace OpenNETCF.Windows.Forms
{
    public class PictureBox2 : System.Windows.Forms.PictureBox
    {
    }
}
