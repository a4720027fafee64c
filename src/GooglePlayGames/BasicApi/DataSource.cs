/*
 * Two read modes: ReadCacheOrNetwork is 0 and ReadNetworkOnly is 1.
 */
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1,
    }
}
