/*
 * Models the signed-in user, filled from JSON, stored through the database from Factory and
 * watched through change notifications. LoginAsync checks the credentials, asks the web-service
 * proxy for the user, copies the credentials onto it, stores it and raises OnUserLogin.
 * LogoutAsync deletes by id and raises OnUserLogout with a null sender. Whether someone is logged
 * in is read from the database on each call, not held in memory.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Threading.Tasks;
using SQLite.Net.Attributes;

namespace PelmeZo
{
    public class User : INotifyPropertyChanged
    {
        public static event EventHandler OnUserLogin;
        public static event EventHandler OnUserLogout;

        public User()
        {}

		public static User CreateUserWithJson(string json)
		{
			return JsonConvert.DeserializeObject<User>(json);
		}
        
		/// <summary>
		/// The SQLite primary key, read from the JSON "id" field.
		/// </summary>
		[PrimaryKey]
		[JsonProperty(PropertyName = "id")]
		public string UserId
		{
			get { return m_UserId; }
			set {
				// Returns early when the value is unchanged, compared ordinally, so
				// PropertyChanged fires only on a real change. The other setters do the same.
				if (string.Equals(m_UserId, value, StringComparison.Ordinal))
					return;
				m_UserId = value;
				OnPropertyChanged("UserId");
			}
		}

        [JsonProperty(PropertyName = "prenom")]
        public string Name
        {
            get { return m_Name; }
            set { 
				if (string.Equals(m_Name, value, StringComparison.Ordinal))
					return;
				m_Name = value;
                OnPropertyChanged("Name");
            }
        }

        [JsonProperty(PropertyName = "nom")]
        public string LastName
        {
            get { return m_LastName; }
            set { 
				if (string.Equals(m_LastName, value, StringComparison.Ordinal))
					return;
				m_LastName = value;
                OnPropertyChanged("LastName");
            }
        }

        public string Email
        {
            get { return m_Email; }
            set
            {
				if (string.Equals(m_Email, value, StringComparison.Ordinal))
					return;
				m_Email = value;
				OnPropertyChanged("Email");
			}
        }

        /// <summary>
        /// [Ignore] keeps the password out of the SQLite table, so it is not stored as a column.
        /// </summary>
        [Ignore]
        public string Password
        {
            get { return m_Password; }
            set { 
				if (string.Equals(m_Password, value, StringComparison.Ordinal))
					return;
				m_Password = value;
                OnPropertyChanged("Password");
            }
        }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_UserId,
            m_Name,
            m_LastName,
			m_Email,
			m_Password;

		public async Task<User> ReAuthenticateAsync()
		{

			// Needs a non-empty Email and Password on this instance, or LoginAsync throws
			// InvalidLoginPasswordException.
			return await LoginAsync(Email, Password);
		}

		/// <summary>
		/// Logins the user with email and password.
		/// </summary>
		/// <returns>The user object or null if it fails.</returns>
		public static async Task<User> LoginAsync(string email, string password)
        {
            if (string.IsNullOrEmpty(email)
               || string.IsNullOrEmpty(password))
			{
				// Null or empty credentials throw instead of returning null, so a null result
				// means only that the web-service login failed.
				throw new InvalidLoginPasswordException();
			}

            var wsProxy = Factory.GetInstanceWebServices();

			var user = await wsProxy.LoginAsync(email, password );
            
            //The user is null
            if (user == null)
                return user;

			// The credentials are set before the insert, so the stored copy and the event sender
			// both carry them.
			user.Email = email;
			user.Password = password;
            var database = Factory.GetInstanceDataBase();
            var result = await database.InsertUserAsync(user);
            // Handlers receive the object the database returned, not the one from the web service.
            OnUserLoginInvoke(result);

			return result;
        }

        /// <summary>
        /// Logouts the user with userId.
        /// </summary>
        /// <returns>True if sucess, False invalid userId..</returns>
        /// <param name="userId">User identifier.</param>
        public async static Task<bool> LogoutAsync(string userId)
        {
            var dataBase = Factory.GetInstanceDataBase();
            var success = await dataBase.DeleteUserAsync(userId);
			// The logout event fires even when no row was deleted.
			OnUserLogoutInvoke(null);

			// Compares the deleted row count against zero, so an unknown userId returns false.
			return success > 0;   
        }

		public static bool IsUserLoggedIn()
        {
            return CurrentUser() != null;
        }

        /// <summary>
        /// Verify if exist an Current user.
        /// </summary>
        /// <returns>user object or null.</returns>
        public static User CurrentUser()
		{
			var database = Factory.GetInstanceDataBase();
			return database.GetUser();
		}

        static void OnUserLoginInvoke(User user)
        {
            // Skips raising the event when nothing is subscribed.
            if (OnUserLogin != null){
                OnUserLogin(user, new EventArgs());
            }
        }

        static void OnUserLogoutInvoke(User user)
        {
            if (OnUserLogout != null){
                OnUserLogout(user, new EventArgs());
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // Copies the delegate first, so a handler removed after the null check cannot cause a
            // null call.
            var RaisePropertyChanged = PropertyChanged;
            if (RaisePropertyChanged != null)
                RaisePropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
