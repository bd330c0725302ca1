/*
 * Callback signature that passes a single boolean value to its subscriber.
 */
namespace GardaTec
{
    public delegate void BoolArgDelegate(bool arg);
}
