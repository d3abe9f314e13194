/*
 * Holds a group's integer identifier and its name, with no behaviour of its own.
 */
using System;
namespace TELSALIA.Cricket.Entities
{
    public class Group
    {
        public virtual Int32 Id { get; set; }
        public virtual String Name { get; set; }
    }
}
