/*
 * Groups the per-student results of one exercise: the constructor sets the exercise ID, start time
 * and knowledge point, and GetExerciseResult looks up one student's EResultModel in result.
 */
using System.Collections.Generic;

namespace Model
{
    public class EResultModelCollection
    {
        public string id { get; set; }

        public string knowledge_id { get; set; }

        public string knowledge_name { get; set; }

        public string starttime { get; set; }

        public string endtime { get; set; }

        public string right { get; set; }

        public string correctrate { get; set; }

        public List<EResultModel> result { get; set; }




        public int parentId { get; set; }
        public EResultModelCollection(string exerciseID, string  startTime, string  knowledge_id, string knowledge_name)
        {
            this.id = exerciseID;

            this.starttime = startTime;

            this.knowledge_id = knowledge_id;

            this.knowledge_name = knowledge_name;
        }

        /// <summary>
        /// Returns the first entry whose id equals studentID by ordinal string equality, or null
        /// when result was never assigned or nothing matches.
        /// </summary>
        public EResultModel GetExerciseResult(string studentID)
        {
            EResultModel result = null;

            if (this.result != null)
            {
                result = this.result.Find(item => item.id == studentID);
            }

            return result;
        }
    }
}
