namespace BFilter.Conditions
{
    public partial class Conditions
    {
        /// <summary>
        /// A new condition of the list with a free key (S1, S2, ...); add puts it in the list at
        /// once, otherwise the caller adds it.
        /// </summary>
        public static Condition NewCondition(Conditions conditions, bool add)
        {
            Condition condition = new Condition(conditions, true, null, "", 0);
            condition.Key = conditions.GetFreeItemKey(null);
            if (add)
                conditions.Add(condition);
            return condition;
        }
    }
}
