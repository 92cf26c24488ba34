using System;
using System.Collections.Generic;

namespace FirstOutlookAddIn.Pelmelin.Enity
{
    /// <summary>
    /// 事件类
    /// </summary>
    public class events
    {
        /// <summary>
        /// 										
        /// 事件ID
        /// </summary>
        public int event_id { get; set; }

        /// <summary>
        ///  日历名字										
        /// </summary>
        public string calendar_Name { get; set; }
        /// <summary>
        ///  日历id									
        /// </summary>					
        public string calendar_id { get; set; }

        /// <summary>
        /// 重复的ID									
        /// </summary>
        public int recurrence_id { get; set; }

        /// <summary>
        /// UID [说明：EntryId+RecurrenceID组合唯一值]                               										
        /// </summary>
        public string uid { get; set; }

        /// <summary>
        /// NULL                                         										
        /// </summary>
        public string instance { get; set; }

        /// <summary>
        /// 不是例外									
        /// </summary>
        public int isexception { get; set; }

        /// <summary>
        /// 添加日期                                        										
        /// </summary>
        public DateTime created { get; set; }

        /// <summary>
        /// 改变日期                                        										
        /// </summary>
        public DateTime changed { get; set; }

        /// <summary>
        /// 按重复顺序                                    										
        /// </summary>
        public int sequence { get; set; }

        /// <summary>
        /// 事件开始时间                                        										
        /// </summary>
        public DateTime start { get; set; }

        /// <summary>
        /// 事件结束时间                                        										
        /// </summary>
        public DateTime end { get; set; }

        /// <summary>
        /// 频率周期                                                                        										
        /// </summary>
        public string recurrence { get; set; }

        /// <summary>
        /// 标题                                       										
        /// </summary>
        public string title { get; set; }

        /// <summary>
        ///  描述									
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 位置                                                										
        /// </summary>
        public string location { get; set; }

        /// <summary>
        /// 菜单                                        										
        /// </summary>
        public string categories { get; set; }

        /// <summary>
        /// URL                                        										
        /// </summary>
        public string url { get; set; }

        /// <summary>
        /// 全天 0否 1是                               										
        /// </summary>
        public int all_day { get; set; }

        /// <summary>
        /// 繁忙0免费1繁忙2临时                                        										
        /// </summary>
        public int free_busy { get; set; }

        /// <summary>
        /// 优先级 1-9
        /// </summary>
        public int priority { get; set; }

        /// <summary>
        /// 隐私                                        										
        /// </summary>
        public int sensitivity { get; set; }

        /// <summary>
        /// 紧急                                        										
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// json格式										
        /// </summary>
        public string alarms { get; set; }

        /// <summary>
        /// 参与者
        /// </summary>								
        public List<attendees> attendees { get; set; }

        /// <summary>
        /// attendees该节点为空										
        /// </summary>
        public string notifyat { get; set; }

        /// <summary>
        /// OutLook日程EntryID
        /// </summary>
        public string EntryID { get; set; }
        /// <summary>
        /// OutLook日程是否设置提醒
        /// </summary>
        public bool ReminderSet { get; set; }
    }
}
