using System;
using System.Collections.Generic;

namespace ElleNex
{
    /// <summary>Where a formula part stands in the formula text.</summary>
    public class FormulaPosition : IComparable<FormulaPosition>
    {
        public FormulaPosition(int start, int length)
        {
            Start = start;
            Length = length;
        }

        public int Start { get; private set; }

        public int Length { get; private set; }

        public int CompareTo(FormulaPosition other)
        {
            return Start.CompareTo(other.Start);
        }
    }

    public partial class FormulaPart
    {
        private List<FormulaPosition> _positions;

        /// <summary>The places of the part in the formula it was found in (its match).</summary>
        public List<FormulaPosition> Positions
        {
            get
            {
                if (_positions == null)
                {
                    _positions = new List<FormulaPosition>();
                    if (Match != null && Match.Success)
                        _positions.Add(new FormulaPosition(Match.Index, Match.Length));
                }
                return _positions;
            }
        }
    }
}
