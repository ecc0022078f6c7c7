// Stand-in for OpenNETCF.Media.SoundPlayer: hands on to System.Media.SoundPlayer.
namespace OpenNETCF.Media
{
    public class SoundPlayer
    {
        private System.Media.SoundPlayer player = new System.Media.SoundPlayer();

        public string SoundLocation
        {
            get { return player.SoundLocation; }
            set { player.SoundLocation = value; }
        }

        public void Play()
        {
            player.Play();
        }
    }
}
