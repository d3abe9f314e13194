-- Fixture data for the first commit's tests: one class, students student001 and student01 in it,
-- student01 enrolled once, in course 1.
DROP TABLE IF EXISTS CourseInfo; DROP TABLE IF EXISTS Student; DROP TABLE IF EXISTS Course;
DROP TABLE IF EXISTS Class; DROP TABLE IF EXISTS Department;
CREATE TABLE Department (ID INTEGER PRIMARY KEY, Name TEXT, Master TEXT);
CREATE TABLE Class (ID INTEGER PRIMARY KEY, SerialNO TEXT, DepartmentID INT);
CREATE TABLE Student (ID INTEGER PRIMARY KEY, Name TEXT, Gender TEXT, ClassID INT);
CREATE TABLE Course (ID INTEGER PRIMARY KEY, Name TEXT, TeacherID INT);
CREATE TABLE CourseInfo (StudentID INT, CourseID INT, Time DATETIME, Address TEXT, PRIMARY KEY (StudentID, CourseID, Time));
INSERT INTO Department VALUES (1, 'Computer', 'Wang');
INSERT INTO Class VALUES (1, 'C001', 1);
INSERT INTO Student VALUES (1, 'student001', 'M', 1);
INSERT INTO Student VALUES (2, 'student01', 'F', 1);
INSERT INTO Course VALUES (1, 'Math', 1);
INSERT INTO CourseInfo VALUES (2, 1, '2012-09-01 08:00:00', 'Room 101');
