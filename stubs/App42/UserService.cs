// Stands in for the App42 SDK's user service and its User result (com.shephertz.app42.paas.sdk.csharp.user).
using System;

namespace com.shephertz.app42.paas.sdk.csharp.user
{
	public class UserService
	{
		internal UserService() { }

		public void Authenticate(string userName, string pwd, App42CallBack callBack)
		{
			App42Server.Answer(callBack, () =>
			{
				App42Server.UserRec u;
				if (!App42Server.Users.TryGetValue(userName, out u))
					throw new App42Exception("User by the name '" + userName + "' does not exist.", 404, 2000);
				if (u.Password != pwd)
					throw new App42Exception("UserName/Password did not match. Authentication Failed.", 401, 2002);
				// Unlike the App42 SDK, which authenticates against the App42 cloud, this stub
				// checks the App42Server.Users record and stores a new GUID as the session id.
				u.SessionId = Guid.NewGuid().ToString("N");
				return new User(u);
			});
		}

		public void CreateUser(string userName, string pwd, string emailAddress, App42CallBack callBack)
		{
			App42Server.Answer(callBack, () =>
			{
				if (App42Server.Users.ContainsKey(userName))
					throw new App42Exception("User with the name '" + userName + "' already exists.", 400, 2001);
				App42Server.UserRec u = new App42Server.UserRec { Name = userName, Password = pwd, Email = emailAddress };
				App42Server.Users[userName] = u;
				return new User(u);
			});
		}
	}

	public class User
	{
		readonly string userName, email, sessionId;
		readonly bool accountLocked;

		internal User(App42Server.UserRec u)
		{
			userName = u.Name; email = u.Email; sessionId = u.SessionId; accountLocked = u.Locked;
		}

		public string GetSessionId() { return sessionId; }
		public bool IsAccountLocked() { return accountLocked; }

		public override string ToString()
		{
			return App42Server.Json(new { userName, email, sessionId, accountLocked });
		}
	}
}
