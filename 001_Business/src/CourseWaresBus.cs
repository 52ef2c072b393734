/*
 * Marks the courseware rows for one task id and class id as downloaded or not downloaded: each
 * setter loads the matching rows through the shared CourseWareDAL, turns every row into a model,
 * and updates them one by one. When nothing matches, nothing is updated.
 */
using System;
using DAL;
using Model;
using statEnum = Model.Enum.Enum_CourseWares_Stat;

namespace Business
{
    public class CourseWaresBus
    {
        public CourseWareDAL _dal = new CourseWareDAL();
        public void setDownloaded(int courseID, string classid)
        {
            // A null classid becomes an empty string, and each single quote is doubled so the
            // value stays inside the quoted literal; for example, ab'c becomes ab''c.
            var courseWares = this._dal.GetList("task_id=" + courseID + " and classid='" + (classid ?? "").Replace("'", "''") + "'");

            foreach (System.Data.DataRow r in courseWares.Tables[0].Rows)
            {
                CourseWareModel model = this._dal.DataRowToModel(r);
                // Stat is stored as the enum's integer value written as text, not as the enum
                // name.
                model.Stat = ((int)statEnum.Downloaded).ToString();
                _dal.Update(model);
            }
        }

        public void setNotDownLoad(int courseID, string classid)
        {
            var courseWares = this._dal.GetList("task_id=" + courseID + " and classid='" + (classid ?? "").Replace("'", "''") + "'");


            foreach (System.Data.DataRow r in courseWares.Tables[0].Rows)
            {
                CourseWareModel model = this._dal.DataRowToModel(r);
                model.Stat = ((int)statEnum.NotDownLoad).ToString();
                _dal.Update(model);
            }
        }

        public bool ExistsCourseWaresStat(int task_id, string classid) { return _dal.ExistsCourseWaresStat(task_id, classid); }
    }
}
