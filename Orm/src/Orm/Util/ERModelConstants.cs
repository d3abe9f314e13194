/*
 * Holds the same identifier-generator names as the ERModel copy, as read-only strings for code in
 * the Orm.Util namespace to compare against.
 */
namespace Orm.Util
{
	public class ERModelConstants
	{

		// ID Generator types
		public static readonly string IDG_INCREMENT = "increment";
		public static readonly string IDG_NATIVE = "native" ;
		public static readonly string IDG_ASSIGNED = "assigned";
		public static readonly string IDG_IDENTITY = "identity";
		public static readonly string IDG_SEQUENCE = "sequence";
		public static readonly string IDG_HILO = "hilo";
		public static readonly string IDG_SEQ_HILO = "seqhilo";
		public static readonly string IDG_UUID_HEX = "uuid.hex";
	}
}
