/*
 * Holds one applicant's profile as plain settable properties, with Id and audit fields inherited
 * from BaseEntity. No property is computed from another: name parts, experience, salary and phone
 * pieces are each stored separately, so any consistency between them rests on whoever sets them.
 * Every member is virtual, letting a subclass or runtime proxy override it.
 */
using System;

namespace RM.Entities
{
   public class Candidate : BaseEntity
    {

       public virtual string FirstName
       {
           get;
           set;
       }

       public virtual string LastName
       {
           get;
           set;
       }

       /// <summary>
       /// Stored, not built from FirstName and LastName; setting either part leaves this unchanged.
       /// </summary>
       public virtual string FullName
       {
           get;
           set;
       }

       /// <summary>
       /// A DateTime, not nullable, so an unknown birth date reads as DateTime.MinValue.
       /// </summary>
       public virtual DateTime DoB
       {
           get;
           set;
       }

       public virtual string EmailAddress
       {
           get;
           set;
       }

       public virtual string FatherName
       {
           get;
           set;
       }

       public virtual string Phone
       {
           get;
           set;
       }

       public virtual string ReferedBy
       {
           get;
           set;
       }

       public virtual string AppliedForPost
       {
           get;
           set;
       }

       /// <summary>
       /// Single numeric experience value, independent of the string TotalExpYr and TotalExpMonth
       /// below.
       /// </summary>
       public virtual float TotalExp
       {
           get;
           set;
       }

       public virtual bool ShortListed
       {
           get;
           set;
       }

       /// <summary>
       /// Raw bytes held in memory with the entity; null until a photo is assigned.
       /// </summary>
       public virtual byte[] Photo
       {
           get;
           set;
       }

       public virtual string Resume
       {
           get;
           set;
       }

       public virtual byte[] SolutionFile
       {
           get;
           set;
       }

       public virtual int TimeTaken
       {
           get;
           set;
       }
       

       public virtual string Sex
       {
           get;
           set;
       }

       public virtual string CurrentLocation
       {
           get;
           set;
       }

       public virtual string Country
       {
           get;
           set;
       }

       public virtual string MobileNo
       {
           get;
           set;
       }

       public virtual string CountryCode
       {
           get;
           set;
       }

       public virtual string AreaCode
       {
           get;
           set;
       }

       public virtual string LandLineNo
       {
           get;
           set;
       }

       public virtual string TotalExpYr
       {
           get;
           set;
       }

       public virtual string TotalExpMonth
       {
           get;
           set;
       }

       /// <summary>
       /// Salary is kept as two strings, so no arithmetic or range check applies to either part.
       /// </summary>
       public virtual string CurrAnualSalaryLac
       {
           get;
           set;
       }

       public virtual string CurrAnualSalaryThsnd
       {
           get;
           set;
       }

       public virtual string Currency
       {
           get;
           set;
       }

       public virtual string FuncArea
       {
           get;
           set;
       }
    }
}
