/*
 * Groups registrations so their handlers stay reachable until they are released together; the
 * keyed map creates a group on the first add for a key, and release releases and forgets that
 * group, so a later add under the same key starts a fresh one.
 */
using System.Collections.Generic;

namespace SynoRel.concurrent
{
    /// <summary>
    /// Holds registrations, and so their handlers, until they are released together.
    /// </summary>
    public class RegistrationGroup
    {
        /// <summary>
        /// Holding the registrations keeps their handlers alive, since the streams hold handlers
        /// only weakly.
        /// </summary>
        private readonly List<Registration> registrations = new List<Registration>();

        public void addRegistration(Registration registration)
        {
            registrations.Add(registration);
        }

        public void releaseAll()
        {
            foreach (Registration registration in registrations)
                registration.release();

            registrations.Clear();
        }
    }

    /// <summary>
    /// Registration groups by key, each released on its own.
    /// </summary>
    public class RegistrationGroupMap<Key>
    {
        private readonly Dictionary<Key, RegistrationGroup> groups = new Dictionary<Key, RegistrationGroup>();

        public void addRegistration(Key key, Registration registration)
        {
            RegistrationGroup group;
            if (!groups.TryGetValue(key, out group))
            {
                group = new RegistrationGroup();
                groups[key] = group;
            }

            group.addRegistration(registration);
        }

        public void release(Key key)
        {
            RegistrationGroup group;
            if (groups.TryGetValue(key, out group))
            {
                group.releaseAll();
                // Removing the key makes a release of an unknown or already released key do
                // nothing.
                groups.Remove(key);
            }
        }
    }
}
