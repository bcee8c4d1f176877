namespace Zenrovex.MobileGames.SlidingLib.Enum
{
    /// <summary>
    /// Game type enum
    /// </summary>
    public enum GameEnum
    {
        /// <summary>
        /// ForKidApple is value 0, so default(GameEnum) is ForKidApple.
        /// </summary>
        ForKidApple,
        Easy,
        Medium,
        Hard,
        VeryHard,
        Custom,
        Picture
    }
}
