// Stand-in for the TorneTia engine's licence check: it accepts no key.
namespace TorneTia
{
    public static class Licensing
    {
        /// <summary>
        /// Always refuses, so the trial stays in force.
        /// </summary>
        public static bool Unlock(string customerId, string key)
        {
            return false;
        }
    }
}
