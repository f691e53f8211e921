/*
 * Carries the outcome of a query as an optional exception plus an optional response of type T.
 */
using System;

namespace PelmeZo
{
    public class QueryResult<T>
    {
        public QueryResult() { }
        public Exception Exception { get; set; }
        public T Response { get; set; }

        public bool HasSucceed
        {
            get
            {
                // Success needs both no exception and a non-null response; a result holding an
                // exception and data reports HasException and HasData but not HasSucceed.
                return Exception == null && Response != null;
            }
        }
        public bool HasException
        {
            get
            {
                return Exception != null;
            }
        }
        public bool HasData
        {
            get
            {
                return Response != null;
            }
        }
    }
}
