/*
 * A staff account with login email, password and one Role; BaseEntity's CreatedBy and ModifiedBy
 * point to it.
 */
namespace RM.Entities
{
  public  class Employee
   {
       public virtual int Id
       { get; set; }

       public virtual string FirstName
       { get; set; }

       public virtual string LastName
       { get; set; }

       public virtual string EmailAddress
       { get; set; }

       public virtual string Password
       { get; set; }

       public virtual Role Role
       { get; set; }
       
    }
}
