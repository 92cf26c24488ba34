using FirstOutlookAddIn.Pelmelin.Enity;
using Microsoft.Office.Interop.Outlook;
using System.Collections.Generic;

namespace FirstOutlookAddIn.Syderix.Interface
{
    /// <summary>
    /// 创建个人日历的接口
    /// </summary>
    public interface ICreatePesrsonCalendar
    {
        /// <summary>
        /// 批量保存到创建文件夹下
        /// </summary>
        /// <param name="newCalendarName"></param>
        /// <param name="primaryCalendar"></param>
        /// <param name="personalCalendarInfro"></param>
        void CreateCustomCalendar(string newCalendarName,  MAPIFolder primaryCalendar, List<events> personalCalendarInfro);
        /// <summary>
        /// 保存个人日历文件夹信息
        /// </summary>
        /// <param name="newCalendarName"></param>
        /// <param name="personalCalendarInfro"></param>
        void SaveFolder(string newCalendarName,  List<events> personalCalendarInfro);
        /// <summary>
        /// 获取个人个人日历所有信息
        /// </summary>
        /// <returns></returns>
        calendarslist GetCalendalFolder();
        /// <summary>
        /// 保存发送的日程安排
        /// </summary>
        /// <param name="newEvent"></param>
        /// <param name="events"></param>
        void SaveSend(AppointmentItem newEvent, events events);
        /// <summary>
        /// 得到对比的model
        /// </summary>
        /// <param name="item"></param>
        /// <param name="event_id"></param>
        /// <returns></returns>
        events ObjectToEvent(object item, int event_id = 0);
        /// <summary>
        /// 接口不需要调用
        /// </summary>
        /// <returns></returns>
        calendarslist GetComparisonModel();
    }

}
