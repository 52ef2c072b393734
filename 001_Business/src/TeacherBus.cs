/*
 * Thin business layer over TeachersDAL for teachers saved on this machine. GetTeacherByUserName
 * passes the lookup straight through. AddTeacher builds a Teachers model from strings, and
 * TeachersDAL.Add then replaces any row that has the same user name.
 */
using System;
using DAL;
using Model;

namespace Business
{
    /// <summary>
    /// 本地保存的教师（离线登录时按登录名查找）
    /// </summary>
    public class TeacherBus
    {
        public Teachers GetTeacherByUserName(string userName)
        {
            return new TeachersDAL().GetModelByUserName(userName);
        }

        public bool AddTeacher(string userName, string id, string teacherName)
        {
            // id is parsed with Convert.ToInt32, so a non-numeric id throws FormatException before
            // anything is written, and a null id becomes 0.
            Teachers model = new Teachers();
            model.id = Convert.ToInt32(id);
            model.UserName = userName;
            model.TeacherName = teacherName;
            return new TeachersDAL().Add(model);
        }
    }
}
