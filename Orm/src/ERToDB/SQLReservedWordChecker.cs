namespace ERToDB
{
    /// <summary>
    /// Lazily created singleton. The null check is not locked, so two threads that start at the
    /// same time may each build an instance. This does no harm, because the instance holds no state
    /// beyond a fixed word list.
    /// </summary>
    public class SQLReservedWordChecker
    {
        private SQLReservedWordChecker()
        {
        }

        public static SQLReservedWordChecker getInstance()
        {
            if (_checker == null)
            {
                _checker = new SQLReservedWordChecker();
            }
            return _checker;
        }

        private static SQLReservedWordChecker _checker;

        /// <summary>
        /// Checks if the the specified string is a SQL92 reservedword.
        /// </summary>
        /// <param name="s"> SQL token </param>
        /// <returns> true if s is an ANSI SQL reserved word </returns>
        public bool isReservedWord(string s)
        {
            // The check ignores case, because the input is lower-cased and the list is all lower
            // case. A null s throws.
            for (int i = 0; i < reservedWords.Length; i++)
            {
                if (s.ToLower().Equals(reservedWords[i]))
                {
                    return true;
                }
            }
            return false;
        }

        private readonly string[] reservedWords = { "add", "all", "alter", "and", "as", "asc", "between", "binary", "by", "column", "constraint", "create", "database", "delete", "desc", "distinct", "drop", "exists", "foreign", "from", "fulltext", "group", "having", "ignore", "in", "index", "inner", "insert", "into", "is", "join", "key", "left", "like", "not", "null", "or", "order", "procedure", "primary", "outer", "right", "select", "set", "table", "union", "unique", "update", "values", "view", "where", "with", "xor" };
    }
}
