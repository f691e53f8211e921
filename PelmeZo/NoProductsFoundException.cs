/*
 * Exception whose message is the localized no-products text, read from AppResources when the
 * exception is built.
 */
using System;

namespace PelmeZo
{
    public class NoProductsFoundException : Exception
    {
        public NoProductsFoundException() : base(NoProductsMessage()) { }

        static string NoProductsMessage()
        {
            return AppResources.NoProductsFoundOnStoreMessage;
        }
    }
}
