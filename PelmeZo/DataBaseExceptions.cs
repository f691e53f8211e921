using System;
using System.Collections;

namespace PelmeZo
{
    /// <summary>
    /// Carries the items that could not be written and the database error as innerException.
    /// </summary>
    public class DataBaseInsertException : Exception
    {
        public DataBaseInsertException(IEnumerable items, Exception innerException) : base(innerException.Message, innerException)
        {
            Items = items;
        }

        public IEnumerable Items { get; set; }
    }

    /// <summary>
    /// Carries the keys that could not be deleted and the database error as innerException.
    /// </summary>
    public class DataBaseDeleteException : Exception
    {
        public DataBaseDeleteException(IEnumerable keys, Exception innerException) : base(innerException.Message, innerException)
        {
            Keys = keys;
        }

        public IEnumerable Keys { get; set; }
    }
}
