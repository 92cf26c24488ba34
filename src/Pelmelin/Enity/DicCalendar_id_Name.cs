/*
 * Maps calendar ids to names in one static dictionary, so every instance reads and writes the same
 * entries. Each method returns that shared dictionary itself.
 */
using System.Collections.Generic;

namespace FirstOutlookAddIn.Pelmelin.Enity
{
    public class DicCalendar_id_Name
    {
        public DicCalendar_id_Name()
        {

        }
        /// <summary>
        /// 日历名字字典集合
        /// </summary>
        public static Dictionary<string, string> _dic = new Dictionary<string, string>();
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public Dictionary<string, string> Adddic(string id, string name)
        {
            // An id that already exists is ignored and keeps its first name; a null id makes
            // ContainsKey throw.
            if (!_dic.ContainsKey(id))
            {
                _dic.Add(id, name);
            }
            return _dic;
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public Dictionary<string, string> Changedic(string id, string name)
        {
            // The old entry is removed first so that Adddic stores the new name; an id not yet
            // present is simply added.
            _dic.Remove(id);
            Adddic(id, name);

            return _dic;
        }
        /// <summary>
        /// 查询
        /// </summary>
        public Dictionary<string, string> GetDic()
        {
            return _dic;
        }
    }
}
