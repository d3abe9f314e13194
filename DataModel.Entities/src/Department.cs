/*
 * Models a department with a name and a master of at most 50 characters each, an integer Id and a
 * list of its classes. DepartmentClasses is the only collection here that creates itself: its
 * getter replaces a null list with an empty ArrayList, so callers can add to it at once. The list
 * is non-generic, so items come back as object. Nothing checks that the items are Class instances
 * or sets their Department.
 */
namespace DataModel.Entities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    
    using Iesi.Collections.Generic;
    
    
    public class Department
    {
        
        private IList _departmentClasses;
        
        private string _master;
        
        private string _name;

        private int _id;
        
        public Department()
        {
        }
        
        public Department(string name, string master)
        {
            this._name = name;
            this._master = master;
        }
        
        public virtual int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        public virtual string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if (((value == null) 
                            || (value.Length <= 50)))
                {
                    this._name = value;
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                }
            }
        }
        
        public virtual string Master
        {
            get
            {
                return this._master;
            }
            set
            {
                // Null or up to 50 characters is accepted; a longer master name throws
                // ArgumentOutOfRangeException and the old value stays.
                if (((value == null) 
                            || (value.Length <= 50)))
                {
                    this._master = value;
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Master", value, value.ToString());
                }
            }
        }
        
        public virtual IList DepartmentClasses
        {
            get
            {
                // Setting the property to null is allowed; the next read then creates a fresh
                // empty list.
                if ((this._departmentClasses == null))
                {
                    this._departmentClasses = new System.Collections.ArrayList();
                }
                return this._departmentClasses;
            }
            set
            {
                this._departmentClasses = value;
            }
        }
    }
}
