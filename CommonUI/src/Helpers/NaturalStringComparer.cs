using System;
using System.Collections.Generic;

namespace CommonUI.Helpers
{
    /// <summary>
    /// Naturalcomparer used to compare with a string.
    /// </summary>
    /// <seealso cref="NaturalComparer" />
    public class NaturalStringComparer : IComparer<string>
    {
        /// <summary>
        /// The natural comparer.
        /// </summary>
        private readonly NaturalComparer2 naturalComparer;

        /// <summary>
        /// Initializes a new instance of the <see cref="NaturalStringComparer" /> class.
        /// </summary>
        public NaturalStringComparer()
        {
            this.naturalComparer = new NaturalComparer2();
        }

        /// <summary>
        /// Compares two strings using natural sort logic.
        /// </summary>
        /// <param name="x">String x.</param>
        /// <param name="y">String y.</param>
        /// <returns>The result of comparing 2 string.</returns>
        public int Compare(string x, string y)
        {
            // The whole ordering, including how null arguments are treated, comes from
            // NaturalComparer2.DoCompare. This class only supplies the IComparer<string> shape
            // needed by List.Sort or OrderBy.
            return this.naturalComparer.DoCompare(x, y);
        }
    }

    /// <summary>
    /// a custom exception associated to NaturalComparer.
    /// </summary>
    /// <seealso cref="System.Exception" />
    public class NaturalComparerException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NaturalComparerException"/> class.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        public NaturalComparerException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NaturalComparerException"/> class.
        /// </summary>
        public NaturalComparerException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NaturalComparerException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public NaturalComparerException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
