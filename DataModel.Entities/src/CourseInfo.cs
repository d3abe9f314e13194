/*
 * Pairs an address with a composite CourseInfoPK key made of a student, a course and a time. Both
 * properties are plain virtual accessors with no checks, and a new instance has both values null.
 */
namespace DataModel.Entities
{
    public class CourseInfo
    {
        
        private CourseInfoPK _coursePK;
        
        private string _address;
        
        public virtual CourseInfoPK CoursePK
        {
            get
            {
                return this._coursePK;
            }
            set
            {
                this._coursePK = value;
            }
        }
        
        public virtual string Address
        {
            get
            {
                return this._address;
            }
            set
            {
                this._address = value;
            }
        }
        
        public CourseInfo()
        {
        }
    }
}
