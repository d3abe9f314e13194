/*
 * Models a class group that belongs to one Department and holds a set of Student objects, with an
 * integer Id and a serial number of at most 20 characters. The properties are virtual, so a
 * subclass can override them. Apart from SerialNO, each setter stores the value it is given
 * without checks. No collection is created by default, so ClassStudents stays null until it is
 * assigned.
 */
namespace DataModel.Entities
{
    using System;
    
    using System.Collections.Generic;
    
    
    public class Class
    {
        
        private ISet<Student> _classStudents;
        
        private string _serialNO;
        
        private int _id;
        
        private Department _department;
        
        private ISet<Student> _students;
        
        public Class()
        {
        }
        
        public Class(string serialNO, Department department)
        {
            this._serialNO = serialNO;
            this.Department = department;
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
        
        public virtual string SerialNO
        {
            get
            {
                return this._serialNO;
            }
            set
            {
                // Null and strings of up to 20 characters are kept; a 21-character value throws
                // ArgumentOutOfRangeException and the previous serial number stays in place.
                if (((value == null) 
                            || (value.Length <= 20)))
                {
                    this._serialNO = value;
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for SerialNO", value, value.ToString());
                }
            }
        }
        
        public virtual Department Department
        {
            get
            {
                return this._department;
            }
            set
            {
                this._department = value;
            }
        }
        
        public virtual ISet<Student> ClassStudents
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
    }
}
