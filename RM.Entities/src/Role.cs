/*
 * A named role with an Id, referenced by Employee.Role.
 */
namespace RM.Entities
{
    public class Role
    {
        public virtual int Id
        { get; set; }

        public virtual string Name
        { get; set; }
    }
}
