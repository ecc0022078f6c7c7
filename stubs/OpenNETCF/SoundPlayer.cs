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

        /// <summary>
        /// Loads first, so that a sample that cannot be read fails here, on the caller's thread,
        /// as the framework's SoundPlayer does, and not on Mono's playing thread, which would end
        /// the process.
        /// </summary>
        public void Play()
        {
            player.Load();
            player.Play();
        }
    }
}
