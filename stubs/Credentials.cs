// Stand-in for the grid framework's credentials (namespaces Aneka.Security and
// Aneka.Security.Windows): a user name and a password.
namespace Aneka.Security
{
    public interface ICredential
    {
        string Username { get; }
    }

    public class UserCredentials : ICredential
    {
        public string Username { get; private set; }
        public string Password { get; private set; }

        public UserCredentials(string username, string password)
        {
            Username = username;
            Password = password;
        }
    }
}

namespace Aneka.Security.Windows
{
    public class WindowsCredentials : Aneka.Security.UserCredentials
    {
        public WindowsCredentials(string username, string password) : base(username, password) { }
    }
}
