/*
 * Event signature that carries a sender and an untyped argument object.
 */
namespace GardaTec {
    public delegate void StoreClosedEventType(object sender, object argument);
}
