/*
 * Holds one store account's name and password, and treats two accounts as the same when their
 * usernames match.
 */
using System;

namespace selnevex_melrevo
{
    public class Account : IEquatable<Account>
    {
        protected string username = string.Empty;
        protected string password = string.Empty;
        public bool HasPassword = false;

        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Usernames are compared ordinally and case-sensitively; Password and HasPassword play no
        /// part in equality.
        /// </summary>
        public bool Equals(Account other)
        {
            return Username == other.Username;
        }
        public override string ToString()
        {
            return username;
        }
    }
}
