/*
 * Holds one student's answer record; the constructor sets only id, the student ID, leaving name,
 * times and answer null.
 */
namespace Model
{
    public class EResultModel
    {
        public string id { get; set; }

        public string name { get; set; }
        public string answertime { get; set; }

        public string duration { get; set; }

        public string answer { get; set; }

        public EResultModel(string studentID)
        {
            this.id = studentID;
        }
    }
}
