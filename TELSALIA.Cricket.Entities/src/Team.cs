/*
 * Holds a team's name, captain and group as integers, plus its Points and a Double RunRate,
 * neither of which is calculated here.
 */
using System;
namespace TELSALIA.Cricket.Entities
{
    public class Team
    {
        public Team()
        {
        }

        public virtual Int32 Id { get; set; }
        public virtual String Name { get; set; }
        public virtual Int32 Captain { get; set; }
        public virtual Int32 Group { get; set; }
        public virtual Int32 Points { get; set; }
        public virtual Double RunRate { get; set; }

    }
}
