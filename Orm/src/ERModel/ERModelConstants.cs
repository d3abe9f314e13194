/*
 * Holds the identifier-generator names as shared read-only strings, so code choosing a key
 * generation strategy compares against one spelling; the same set is repeated in Orm.Util.
 */
namespace ERModel
{
	/// <summary>
	/// Summary description for ERModelConstants.
	/// </summary>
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
