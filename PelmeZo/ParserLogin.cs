/*
 * Builds a User from login JSON on a worker thread; null JSON gives null.
 */
namespace PelmeZo
{
	using System.Threading.Tasks;

	public class ParserLogin
	{
		public static async Task<User> ParseAsync(string json)
		{
			User user = null;

			await Task.Run(() =>
			{
				if (json != null)
				{
					user = User.CreateUserWithJson(json);
				}
			});

			return user;
		}
	}
}
