/*
 * Question owns a list of QuestionDetails and each detail points back to its parent; IsReference
 * lets the serializer write that cycle without looping.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RM.Entities
{
    [DataContract(IsReference = true)]
   public class Question : BaseEntity
    {
       [DataMember]
       public virtual string Name { get; set; }

       [DataMember]
       public virtual string Language { get; set; }

       [DataMember]
       public virtual int Experience { get; set; }

       [DataMember]
       public virtual string Technology { get; set; }
       
       /// <summary>
       /// Both sides of the link must be set by the caller; nothing here keeps them in step.
       /// </summary>
       [DataMember]
       public virtual IList<QuestionDetails> QuestionList { get; set; }

    }

    [DataContract(IsReference = true)]
    public class QuestionDetails : BaseEntity
    {
        [DataMember]
        public virtual Question Question { get; set; }
       
        [DataMember]
        public virtual string Content { get; set; }

    }
}
