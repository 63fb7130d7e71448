/*
 * Compares GTATask objects by TaskID alone, so two tasks with the same ID count as one in sets and
 * dictionaries.
 */
using System.Collections.Generic;

namespace JSON.GTA.Tasks
{
    /// <summary>
    /// 任务比较实现
    /// </summary>
    public class TaskEqualityComparer : IEqualityComparer<GTATask>
    {
        public bool Equals(GTATask x, GTATask y)
        {
            if (x.TaskID == y.TaskID)
            {
                return true;
            }

            return false;
        }

        public int GetHashCode(GTATask obj)
        {
            object id = obj.TaskID;
            // A null TaskID hashes to 0.
            return id == null ? 0 : id.GetHashCode();
        }
    }
}
