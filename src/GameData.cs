/*
 * Serializable record of player progress, saved as "GameData"; LastLogin drives the offline coin
 * calculation on load.
 */
using System;

namespace OBRETIX
{
    [Serializable]
    internal sealed class GameData
    {
        public double Coin;
        public int Diamond;
        public bool IsAdsRemoved;
        public bool IsGameRated;
        public bool IsTwitterFollowed;
        public bool IsFacebookLiked;
        public DateTime LastLogin;
    }
}
