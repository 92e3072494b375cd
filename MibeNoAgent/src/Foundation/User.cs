using System;
using System.IO;
using MibeNo.Framework;

namespace MibeNo.Foundation
{
	/// <summary>
	/// A user of the agent's digest authentication: the name and the stored hash, the md5 of
	/// "user:realm:password" in hex.
	/// </summary>
	public class User
	{
		private string username;
		private string hashedPassword;

		public string Username
		{
			get { return username; }
			set { username = value; }
		}

		public string HashedPassword
		{
			get { return hashedPassword; }
			set { hashedPassword = value; }
		}
	}

	/// <summary>
	/// The users of one realm, kept in an XML file that is read when the manager is made and
	/// written when a user is added or a password set.
	/// </summary>
	public class UserManager : IUserManager
	{
		private string path;
		private string realm;
		private UserCollection users = new UserCollection();

		public UserManager(string path, string realm)
		{
			this.path = path;
			this.realm = realm;
			if (File.Exists(path))
			{
				users = (UserCollection) Xml.Deserialize(path, typeof(UserCollection));
			}
		}

		public string AuthenticationType
		{
			get { return "Digest"; }
		}

		public string Realm
		{
			get { return realm; }
		}

		public bool UserExists(string username)
		{
			return users.ContainsUser(username);
		}

		public bool IsUserPassword(string username, string testPass)
		{
			return UserExists(username) && GetHashedPassword(username) == Hash(username, testPass);
		}

		public string[] GetUserRoles(string username)
		{
			return new string[0];
		}

		public string GetHashedPassword(string username)
		{
			return users[username].HashedPassword;
		}

		public void AddUser(string username, string password)
		{
			User user = new User();
			user.Username = username;
			users.Add(user);
			SetPassword(username, password);
		}

		public void SetPassword(string username, string password)
		{
			users[username].HashedPassword = Hash(username, password);
			Xml.Serialize(path, users);
		}

		private string Hash(string username, string password)
		{
			return Http.GetMD5HashBinHex(username + ":" + realm + ":" + password);
		}
	}
}
