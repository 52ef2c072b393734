/*
 * Static helpers over ClassListDAL for class rosters and answer-device bindings, each call using a
 * new DAL. The two roster readers differ only in the flag passed to GetStudents.
 */
using System.Collections.Generic;
using DAL;
using Model;

namespace Business
{
    /// <summary>
    /// 班级学生与答题器绑定（本地库）
    /// </summary>
    public class StudentsBus
    {
        public static List<StudentModel> getStudentsOfClass(int classId)
        {
            return new ClassListDAL().GetStudents(classId, false);
        }

        public static List<StudentModel> getBindStudentsOfClass(int classId)
        {
            return new ClassListDAL().GetStudents(classId, true);
        }

        public static void clearBindInfoByClass(string classId)
        {
            new ClassListDAL().ClearBindInfoByClass(classId);
        }

        public static void BindStudent(string studentId, string studentName, string classId, string hid, string bindPeople)
        {
            // The binding is updated by student id and class id.
            new ClassListDAL().UpdateBind(studentId, classId, hid, bindPeople);
        }

        public static void unbindStudent(string studentId)
        {
            // Passes null for the class, hid and binder, keyed by the student's id alone.
            new ClassListDAL().UpdateBind(studentId, null, null, null);
        }
    }
}
