/*
 * Two independent groups of integer keys. The values 1 and 2 appear in both groups, so a key has
 * meaning only within its own group.
 */
namespace Orm.Util
{
    public class ORMBaseConstants
    {
        public const int KEY_MUL_ONE_TO_MANY = 1;
        public const int KEY_MUL_MANY_TO_MANY = 2;

        public const int KEY_ORDERS = 1;
        public const int KEY_ORDERBY= 2;
        public const int KEY_ADELIVERYNOTE  = 3;
        public const int KEY_LINES = 4;
        public const int KEY_AORDER = 5;


    }
}
