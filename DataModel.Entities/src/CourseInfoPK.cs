namespace DataModel.Entities
{
    using System;
    
    
    /// <summary>
    /// Composite key for CourseInfo made from a student, a course and a time.
    /// </summary>
    public class CourseInfoPK
    {
        
        private Student _student;
        
        private Course _course;
        
        private DateTime _time;
        
        public virtual Student Student
        {
            get
            {
                return this._student;
            }
            set
            {
                this._student = value;
            }
        }
        
        public virtual Course Course
        {
            get
            {
                return this._course;
            }
            set
            {
                this._course = value;
            }
        }
        
        public virtual DateTime Time
        {
            get
            {
                return this._time;
            }
            set
            {
                this._time = value;
            }
        }

        /// <summary>
        /// Two keys are equal when they refer to the same Student and Course objects at the same
        /// Time, so two enrollments of one student in one course on different dates stay apart.
        /// A non-key object or null gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            CourseInfoPK cip = obj as CourseInfoPK;
            if ((null != cip))
            {
                return ((this.Student == cip.Student) 
                            && (this.Course == cip.Course)
                            && (this.Time == cip.Time));
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// The hash uses Student, Course and Time, which keeps it consistent with Equals. A null
        /// part counts as 0.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = (this.Student == null) ? 0 : this.Student.GetHashCode();
            hash = (hash * 31) ^ ((this.Course == null) ? 0 : this.Course.GetHashCode());
            return (hash * 31) ^ this.Time.GetHashCode();
        }
        
        public CourseInfoPK()
        {
        }
    }
}
