namespace PelmeZo
{
	using System;

	/// <summary>
	/// The message comes from AppResources, so it follows the current UI culture at the moment of
	/// construction.
	/// </summary>
	public class InvalidLoginPasswordException : Exception
	{
		/// <summary>
		///  Instantiates a new InvalidLoginPasswordException object.
		/// </summary>
		public InvalidLoginPasswordException() : base(InvalidLoginPasswordMessage())
		{
		}

		private static string InvalidLoginPasswordMessage()
		{
			return AppResources.InvalidLoginPasswordMessage;
		}
	}

	/// <summary>
	/// Wraps the underlying network error as innerException and shows a localized message.
	/// </summary>
	public class NoInternetConnectionException : Exception
	{
		/// <summary>
		///  Instantiates a new NoInternetConnectionException object.
		/// </summary>
		public NoInternetConnectionException(Exception innerException)
			: base(NoInternetMessage(), innerException)
		{
		}

		private static string NoInternetMessage()
		{
			return AppResources.NoInternetMessage;
		}
	}

	/// <summary>
	/// Keeps the original parse failure as innerException behind a localized message.
	/// </summary>
	public class ParsingResponseException : Exception
	{
		/// <summary>
		///  Instantiates a new ParsingResponseException object.
		/// </summary>
		public ParsingResponseException(Exception innerException)
			: base(ParsingResponseMessage(), innerException)
		{
		}

		private static string ParsingResponseMessage()
		{
			return AppResources.ParsingResponseMessage;
		}
	}
}
