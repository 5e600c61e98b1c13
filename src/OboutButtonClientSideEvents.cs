/*
 * Persistent settings object for button client events, declaring no members of its own.
 */
namespace Obout.Interface
{
    public class OboutButtonClientSideEvents : OboutPersistentObject
    {

    }
}
