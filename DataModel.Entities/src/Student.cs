/*
 * Models a student with a name of up to 50 characters, a gender of at most one character, the
 * Class they belong to, their set of Course objects and a non-generic list of course-info records.
 * Only the two string setters validate. Class, Courses and CourseInfo store whatever reference
 * they get, and none of them updates the matching Class or Course collections. Both collections
 * stay null until assigned.
 */
namespace DataModel.Entities
{
    using System;
    using System.Collections;
    
    using System.Collections.Generic;
    
    
    public class Student
    {
        
        private string _gender;
        
        private string _name;

        private int _id;
        
        private Class _class;

        private ISet<Course> _courses;
        
        private IList _courseInfo;
        
        public Student()
        {
        }
        
        public Student(string name, string gender, Class classEntity)
        {
            this._name = name;
            this._gender = gender;
            // Goes through the virtual Class setter, unlike name and gender, which are written
            // straight to their fields and so skip the length checks.
            this.Class = classEntity;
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
        
        public virtual string Gender
        {
            get
            {
                return this._gender;
            }
            set
            {
                // Null, an empty string or a single character such as "F" is kept; "Female" has
                // length 6 and throws ArgumentOutOfRangeException.
                if (((value == null) 
                            || (value.Length <= 1)))
                {
                    this._gender = value;
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Gender", value, value.ToString());
                }
            }
        }
        
        public virtual Class Class
        {
            get
            {
                return this._class;
            }
            set
            {
                this._class = value;
            }
        }
        
        public virtual ISet<Course> Courses
        {
            get
            {
                return this._courses;
            }
            set
            {
                this._courses = value;
            }
        }
        
        /// <summary>
        /// Untyped list, so items come back as object and need a cast to CourseInfo.
        /// </summary>
        public virtual IList CourseInfo
        {
            get
            {
                return this._courseInfo;
            }
            set
            {
                this._courseInfo = value;
            }
        }
    }
}
