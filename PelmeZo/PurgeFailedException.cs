/*
 * Exception whose message is the localized purge-cache failure text, read from AppResources at
 * construction.
 */
using System;

namespace PelmeZo
{
    public class PurgeFailedException : Exception
    {
        public PurgeFailedException() : base(PurgeFailedMessage()) { }

        static string PurgeFailedMessage()
        {
            return AppResources.PurgeCacheFailedMessage;
        }
    }
}
