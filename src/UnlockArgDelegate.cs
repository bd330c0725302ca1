/*
 * Callback signature that passes a customer identifier and a key string to subscribers.
 */
namespace GardaTec
{
    public delegate void UnlockArgDelegate(string customerId, string key);
}
