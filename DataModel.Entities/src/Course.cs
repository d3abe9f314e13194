/*
 * Models a course with a name of up to 50 characters, the integer id of its teacher, and links to
 * enrolled students and to course-info records. Students is a generic set of Student, while
 * CourseInfo is a non-generic IList whose items come back as object and must be cast. Both
 * collections start null. Each setter stores the given reference without updating the matching
 * collection on the Student side.
 */
namespace DataModel.Entities
{
    using System;
    using System.Collections;
    
    using System.Collections.Generic;
    
    
    public class Course
    {
        
        private string _name;
        
        /// <summary>
        /// Kept as a plain integer id, not as a reference to a teacher object.
        /// </summary>
        private int _teacherID;

        private int _id;
        
        private ISet<Student> _students;
    
        private IList _courseInfo;

        public Course()
        {
        }
        
        public Course(string name, int teacherID)
        {
            this._name = name;
            this._teacherID = teacherID;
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
                // Null passes, and a 50-character name is stored, while a 51-character name throws
                // ArgumentOutOfRangeException before the field changes.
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
        
        public virtual int TeacherID
        {
            get
            {
                return this._teacherID;
            }
            set
            {
                this._teacherID = value;
            }
        }
        
        public virtual ISet<Student> Students
        {
            get
            {
                return this._students;
            }
            set
            {
                this._students = value;
            }
        }
        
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
