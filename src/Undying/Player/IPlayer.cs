/*
 * IPlayer declares no members, so any class can implement it without adding code.
 */
namespace Undying.Player
{
    public interface IPlayer
    {
    }
}
