/*
 * Gives derived records an Id, the creating and modifying Employee, and both timestamps;
 * IsReference lets the data contract serializer write shared or circular objects once.
 */
using System;
using System.Runtime.Serialization;

namespace RM.Entities
{
    [DataContract(IsReference = true)]
    public class BaseEntity
    {
        #region Public Virtual Properties

        [DataMember]
        public virtual int Id { get; set; }

        #region Added By and Modified By System Columns

        [DataMember]
        public virtual Employee CreatedBy { get; set; }

        [DataMember]
        public virtual Employee ModifiedBy { get; set; }

        /// <summary>
        /// Non-nullable, so an unset date stays DateTime.MinValue.
        /// </summary>
        [DataMember]
        public virtual DateTime CreatedDate { get; set; }

        [DataMember]
        public virtual DateTime ModifiedDate { get; set; }

        #endregion

        #endregion

    }
}
