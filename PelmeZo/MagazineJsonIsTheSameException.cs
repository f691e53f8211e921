/*
 * Exception type with an empty message, carrying no data beyond its type.
 */
using System;

namespace PelmeZo
{
    public class MagazineJsonIsTheSameException : Exception
    {
        public MagazineJsonIsTheSameException() : base(String.Empty) { }
    }
}
