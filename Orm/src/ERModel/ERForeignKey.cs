/*
 * Describes a foreign key in the entity-relationship model: the table and schema on each side, the
 * column names on each side as arrays, and the update and delete actions as strings. All members
 * are plain stored values with no checks.
 */
namespace ERModel
{
    public class ERForeignKey : ERElement
    {
        /// <summary>
        /// The "Reference" and "Referenced" fields are two separate table and schema pairs whose
        /// names differ by one letter, so keep the setters apart.
        /// </summary>
        private string _referenceTable;
        private string _referenceSchema;
        private string _referencedTable;
        private string _referencedSchema;
        private string[] _columns;
        private string[] _refColumns;
        private string _onUpdate;
        private string _onDelete;

        /// <summary>
        /// Unlike ERColumn, this constructor only passes the model to the base and registers with
        /// no owning entity.
        /// </summary>
        public ERForeignKey(ERModel model)
            : base(model)
        {
        }

        public string[] Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        public string[] RefColumns
        {
            get { return _refColumns; }
            set { _refColumns = value; }
        }

        public string ReferencedTable
        {
            get { return _referencedTable; }
            set { _referencedTable = value; }
        }

        public string ReferenceTable
        {
            get { return _referenceTable; }
            set { _referenceTable = value; }
        }

        public string ReferencedSchema
        {
            get { return _referencedSchema; }
            set { _referencedSchema = value; }
        }

        public string ReferenceSchema
        {
            get { return _referenceSchema; }
            set { _referenceSchema = value; }
        }

        /// <summary>
        /// The action text is stored as given, and null is allowed.
        /// </summary>
        public string OnUpdate
        {
            get { return _onUpdate; }
            set { _onUpdate = value; }
        }

        public string OnDelete
        {
            get { return _onDelete; }
            set { _onDelete = value; }
        }
    }
}
