namespace Zenrovex.MobileGames.SlidingLib.Enum
{
    /// <summary>
    /// Music state enum
    /// </summary>
    public enum MusicState
    {        
        /// <summary>
        /// On is value 0, so default(MusicState) is On.
        /// </summary>
        On,
        Off
    }
}
