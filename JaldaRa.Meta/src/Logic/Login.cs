using GalreRa.Local;
using GalreRa.Logic;
using GalreRa.l12n;
using GalreRa.Service;

namespace JaldaRa.Meta.Logic
{
	public class Login : LogicBase
	{
        private readonly string mPassword;

        private readonly string mUsername;

        private readonly bool mSaveLogin;


		public Login (string username, string password, bool saveLogin)
		{
			mUsername = username;
			mPassword = password;
			mSaveLogin = saveLogin;
		}

		public override void Execute ()
		{
			UserSettings.Put("savelogin", mSaveLogin);

			if (mSaveLogin)
			{      
				UserSettings.Put("username", mUsername);
				UserSettings.Put("password", mPassword);            
			}
			else 
			{       
				UserSettings.Remove("username");
                UserSettings.Remove("password");
			}

			UserSettings.Save();

			try
			{
				var isLogged = JaldaRaApi.Instance.Login(mUsername, mPassword);
                OnFinished ("Login Succeeded: " + isLogged, isLogged);
			}
			catch (System.Net.WebException e)
			{
				// A server that cannot be reached, does not answer in time or fails with a 5xx status
				// is no wrong password.
				if (e.Status == System.Net.WebExceptionStatus.ConnectFailure || e.Status == System.Net.WebExceptionStatus.NameResolutionFailure
				    || e.Status == System.Net.WebExceptionStatus.Timeout || (int?)(e.Response as System.Net.HttpWebResponse)?.StatusCode >= 500)
				{
					OnFinished (Strings.Get("no_connection"), false);
				}
				else 
				{
					OnFinished (Strings.Get("wrong_credentials"), false);
				}
			}
			catch (System.Exception)
			{
				// A reply that cannot be read is a server problem too.
				OnFinished (Strings.Get("no_connection"), false);
			}

		}
	}
}
