namespace Nokia.TeltaLor.FiRe
{
    /// <summary>
    /// The user name and password FiRe requests are made with; Empty makes them anonymous.
    /// </summary>
    public sealed class Credential
    {
        public static readonly Credential Empty = new Credential(string.Empty, string.Empty);

        public Credential(string userName, string password)
        {
            this.UserName = userName;
            this.Password = password;
        }

        public string UserName { get; private set; }

        public string Password { get; private set; }
    }
}
