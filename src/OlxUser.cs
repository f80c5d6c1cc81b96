/*
 * Wraps one user data object in a settable property named data, which stays null until assigned.
 */
using System.Dynamic;

namespace Obsalin
{
    public class OlxUser
    {
        private OlxUserData userData;

        public OlxUserData data
        {
            get
            {
                return this.userData;
            }
            set
            {
                this.userData = value;
            }
        }
    }

    /// <summary>OlxUser's data; nothing reads a member of it.</summary>
    public class OlxUserData { }
}
