/*
 * Holds the settings of one column in an entity-relationship model, such as key flags, type code,
 * length, scale, nullability, id generator, constraints, default and comment. The constructor
 * attaches the column to its owning entity, and the column keeps a per-database map of user type
 * names. Apart from that map and HasCheckConstraint, members only store values and apply no
 * checks.
 */
using System;
using System.Collections;

namespace ERModel
{

    public class ERColumn : ERElement
    {
        private bool _primaryKey = false;
        private bool _foreignKey = false;
        private string _referencedColumn;
        private int _type;
        private int _length;
        private bool _nullable;
        private string _idGenerator;
        private string _idGeneratorKey;
        private bool _unique;
        private string _checkConstraint;
        private string _defaultValue;
        private int _scale;
        private readonly EREntity _entity;
        private string _comment;
        private Hashtable _userTypes;

        /// <summary>
        /// The entity must not be null, because its model is read for the base constructor before
        /// anything else runs; the column then registers itself with that entity, so creating it is
        /// enough to add it.
        /// </summary>
        public ERColumn(EREntity entity) : base(entity.GetModel())
        {
            _entity = entity;
            _entity.AddElement(this);
            _userTypes = new Hashtable();
        }

        public EREntity GetEntity()
        {
            return _entity;
        }

        public bool ForeignKey
        {
            get { return _foreignKey; }
            set { _foreignKey = value; }
        }

        public string ReferencedColumn
        {
            get { return _referencedColumn; }
            set { _referencedColumn = value; }
        }

        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public bool Nullable
        {
            get { return _nullable; }
            set { _nullable = value; }
        }

        public bool PrimaryKey
        {
            get { return _primaryKey; }
            set { _primaryKey = value; }
        }

        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string IdGenerator
        {
            get { return _idGenerator; }
            set { _idGenerator = value; }
        }

        public string IdGeneratorKey
        {
            get { return _idGeneratorKey; }
            set { _idGeneratorKey = value; }
        }

        public string CheckConstraint
        {
            get { return _checkConstraint; }
            set { _checkConstraint = value; }
        }

        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        /// <summary>
        /// A null or zero-length constraint both count as no constraint, so callers can test this
        /// instead of checking the string twice.
        /// </summary>
        public bool HasCheckConstraint()
        {
            return (_checkConstraint != null && _checkConstraint.Length > 0);
        }

        public bool Unique
        {
            get { return _unique; }
            set { _unique = value; }
        }

        public int Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }

        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }


        /// <summary>
        /// Hashtable.Add throws ArgumentException if this database kind already has a user type, so
        /// each kind can be set only once per column.
        /// </summary>
        public void AddUserType(int aDBType, string aType)
        {
            _userTypes.Add(aDBType, aType);
        }

        /// <summary>
        /// Returns null when no user type was added for the given kind, because the Hashtable
        /// indexer yields null for a missing key.
        /// </summary>
        public string GetUserType(int aDBType)
        {
            return (string)_userTypes[aDBType];
        }


    }
}
