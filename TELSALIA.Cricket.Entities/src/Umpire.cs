/*
 * Holds an umpire's integer identifier and name.
 */
using System;
namespace TELSALIA.Cricket.Entities
{
    public class Umpire
    {
        public Umpire()
        {

        }

        public virtual Int32 Id { get; set; }
        public virtual String Name { get; set; }
    }
}
