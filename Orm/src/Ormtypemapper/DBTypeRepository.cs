/*
 * Holds a fixed table of type-mapping records and two lookup tables built from it, shared through
 * one lazily created instance. The first call to instance() runs the private constructor. That
 * constructor fills the record array, indexes each record by its Id in a hashtable, and fills a
 * small table from short type names to fully qualified ones. Later calls return that same object,
 * so the tables are built once. Callers read records through DBTypes or DBTypesMap and resolve
 * names through getJavaFullType, and no member here changes the tables after construction.
 */
namespace Ormtypemapper
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    
    /// <summary>
    /// The constructor is private, so instance() is the only way to obtain an object, and every
    /// caller of it shares the one held in _instance.
    /// </summary>
    public class DBTypeRepository
    {
        /// <summary>
        /// Records in the order they are written in initDBTypes. DBTypes hands out this array
        /// directly, so that order is what callers see.
        /// </summary>
        private DBType[] _dbTypes;
        /// <summary>
        /// Maps each record's Id to the record. Hashtable compares keys with Equals, so a lookup
        /// needs a key equal to the stored Id, and a missing Id yields null rather than an
        /// exception.
        /// </summary>
        private System.Collections.IDictionary _dbTypesMap;
        /// <summary>
        /// Short type name to fully qualified name. It is read only by getJavaFullType, and names
        /// absent from it pass through unchanged.
        /// </summary>
        private System.Collections.IDictionary _javaFullTypesMap;
        /// <summary>
        /// Null until the first successful instance() call, then the single shared repository.
        /// </summary>
        private static DBTypeRepository _instance;

        /// <summary>
        /// Returns the field itself, not a copy, so anything a caller writes into an array slot is
        /// seen by every later caller of the shared instance.
        /// </summary>
        internal virtual DBType[] DBTypes
        {
            get
            {
                return _dbTypes;
            }
        }

        /// <summary>
        /// The same live hashtable that initDBTypes fills, keyed by record Id. Its indexer gives
        /// null for an Id with no record.
        /// </summary>
        internal virtual System.Collections.IDictionary DBTypesMap
        {
            get
            {
                return _dbTypesMap;
            }
        }
        
        /// <summary>
        /// All tables are built synchronously here, so the object is fully populated before
        /// instance() stores it in _instance.
        /// </summary>
        private DBTypeRepository()
        {
            // Every field read by the accessors is null until this call completes.
            initDBTypes();
        }
        
        /// <summary>
        /// Builds the three structures in a fixed order. The array comes first because the Id map
        /// is filled by walking it, and the name table is independent of both.
        /// </summary>
        private void initDBTypes()
        {
            // Each entry is a single DBType built from positional arguments whose meaning is set
            // by DBType's constructor, so a new entry must match that argument list exactly.
            // Several entries share the same leading names and differ only in later values.
            // Looking up by those names alone would not single out one record, which is why the
            // map below is keyed by Id.
            _dbTypes = new DBType[] {
                    new DBType(4, 5, 4, "float", "Float", "float", "Single", 10, "float", -1, "float", -1, "float", 0, "float", 0, "float", -1, "float", -1, "float", -1, "float4", 0, "float", -1, "float", -1, "smallfloat", 0, "float4", 0, "float", -1, "float", 0, "float", -1, "float", 0, "float", -1, "float", 0), 
                    new DBType(5, 5, 4, "float", "Float", "float", "Single", 10, "real", -1, "real", 0, "real", 0, "real", 0, "float", -1, "real", 0, "real", 0, "float4", 0, "real", 0, "real", 0, "real", 0, "float4", 0, "real", 0, "float", 0, "real", 0, "float", 0, "real", 0, "float", 0), 
                    new DBType(6, 6, 5, "double", "Double", "double", "Double", 10, "double", -1, "float", -1, "double", 0, "double", 0, "double precision", 0, "double precision", 0, "double precision", 0, "float8", 0, "double", 0, "double", 0, "informix_float", -1, "float", 0, "double precision", 0, "double precision", 0, "double precision", 0, "double", -1, "double precision", 0, "double", 0), 
                    new DBType(9, 3, 3, "int", "Integer", "integer", "Int32", 10, "integer", -1, "int", 0, "int", 11, "integer", 0, "number", 10, "int", 0, "int", 0, "int4", 0, "integer", 0, "integer", 0, "int", 0, "integer", 0, "integer", 0, "integer", 0, "int", 0, "int", 0, "integer", 0, "integer", 0), 
                    new DBType(10, 3, 3, "int", "Integer", "integer", "Int32", 10, "integer", -1, "int", 0, "mediumint", 9, "integer", 0, "number", 10, "int", 0, "int", 0, "int4", 0, "integer", 0, "integer", 0, "integer", 0, "integer", 0, "integer", 0, "integer", 0, "integer", 0, "int", 0, "integer", 0, "integer", 0), 
                    new DBType(8, 2, 2, "short", "Short", "short", "Int16", 5, "smallint", -1, "smallint", 0, "smallint", 6, "smallint", 0, "number", 5, "smallint", 0, "smallint", 0, "int2", 0, "smallint", 0, "smallint", 0, "smallint", 0, "smallint", 0, "smallint", 0, "smallint", 0, "smallint", 0, "int", 0, "smallint", 0, "smallint", 0), 
                    new DBType(7, 1, 16, "byte", "Byte", "byte", "Byte", 3, "tinyint", -1, "tinyint", 0, "tinyint", 0, "tinyint", 0, "number", 3, "tinyint", 0, "tinyint", 0, "int2", 0, "smallint", 0, "smallint", 0, "smallint", 0, "tinyint", 0, "tinyint", 0, "smallint", 0, "tinyint", 0, "int", 0, "tinyint", 0, "tinyint", 0), 
                    new DBType(16, 4, 20, "long", "Long", "long", "Int64", 19, "bigint", -1, "bigint", 0, "bigint", 20, "bigint", 0, "number", 19, "numeric", 19, "bigint", 0, "int8", 0, "bigint", 0, "bigint", 0, "int8", 0, "bigint", 0, "numeric", 19, "numeric", 18, "longint", 0, "long", 0, "Bigint", 0, "bigint", 0), 
                    new DBType(11, 7, 131, "BigDecimal", "BigDecimal", "big_decimal", "Decimal", 19, "decimal", -1, "decimal", -1, "decimal", -1, "decimal", -1, "number", 19, "decimal", -1, "decimal", -1, "numeric", -1, "decimal", -1, "decimal", -1, "decimal", -1, "decimal", -1, "decimal", -1, "decimal", -1, "decimal", -1, "money", -1, "decimal", -1, "numeric", 0), 
                    new DBType(12, 7, 131, "BigDecimal", "BigDecimal", "big_decimal", "Decimal", 19, "decimal", -1, "money", 0, "decimal", -1, "decimal", -1, "number", 19, "money", 0, "money", 0, "numeric", -1, "decimal", -1, "decimal", -1, "money", -1, "money", 0, "decimal", -1, "decimal", -1, "decimal", -1, "money", -1, "money", 0, "numeric", 0), 
                    new DBType(13, 7, 131, "BigDecimal", "BigDecimal", "big_decimal", "Decimal", 19, "decimal", -1, "decimal", -1, "fixed", -1, "decimal", -1, "number", 19, "decimal", -1, "decimal", -1, "numeric", -1, "decimal", -1, "decimal", -1, "decimal", -1, "decimal", -1, "decimal", -1, "decimal", -1, "decimal", -1, "money", -1, "decimal", -1, "numeric", 0), 
                    new DBType(14, 7, 131, "BigDecimal", "BigDecimal", "big_decimal", "Decimal", 19, "decimal", -1, "smallmoney", 0, "decimal", -1, "decimal", -1, "number", 19, "smallmoney", 0, "smallmoney", 0, "numeric", -1, "decimal", -1, "decimal", -1, "money", -1, "money", 0, "decimal", -1, "decimal", -1, "decimal", -1, "money", -1, "smallmoney", 0, "numeric", 0), 
                    new DBType(15, 7, 131, "BigDecimal", "BigDecimal", "big_decimal", "Decimal", 19, "numeric", -1, "numeric", -1, "numeric", -1, "numeric", -1, "number", 19, "numeric", -1, "numeric", -1, "numeric", -1, "numeric", -1, "numeric", -1, "numeric", -1, "decimal", -1, "numeric", -1, "numeric", -1, "numeric", -1, "money", -1, "numeric", -1, "numeric", 0), 
                    new DBType(51, 7, 131, "decimal", "BigDecimal", "big_decimal", "Decimal", 19, "numeric", -1, "numeric", -1, "numeric", -1, "numeric", -1, "number", 19, "numeric", -1, "numeric", -1, "numeric", -1, "numeric", -1, "numeric", -1, "numeric", -1, "decimal", -1, "numeric", -1, "numeric", -1, "numeric", -1, "money", -1, "numeric", -1, "decimal", 0), 
                    new DBType(1, 0, 11, "boolean", "Boolean", "boolean", "Boolean", 1, "bit", 0, "bit", 0, "tinyint", 1, "bit", 0, "number", 1, "bit", 0, "bit", 0, "bool", 0, "smallint", 0, "smallint", 0, "boolean", 0, "tinyint", 0, "bit", 0, "smallint", 0, "boolean", 0, "boolean", 0, "bit", 0, "integer", 1), 
                    new DBType(2, 0, 11, "boolean", "Boolean", "boolean", "Boolean", 1, "bit", 0, "bit", 0, "tinyint", 1, "bit", 0, "number", 1, "bit", 0, "bit", 0, "bool", 0, "smallint", 0, "smallint", 0, "boolean", 0, "tinyint", 0, "bit", 0, "smallint", 0, "boolean", 0, "boolean", 0, "bit", 0, "integer", 1), 
                    new DBType(3, 0, 11, "boolean", "Boolean", "boolean", "Boolean", 1, "bit", 0, "bit", 0, "tinyint", 1, "boolean", 0, "number", 1, "bit", 0, "bit", 0, "bool", 0, "smallint", 0, "smallint", 0, "boolean", 0, "tinyint", 0, "bit", 0, "smallint", 0, "boolean", 0, "boolean", 0, "bit", 0, "integer", 1), 
                    new DBType(50, 0, 11, "boolean", "Boolean", "true_false", "Boolean", 1, "bit", 0, "bit", 0, "tinyint", 1, "boolean", 0, "number", 1, "bit", 0, "bit", 0, "bool", 0, "smallint", 0, "smallint", 0, "boolean", 0, "tinyint", 0, "bit", 0, "smallint", 0, "boolean", 0, "boolean", 0, "bit", 0, "integer", 1), 
                    new DBType(22, 10, 135, "Timestamp", "Timestamp", "timestamp", "Timestamp", 0, "timestamp", -1, "timestamp", 0, "timestamp", 0, "timestamp", 0, "timestamp", -1, "timestamp", 0, "timestamp", 0, "timestamp", -1, "timestamp", 0, "timestamp", 0, "datetime year to fraction", 5, "date", 0, "timestamp", 0, "timestamp", 0, "timestamp", 0, "datetime", 5, "datetime", 0, "timestamp", 0), 
                    new DBType(20, 10, 135, "Timestamp", "Timestamp", "timestamp", "Timestamp", 7, "timestamp", -1, "datetime", 0, "datetime", 0, "datetime", 0, "date", 0, "datetime", 0, "datetime", 0, "timestamp", -1, "timestamp", 0, "timestamp", 0, "datetime year to fraction", 5, "date", 0, "timestamp", 0, "timestamp", 0, "timestamp", 0, "datetime", 5, "datetime", 0, "timestamp", 0), 
                    new DBType(21, 10, 135, "Timestamp", "Timestamp", "timestamp", "Timestamp", 0, "timestamp", -1, "smalldatetime", 0, "timestamp", 0, "timestamp", 0, "timestamp", -1, "smalldatetime", 0, "smalldatetime", 0, "timestamp", -1, "timestamp", 0, "timestamp", 0, "datetime year to fraction", 5, "date", 0, "timestamp", 0, "timestamp", 0, "timestamp", 0, "datetime", 5, "datetime", 0, "timestamp", 0), 
                    new DBType(17, 9, 7, "Date", "Date", "date", "DateTime", 0, "date", -1, "datetime", 0, "date", 0, "date", 0, "date", 0, "datetime", 0, "datetime", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0), 
                    new DBType(18, 9, 7, "Date", "Date", "date", "DateTime", 0, "date", -1, "datetime", 0, "year", 0, "date", 0, "date", 0, "datetime", 0, "datetime", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0, "date", 0), 
                    new DBType(19, 15, 134, "Time", "Time", "time", "DateTime", 7, "time", -1, "datetime", 0, "time", 0, "time", 0, "timestamp", -1, "datetime", 0, "datetime", 0, "time", -1, "time", 0, "time", 0, "datetime hour to second", 0, "date", 0, "time", 0, "time", 0, "time", 0, "time", 0, "datetime", 0, "time", 0), 
                    new DBType(23, 12, 1, "Blob", "Blob", "blob", "BinaryBlob", 0, "blob", 0, "image", 0, "blob", 0, "longvarbinary", 0, "blob", 0, "image", 0, "image", 0, "bytea", 0, "blob", -1, "blob", -1, "blob", 0, "blob", -1, "blob", -1, "blob", 0, "blob", 0, "object", 0, "longvarbinary", -1, "blob", 0), 
                    new DBType(24, 12, 1, "Blob", "Blob", "blob", "BinaryBlob", 0, "blob", 0, "image", 0, "tinyblob", 0, "longvarbinary", 0, "blob", 0, "image", 0, "image", 0, "bytea", 0, "blob", -1, "blob", -1, "blob", 0, "blob", -1, "blob", -1, "blob", 0, "blob", 0, "object", 0, "longvarbinary", -1, "blob", 0), 
                    new DBType(25, 12, 1, "Blob", "Blob", "blob", "BinaryBlob", 0, "blob", 0, "image", 0, "mediumblob", 0, "longvarbinary", 0, "blob", 0, "image", 0, "image", 0, "bytea", 0, "blob", -1, "blob", -1, "blob", 0, "blob", -1, "blob", -1, "blob", 0, "blob", 0, "object", 0, "longvarbinary", -1, "blob", 0), 
                    new DBType(26, 12, 1, "Blob", "Blob", "blob", "BinaryBlob", 0, "blob", 0, "image", 0, "longblob", 0, "longvarbinary", 0, "blob", 0, "image", 0, "image", 0, "bytea", 0, "blob", -1, "blob", -1, "blob", 0, "blob", -1, "blob", -1, "blob", 0, "blob", 0, "object", 0, "longvarbinary", -1, "blob", 0), 
                    new DBType(27, 14, 200, "String", "String", "string", "String", 255, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar2", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", 0), 
                    new DBType(28, 14, 200, "String", "String", "string", "String", 255, "varchar", -1, "varchar", -1, "varchar", -1, "varchar_ignorecase", -1, "varchar2", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", 0), 
                    new DBType(29, 14, 200, "String", "String", "string", "String", 255, "varchar", -1, "varchar", -1, "varchar", -1, "longvarchar", -1, "varchar2", -1, "varchar", -1, "long varchar", 0, "varchar", -1, "long varchar", 0, "long varchar", 0, "lvarchar", 0, "long varchar", 0, "varchar", -1, "varchar", -1, "varchar", -1, "varchar", 0, "varchar", -1, "varchar", 0), 
                    new DBType(30, 14, 200, "String", "String", "string", "String", 255, "varchar", -1, "nvarchar", -1, "varchar", -1, "varchar", -1, "nvarchar2", -1, "nvarchar", -1, "nvarchar", -1, "varchar", -1, "varchar", -1, "vargraphic", -1, "varchar", -1, "nvarchar", -1, "varchar", -1, "varchar", -1, "nchar varying", -1, "varchar", -1, "varchar", -1, "varchar", 0), 
                    new DBType(46, 14, 200, "String", "String", "string", "String", 255, "varchar", -1, "nvarchar", -1, "varchar", -1, "varchar", -1, "nvarchar2", -1, "nvarchar", -1, "nvarchar", -1, "varchar", -1, "varchar", -1, "long vargraphic", 0, "varchar", -1, "nvarchar", -1, "varchar", -1, "varchar", -1, "nchar varying", -1, "varchar", -1, "varchar", -1, "varchar", 0), 
                    new DBType(31, 14, 200, "String", "String", "string", "String", 255, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "varchar", -1, "varchar", 0), 
                    new DBType(32, 14, 200, "String", "String", "string", "String", 255, "char", -1, "char", -1, "char", -1, "character", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "char", -1, "varchar", -1, "varchar", 0), 
                    new DBType(33, 14, 200, "String", "String", "string", "String", 255, "char", -1, "nchar", -1, "char", -1, "char", -1, "nchar", -1, "nchar", -1, "nchar", -1, "char", -1, "char", -1, "graphic", -1, "char", -1, "nchar", -1, "char", -1, "char", -1, "nchar", -1, "char", -1, "varchar", -1, "varchar", 0), 
                    new DBType(48, 14, 200, "String", "String", "string", "String", 16, "varchar", 16, "uniqueidentifier", 0, "varchar", 16, "varchar", 16, "varchar2", 16, "varchar", 16, "varchar", 16, "varchar", 16, "varchar", 16, "varchar", 16, "varchar", 16, "varchar", 16, "varchar", 16, "varchar", 16, "varchar", 16, "varchar", 16, "varchar", -1, "varchar", 0), 
                    new DBType(34, 14, 1, "String", "String", "text", "StringClob", 0, "clob", 0, "text", 0, "text", 0, "longvarchar", 0, "clob", 0, "text", 0, "text", 0, "text", 0, "clob", -1, "clob", -1, "clob", 0, "clob", -1, "clob", -1, "blob sub_type 1", 0, "clob", 0, "object", 0, "longvarchar", -1, "clob", 0), 
                    new DBType(35, 14, 1, "String", "String", "text", "StringClob", 0, "clob", 0, "text", 0, "tinytext", 0, "longvarchar", 0, "clob", 0, "text", 0, "text", 0, "text", 0, "clob", -1, "clob", -1, "clob", 0, "clob", -1, "clob", -1, "blob sub_type 1", 0, "clob", 0, "object", 0, "longvarchar", -1, "clob", 0), 
                    new DBType(36, 14, 1, "String", "String", "text", "StringClob", 0, "clob", 0, "text", 0, "mediumtext", 0, "longvarchar", 0, "clob", 0, "text", 0, "text", 0, "text", 0, "clob", -1, "clob", -1, "clob", 0, "clob", -1, "clob", -1, "blob sub_type 1", 0, "clob", 0, "object", 0, "longvarchar", -1, "clob", 0), 
                    new DBType(37, 14, 1, "String", "String", "text", "StringClob", 0, "clob", 0, "text", 0, "longtext", 0, "longvarchar", 0, "clob", 0, "text", 0, "text", 0, "text", 0, "clob", -1, "clob", -1, "clob", 0, "clob", -1, "clob", -1, "blob sub_type 1", 0, "clob", 0, "object", 0, "longvarchar", -1, "clob", 0), 
                    new DBType(38, 14, 1, "String", "String", "text", "StringClob", 0, "clob", 0, "ntext", 0, "text", 0, "longvarchar", 0, "clob", 0, "text", 0, "text", 0, "text", 0, "clob", -1, "clob", -1, "clob", 0, "clob", -1, "clob", -1, "blob sub_type 1", 0, "clob", 0, "object", 0, "longvarchar", -1, "clob", 0), 
                    new DBType(45, 14, 1, "String", "String", "text", "StringClob", 0, "clob", 0, "text", 0, "text", 0, "longvarchar", 0, "clob", 0, "text", 0, "xml", 0, "text", 0, "clob", -1, "clob", -1, "clob", 0, "clob", -1, "clob", -1, "blob sub_type 1", 0, "clob", 0, "object", 0, "longvarchar", -1, "clob", 0), 
                    new DBType(47, 14, 1, "String", "String", "text", "String", 0, "clob", 0, "text", 0, "text", 0, "longvarchar", 0, "clob", 0, "text", 0, "xml", 0, "text", 0, "clob", -1, "dbclob", 0, "clob", 0, "clob", -1, "clob", -1, "blob sub_type 1", 0, "clob", 0, "object", 0, "longvarchar", -1, "clob", 0), 
                    new DBType(52, 14, 1, "Clob", "Clob", "clob", "StringClob", 0, "clob", 0, "text", 0, "text", 0, "longvarchar", 0, "clob", 0, "text", 0, "xml", 0, "text", 0, "clob", -1, "clob", -1, "clob", 0, "clob", -1, "clob", -1, "blob sub_type 1", 0, "clob", 0, "object", 0, "longvarchar", -1, "clob", 0), 
                    new DBType(39, 11, 204, "byte[]", "byte[]", "binary", "Byte[]", 1000, "binary", -1, "binary", -1, "binary", -1, "binary", -1, "raw", -1, "binary", -1, "binary", -1, "bytea", 0, "varchar($l) for bit data", -1, "varchar($l) for bit data", -1, "byte", 0, "byte varying", -1, "varbinary", 0, "blob", 0, "bit", -1, "binary", 0, "varbinary", -1, "blob", 0), 
                    new DBType(40, 11, 204, "byte[]", "byte[]", "binary", "Byte[]", 2000, "varbinary", -1, "varbinary", -1, "varbinary", -1, "longvarbinary", 0, "long raw", 0, "varbinary", -1, "varbinary", -1, "bytea", 0, "long varchar for bit data", 0, "long varchar for bit data", 0, "byte", 0, "byte varying", -1, "lvarbinary", -1, "blob", 0, "bit varying", -1, "binary", 0, "longvarbinary", -1, "blob", 0), 
                    new DBType(41, 11, 204, "byte[]", "byte[]", "binary", "Byte[]", 2000, "varbinary", -1, "varbinary", -1, "varbinary", -1, "longvarbinary", 0, "long raw", 0, "varbinary", -1, "varbinary", -1, "bytea", 0, "long varchar for bit data", 0, "long varchar for bit data", 0, "byte", 0, "byte varying", -1, "lvarbinary", -1, "blob", 0, "bit varying", -1, "binary", 0, "longvarbinary", -1, "blob", 0), 
                    new DBType(42, 8, 129, "char", "Character", "character", "Char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", -1, "char", 0), 
                    new DBType(43, 8, 129, "char", "Character", "character", "Char", 1, "char", 1, "char", 1, "char", 1, "character", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", -1, "char", 0), 
                    new DBType(44, 8, 129, "char", "Character", "character", "Char", 1, "char", 1, "nchar", 1, "char", 1, "char", 1, "nchar", 1, "nchar", 1, "nchar", 1, "char", 1, "char", 1, "graphic", 1, "char", 1, "char", 1, "char", 1, "char", 1, "nchar", 1, "char", 1, "char", -1, "char", 0), 
                    new DBType(53, 0, 11, "boolean", "Boolean", "yes_no", "YesNo", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 1, "char", 0)};

            // Created after the array so that every record exists before it is indexed.
            _dbTypesMap = new Hashtable();
            
            // Walks the array in declaration order, adding one map entry per record.
            for (int i = 0; i < _dbTypes.Length; i++)
            {
                // Hashtable.Add throws ArgumentException on a key already present, so two records
                // with the same Id make construction fail. Because this runs inside instance(),
                // the exception reaches the first caller, _instance stays null, and the next call
                // tries to build again.
                _dbTypesMap.Add(_dbTypes[i].Id, _dbTypes[i]);
            }

            // Filled independently of the record array. Only the names added below are ever
            // expanded.
            _javaFullTypesMap = new Hashtable();
            
            // Keys are compared case-sensitively: "Date" maps to "java.util.Date", but "date" has
            // no entry and would be returned as it is.
            _javaFullTypesMap.Add("Date", "java.util.Date");
            _javaFullTypesMap.Add("Time", "java.sql.Time");
            _javaFullTypesMap.Add("Timestamp", "java.sql.Timestamp");
            // The record array also uses this short name, so those records resolve to the
            // qualified form through getJavaFullType.
            _javaFullTypesMap.Add("BigDecimal", "java.math.BigDecimal");
            _javaFullTypesMap.Add("Clob", "java.sql.Clob");
            // Short names used in the records but not added here, such as "String", "Float" or
            // "byte[]", come back unchanged from getJavaFullType.
            _javaFullTypesMap.Add("Blob", "java.sql.Blob");
        }

        /// <summary>
        /// Lazily creates the shared repository on first use and returns it on every call.
        /// </summary>
        internal static DBTypeRepository instance()
        {
            // Both the null test and the assignment sit inside the lock, so two threads calling at
            // once cannot each build a repository. The lock is still taken on every call after
            // creation.
            lock (typeof(DBTypeRepository))
            {
                // True only until a construction has completed without throwing.
                if (_instance == null)
                {
                    // If the constructor throws, this assignment never happens, so a failed build
                    // leaves nothing half-made in _instance.
                    _instance = new DBTypeRepository();
                }
                // Every call after the first successful one returns this same object.
                return _instance;
            }
        }

        /// <summary>
        /// Expands a short name through _javaFullTypesMap: "Timestamp" gives "java.sql.Timestamp",
        /// while "String" has no entry and gives "String".
        /// </summary>
        internal virtual string getJavaFullType(string aJavaType)
        {
            // Hashtable's indexer returns null for a missing key and throws ArgumentNullException
            // for a null key, so aJavaType must not be null.
            object type = this._javaFullTypesMap[aJavaType];
            // Null here only means the name has no entry, because no null value is ever stored in
            // the table.
            if (type == null)
            {
                // An unmapped name is returned unchanged rather than as null, so callers always
                // get a usable string back for non-null input.
                return aJavaType;
            }
            // Every value added to the table is a string, so this cast cannot fail.
            return ((string)(type));
        }

    }
}
