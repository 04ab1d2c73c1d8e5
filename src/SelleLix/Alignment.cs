/*
 * Seven alignment choices: none, a corner, or top or bottom middle.
 */
namespace SelleLix
{
    public enum Alignment
    {
        None,
        LeftTop,
        RightTop,
        LeftBot,
        RightBot,
        MiddleTop,
        MiddleBot
    }
}
