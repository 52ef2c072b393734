/*
 * Pairs an integer class ID with a class name; SysInfo.ClassList holds a list of these.
 */
namespace Model
{
    public class ClassModel
    {
        private int _classid;

        public int ClassId
        {
            get { return _classid; }
            set { _classid = value; }
        }
        private string _classname;

        public string ClassName
        {
            get { return _classname; }
            set { _classname = value; }
        }
    }
}
