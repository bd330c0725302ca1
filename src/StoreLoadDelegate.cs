/*
 * Callback signature that reports which kind of store to load and its paths.
 */
namespace GardaTec
{
    public delegate void StoreLoadDelegate(object sender, TorneTia.StoreType storeType, string[] storePaths);
}
