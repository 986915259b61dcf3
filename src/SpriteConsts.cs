/*
 * Holds rich-text sprite and colour tags for labels, and CoinPrice(25) builds "25<sprite
 * name=coin>".
 */
namespace Zalvevex
{
    public static class SpriteConsts
    {

        public const string exp = "<sprite name=exp>";
        public const string coin = "<sprite name=coin>";
        public const string ad = "<sprite name=ad>";
        public const string colorEnd = "</color>";
        public static string CoinPrice(int coins)
        {
            return coins.ToString() + coin;            
        }

    }
}
