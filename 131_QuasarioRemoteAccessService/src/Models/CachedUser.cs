/*
 * Immutable pair of a user name and an encrypted password string, both set only by the constructor
 * and never changed.
 */
namespace Quasario.RemoteAccessService.Models
{
    public class CachedUser
    {
        public CachedUser(string username, string encryptedPassword)
        {
            Username = username;
            EncryptedPassword = encryptedPassword;
        }
        
        public string Username { get; }
        public string EncryptedPassword { get; }
    }
}
