using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace App.Singletons
{
    /// <summary>
    /// Represents a strongly-typed tuple of 2 elements.
    /// </summary>
    /// <typeparam name="T0">The type of the tuple's first element.</typeparam>
    /// <typeparam name="T1">The type of the tuple's second element.</typeparam>
    internal sealed class ContextReplyPair<T0, T1>
    {
        /// <summary>The item in position 0 of the tuple.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T0 m_item0;
        /// <summary>The item in position 1 of the tuple.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T1 m_item1;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContextReplyPair{T0,T1}"/> class.
        /// </summary>
        /// <param name="item0">The value of the tuple's first component.</param>
        /// <param name="item1">The value of the tuple's second component.</param>
        [DebuggerHidden]
        public ContextReplyPair(T0 item0, T1 item1)
        {
            m_item0 = item0;
            m_item1 = item1;
        }

        /// <summary>
        /// Gets the value of the <see cref="ContextReplyPair{T0,T1}"/>'s first component.
        /// </summary>
        public T0 Context { get { return m_item0; } }
        /// <summary>
        /// Gets the value of the <see cref="ContextReplyPair{T0,T1}"/>'s second component.
        /// </summary>
        public T1 Wreply { get { return m_item1; } }

        /// <summary>
        /// Returns a string that represents the value of this <see cref="ContextReplyPair{T0,T1}"/> instance.
        /// </summary>
        /// <returns>The string representation of this <see cref="ContextReplyPair{T0,T1}"/> instance.</returns>
        [DebuggerHidden]
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append('(');
            // A null element is appended as nothing, so a pair of null and 5 prints as "(, 5)".
            sb.Append(m_item0);
            sb.Append(", ");
            sb.Append(m_item1);
            sb.Append(')');
            return sb.ToString();
        }

        /// <summary>Determines whether the specified <see cref="Object"/> is equal to the current <see cref="Object"/>.</summary>
        /// <param name="obj">The <see cref="Object"/> to compare with the current <see cref="Object"/>.</param>
        /// <returns>true if the specified <see cref="Object"/> is equal to the current <see cref="Object"/>; otherwise, false.</returns>
        [DebuggerHidden]
        public override bool Equals(object obj)
        {
            // Only another pair with exactly the same type arguments can be equal; each element is
            // compared with its type's default comparer, so two null elements count as equal.
            var objTuple = obj as ContextReplyPair<T0, T1>;
            return objTuple != null &&
                EqualityComparer<T0>.Default.Equals(m_item0, objTuple.m_item0) &&
                EqualityComparer<T1>.Default.Equals(m_item1, objTuple.m_item1);
        }

        /// <summary>Returns a hash code for the current <see cref="T:System.Object"/>.</summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
        [DebuggerHidden]
        public override int GetHashCode()
        {
            // Fixed seed and multiplier: equal pairs hash alike across instances and runs, and the
            // element order changes the result.
            int hashCode = 1296187979;
            // unchecked lets the multiply wrap around instead of throwing if the surrounding build
            // checks arithmetic overflow.
            hashCode = unchecked(-1521134295 * hashCode + EqualityComparer<T0>.Default.GetHashCode(m_item0));
            hashCode = unchecked(-1521134295 * hashCode + EqualityComparer<T1>.Default.GetHashCode(m_item1));
            return hashCode;
        }
    }
}
